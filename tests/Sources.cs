using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Configurator.Tests
{
    /// <summary>
    /// Reads the program's own source files, so the tests follow what the pages really name.
    /// </summary>
    static class Sources
    {
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "src", "Configurator.csproj")))
                dir = dir.Parent;
            if (dir == null)
                throw new DirectoryNotFoundException("src/Configurator.csproj above " + AppContext.BaseDirectory);
            return Path.Combine(dir.FullName, "src");
        }

        public static IEnumerable<string> Files(string folder, string pattern)
        {
            return Directory.GetFiles(Path.Combine(Root, folder), pattern, SearchOption.AllDirectories)
                .Where(f => !f.Split(Path.DirectorySeparatorChar).Any(p => p == "obj" || p == "bin"));
        }

        /// <summary>
        /// Every first group of the pattern's matches in the files below the folder of src.
        /// </summary>
        public static SortedSet<string> Matches(string folder, string filePattern, string regex)
        {
            SortedSet<string> found = new SortedSet<string>();
            foreach (string file in Files(folder, filePattern))
                foreach (Match m in Regex.Matches(File.ReadAllText(file), regex))
                    found.Add(m.Groups[1].Value);
            return found;
        }
    }
}
