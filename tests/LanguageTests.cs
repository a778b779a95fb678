/*
 * Tests that the language lookup hands out one shared instance per supported culture. They also
 * check that every /Lang/ text path in the program's source is present, and not blank, in each
 * shipped language file.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Norremex.Languages;
using Xunit;

namespace Configurator.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void KnownLanguagesAreOneInstanceEachAndUnknownOnesAreNull()
        {
            LanguageInfo english = LanguageInfo.GetLanguageInfo("en-US");
            Assert.NotNull(english);
            // A second lookup returns the same object, not a new one.
            Assert.Same(english, LanguageInfo.GetLanguageInfo("en-US"));
            Assert.Equal("en-US", english.Name);
            Assert.NotSame(english, LanguageInfo.GetLanguageInfo("zh-TW"));
            Assert.Null(LanguageInfo.GetLanguageInfo("fr-FR"));
            Assert.Null(LanguageInfo.GetLanguageInfo(null));
        }

        [Fact]
        public void EveryTextTheCodeReadsStandsInEveryShippedLanguage()
        {
            // Collects every quoted string starting with /Lang/ from all .cs files under src, and
            // each is used as an XPath below. The floor of 51 fails the test if the pattern stops
            // matching.
            var paths = Sources.Matches(".", "*.cs", @"""(/Lang/[A-Za-z0-9_/]+)""");
            Assert.True(paths.Count >= 51, "only " + paths.Count + " paths found");

            foreach (string culture in LanguageInfo.SuportLanguages.Keys)
            {
                string file = Path.Combine(Sources.Root, "Languages", "JH2_Lang." + culture + ".xml");
                Assert.True(File.Exists(file), file);
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (string path in paths)
                {
                    XmlNode node = doc.SelectSingleNode(path);
                    Assert.True(node != null && node.InnerText.Trim().Length > 0, culture + " lacks " + path);
                }
            }
            // No language file may lie in the folder beyond those listed in SuportLanguages.
            Assert.Equal(LanguageInfo.SuportLanguages.Count, Directory.GetFiles(Path.Combine(Sources.Root, "Languages"), "JH2_Lang.*.xml").Length);
        }
    }
}
