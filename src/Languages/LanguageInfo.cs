using System.Collections.Generic;

namespace Norremex.Languages
{
    /// <summary>
    /// A language the program ships a JH2_Lang.&lt;Name&gt;.xml file for. There is one instance
    /// per name, so instances can be compared and used as keys by reference.
    /// </summary>
    public class LanguageInfo
    {
        /// <summary>
        /// Culture names of the shipped languages, each with the text the language list shows.
        /// </summary>
        public static readonly Dictionary<string, string> SuportLanguages = new Dictionary<string, string>()
        {
            { "en-US", "English" },
            { "zh-TW", "繁體中文" }
        };

        private static readonly Dictionary<string, LanguageInfo> instances = new Dictionary<string, LanguageInfo>();

        /// <summary>
        /// Null for a name that SuportLanguages does not hold.
        /// </summary>
        public static LanguageInfo GetLanguageInfo(string name)
        {
            if (name == null || !SuportLanguages.ContainsKey(name))
                return null;
            lock (instances)
            {
                if (!instances.ContainsKey(name))
                    instances.Add(name, new LanguageInfo(name));
                return instances[name];
            }
        }

        private LanguageInfo(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The culture name, such as "en-US".
        /// </summary>
        public string Name { get; private set; }

        public override string ToString()
        {
            return SuportLanguages[Name];
        }
    }
}
