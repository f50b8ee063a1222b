/*
 * Checks the shared library's language lookup and its XML document class. The first test writes an
 * English and a French module file through ProgramFolder, which restores them afterwards; the
 * second test round-trips a temporary file.
 */
using System.IO;
using System.Text.RegularExpressions;
using BrameRia.MivaBex;
using Xunit;

namespace BrameRia.Tests
{
    public class MivaBexTests
    {
        [Fact]
        public void ResManagementReadsTheModuleFileAndFallsBackToEnglish()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                File.WriteAllText(folder.Keep("Language/ENtestmodStrings.xml"), "<LanguageFile><Hello>Hello</Hello><Bye>Bye</Bye></LanguageFile>");
                string french = folder.Keep("Language/FRtestmodStrings.xml");
                File.WriteAllText(french, "<LanguageFile><Hello>Bonjour</Hello></LanguageFile>");

                // The language and module are given in a different case than the file names, and
                // the FR file is still expected to be found.
                ResManagement fr = new ResManagement("fr", "TestMod");
                Assert.Equal("Bonjour", fr.GetString("Hello"));
                Assert.Equal("Bye", fr.GetString("Bye"));
                // The key is asked for twice, so the assertion below shows it is added to the
                // French file only once.
                Assert.Equal("Bye", fr.GetString("Bye"));
                // The key missing from French is marked there once.
                Assert.Single(Regex.Matches(File.ReadAllText(french), "<Bye>"));
                // An unknown language code falls back to the English file.
                Assert.Equal("Hello", new ResManagement("xx", "TestMod").GetString("Hello"));
            }
        }

        [Fact]
        public void G10XmlDocumentLoadsAndSavesPlainXmlUnchanged()
        {
            string file = Path.GetTempFileName();
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ApplicationSettings>\n  <System>a &amp; b</System>\n</ApplicationSettings>";
            File.WriteAllText(file, xml);
            G10XmlDocument doc = new G10XmlDocument();
            doc.Load(file);
            Assert.Equal("a & b", doc.SelectSingleNode("/ApplicationSettings/System").InnerText);
            doc.Save(file);
            // TrimStart drops a byte order mark the save may write; everything else must match
            // exactly, including line breaks and the escaped ampersand.
            Assert.Equal(xml, File.ReadAllText(file).TrimStart('\uFEFF'));
        }
    }
}
