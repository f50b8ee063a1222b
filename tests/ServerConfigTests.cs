/*
 * Drives the server configuration wizard Form1 through its private controls, which it reads by
 * reflection, and checks the settings file the wizard loads and saves. Each test starts a form as
 * Main would, opens a temporary settings file with btnOpen, steps through pages with btnNext and
 * btnPrevious, and saves with btnOk. ClosingMessageBox closes the boxes these actions show, using
 * a timer on the same thread. HandMade fills most settings and Plainest only the top sections, so
 * the tests cover both reading values and creating missing ones. The English language module is
 * kept in the program folder and restored on Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrameRia.ServerConfig;
using Xunit;

namespace BrameRia.Tests
{
    public class ServerConfigTests : IDisposable
    {
        /// <summary>
        /// AllowedLogin and ADRefresh sit on no page the tests change, so a save must keep them;
        /// WordSeperators joins its entries with "|", and its first entry 32 shows in the list as a
        /// decimal ASCII code.
        /// </summary>
        const string HandMade = "<ApplicationSettings><System><SystemWWWDefaultPort>8080</SystemWWWDefaultPort>"
            + "<AclDomain>CORP</AclDomain><AllowedLogin>2</AllowedLogin><ADRefresh>-1</ADRefresh><ServerExchange>True</ServerExchange>"
            + "<RemoteMail><Shared>alice</Shared><Shared>bob</Shared></RemoteMail></System>"
            + "<ImportDefaultParameter><ImportNumbers>True</ImportNumbers><MinLengthForNumbers>4</MinLengthForNumbers>"
            + "<WordSeperators>32|;|,|-</WordSeperators></ImportDefaultParameter><AutostartSettings/>"
            + "<MailService><UseMailService>True</UseMailService><SmtpMailserver>smtp.example</SmtpMailserver>"
            + "<Stop>old@example.org</Stop><Indexer>admin@example.org</Indexer></MailService></ApplicationSettings>";
        /// <summary>
        /// Only the top sections exist, so every setting the wizard writes has to be created on
        /// save.
        /// </summary>
        const string Plainest = "<ApplicationSettings><System/><ImportDefaultParameter/><AutostartSettings/></ApplicationSettings>";

        // The language file goes where ResManagement looks: Language beside the running program; /internuse reads
        // SearchServer.xml from there.
        readonly ProgramFolder Folder = new ProgramFolder("Language/ENConfigStrings.xml");

        /// <summary>
        /// Puts back the language file and anything a test kept, such as SearchServer.xml.
        /// </summary>
        public void Dispose() => Folder.Dispose();

        static string TempFile(string xml)
        {
            // A new GUID in each name keeps tests from sharing a settings file.
            string file = Path.Combine(Path.GetTempPath(), "serverconfig-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, xml);
            return file;
        }

        // Form1 as Main creates it, shown so that Load runs.
        static Form1 Start(string args)
        {
            Form1 form = new Form1(args);
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads a private Form1 field by name; a misspelled name makes GetField return null and
        /// the GetValue call throw.
        /// </summary>
        static T Get<T>(Form1 form, string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        static void Click(Form1 form, string button, int times = 1)
        {
            for (int i = 0; i < times; i++) Get<Button>(form, button).PerformClick();
        }

        // Runs the action and closes the message box it shows; returns that box's caption (null: none).
        static string ClosingMessageBox(Action action)
        {
            string caption = null;
            // A Forms timer ticks inside the message loop of the modal box the action opens.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The first modal form found is taken as the box; it is closed so the action can
                // return.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null) { caption = box.Text; box.Close(); }
            };
            timer.Start();
            action();
            timer.Dispose();
            return caption;
        }

        static Form1 Open(string file)
        {
            // Start with plain "en" shows the open page first; btnOpen reads the file and moves
            // on, which the open test sees as 2 / 11.
            Form1 form = Start("en");
            Get<TextBox>(form, "txtFilename").Text = file;
            Click(form, "btnOpen");
            return form;
        }

        /// <summary>
        /// Items are returned in list order, so list assertions also check where new entries went.
        /// </summary>
        static string[] Items(Form1 form, string list) => Get<CheckedListBox>(form, list).Items.Cast<string>().ToArray();

        [Fact]
        public void AKeyMissingFromTheLanguageGivesTheEnglishTextAndIsMarkedThereOnce()
        {
            string german = Folder.Keep("Language/DEConfigStrings.xml");
            File.WriteAllText(german, "<LanguageFile><SaveOK>Gespeichert.</SaveOK></LanguageFile>");
            ResManagement rm = new ResManagement("de");
            Assert.Equal("Gespeichert.", rm.GetString("SaveOK"));
            Assert.Equal("Server Configurator", rm.GetString("Header.lbHeading"));
            // The second lookup must not add another mark to the file.
            Assert.Equal("Server Configurator", rm.GetString("Header.lbHeading"));
            XmlDocument file = new XmlDocument();
            file.Load(german);
            // The German file ends up holding the key once, with the English text after the
            // MISSING mark.
            Assert.Equal(new[] { "#####MISSING#####Server Configurator" },
                file.GetElementsByTagName("Header.lbHeading").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void StartArgumentsChooseTheLanguageTheFileAndThePages()
        {
            // With /internuse the wizard reads this file from the program folder instead of one
            // chosen on the first page.
            File.WriteAllText(Folder.Keep("SearchServer.xml"), HandMade);

            Form1 full = Start("EN /internuse");
            // /internuse skips the open page, leaving 10 pages, and Previous is disabled on the
            // first of them.
            Assert.Equal("1 / 10", Get<Label>(full, "lbSteps").Text);
            Assert.Equal("Database access", Get<Control>(full, "titleBarStep2").Text);
            Assert.True(Get<Control>(full, "tabPageStep2").Visible);
            Assert.Equal("8080", Get<TextBox>(full, "txtWWWPort").Text);
            Assert.True(Get<Button>(full, "btnNext").Enabled);
            Assert.False(Get<Button>(full, "btnPrevious").Enabled);
            full.Close();

            // Listed numbers choose the pages in the order given; /showexchange keeps page 10 with
            // the shared mailboxes, so 1 / 3 counts pages 10, 5 and 3.
            Form1 listed = Start("en /internuse /showexchange 10 5 3");
            Assert.Equal("1 / 3", Get<Label>(listed, "lbSteps").Text);
            Assert.True(Get<Control>(listed, "tabPageStep10").Visible);
            Assert.Equal(new[] { "alice", "bob" }, Items(listed, "txtSharedMailboxes"));
            Click(listed, "btnNext");
            Assert.True(Get<Control>(listed, "tabPageStep5").Visible);
            listed.Close();

            // Without /showexchange page 10 is dropped, leaving pages 5 and 3.
            Form1 noExchange = Start("en /internuse 10 5 3");
            Assert.Equal("1 / 2", Get<Label>(noExchange, "lbSteps").Text);
            Assert.True(Get<Control>(noExchange, "tabPageStep5").Visible);
            noExchange.Close();
        }

        [Fact]
        public void OpenFillsThePagesAndAnUnreadableFileKeepsNextDisabled()
        {
            Form1 form = Start("en");
            Get<TextBox>(form, "txtFilename").Text = TempFile("not xml <");
            // An unreadable file shows a message box, stays on page 1 of 11, and keeps Next
            // disabled.
            Assert.NotNull(ClosingMessageBox(() => Click(form, "btnOpen")));
            Assert.False(Get<Button>(form, "btnNext").Enabled);
            Assert.Equal("1 / 11", Get<Label>(form, "lbSteps").Text);

            Get<TextBox>(form, "txtFilename").Text = TempFile(HandMade);
            Click(form, "btnOpen");
            Assert.Equal("2 / 11", Get<Label>(form, "lbSteps").Text);
            Assert.Equal("8080", Get<TextBox>(form, "txtWWWPort").Text);
            // HandMade has no FTP port element, so 21 is a value the form supplies for a missing
            // setting.
            Assert.Equal("21", Get<TextBox>(form, "txtFTPPort").Text);
            Assert.Equal("CORP", Get<TextBox>(form, "txtDomain").Text);
            // HandMade's AllowedLogin of 2 is expected to select rbtnLocalOnly.
            Assert.True(Get<RadioButton>(form, "rbtnLocalOnly").Checked);
            Assert.Equal(4, Get<NumericUpDown>(form, "txtMinLengthNumbers").Value);
            // Each "|" part of WordSeperators becomes one item, and the number gets an ASCII(dec):
            // prefix.
            Assert.Equal(new[] { "ASCII(dec):32", ";", ",", "-" }, Items(form, "chkListBoxWordSeperator"));
            Assert.Equal("admin@example.org", Get<TextBox>(form, "txtMailServiceTargetMail").Text);
            // ServerExchange True is expected to check the Exchange module box.
            Assert.True(Get<CheckBox>(form, "chkExchangeModul").Checked);
            form.Close();
        }

        [Fact]
        public void NextAndPreviousStepThroughThePagesAndOkOnlyOnTheLast()
        {
            Form1 form = Open(TempFile(Plainest));
            // Open leaves the form on page 2, so 9 clicks reach page 11, the only page where OK is
            // enabled.
            Click(form, "btnNext", 9);
            Assert.Equal("11 / 11", Get<Label>(form, "lbSteps").Text);
            Assert.True(Get<Control>(form, "tabPageStep11").Visible);
            Assert.True(Get<Button>(form, "btnOk").Enabled);
            Assert.False(Get<Button>(form, "btnNext").Enabled);

            // 10 clicks back take page 11 to page 1, where Previous and OK are both disabled.
            Click(form, "btnPrevious", 10);
            Assert.Equal("1 / 11", Get<Label>(form, "lbSteps").Text);
            Assert.True(Get<Control>(form, "tabPageStep1").Visible);
            Assert.False(Get<Button>(form, "btnOk").Enabled);
            Assert.False(Get<Button>(form, "btnPrevious").Enabled);
            form.Close();
        }

        [Fact]
        public void CheckBoxesEnableAndDisableTheirFields()
        {
            Form1 form = Open(TempFile(HandMade));
            // Each pair is a check box and one field it governs; setting Checked on and then off
            // runs the change handler both ways.
            foreach (var (box, field) in new[] { ("cboxUseAcl", "txtDomain"), ("cboxUseNumbers", "txtMinLengthNumbers"),
                ("cboxUseMixedFilter", "txtMixedFilterDigit"), ("cboxUseMailService", "txtMailServiceSMTPServer"), ("chkExchangeModul", "txtSharedMailboxes") })
            {
                CheckBox check = Get<CheckBox>(form, box);
                check.Checked = true;
                Assert.True(Get<Control>(form, field).Enabled, field);
                check.Checked = false;
                Assert.False(Get<Control>(form, field).Enabled, field);
            }
            form.Close();
        }

        [Fact]
        public void ListsAddAtTheTopAndDeleteTheCheckedAndOkSavesThemIntoTheFile()
        {
            string file = TempFile(HandMade);
            Form1 form = Open(file);
            // Three clicks from page 2 reach page 5, the separator page.
            Click(form, "btnNext", 3);
            CheckedListBox separators = Get<CheckedListBox>(form, "chkListBoxWordSeperator");
            separators.SetItemChecked(1, true);
            separators.SetItemChecked(2, true);
            Click(form, "btnDeleteWordSeperator");
            Get<TextBox>(form, "txtAddWordSeperator").Text = "/";
            Click(form, "btnAddWordSeperator");
            // Starting from [ASCII(dec):32, ;, ,, -], the checked items 1 and 2 are deleted,
            // leaving [ASCII(dec):32, -]; the added "/" then goes to the top.
            Assert.Equal(new[] { "/", "ASCII(dec):32", "-" }, Items(form, "chkListBoxWordSeperator"));

            // Five more clicks reach page 10, the shared mailboxes page.
            Click(form, "btnNext", 5);
            // The first mailbox is checked and deleted, and the added one goes to the top.
            Get<CheckedListBox>(form, "txtSharedMailboxes").SetItemChecked(0, true);
            Click(form, "btnDeleteSharedMailbox");
            Get<TextBox>(form, "txtAddSharedMailbox").Text = "carol";
            Click(form, "btnAddSharedMailbox");
            Assert.Equal(new[] { "carol", "bob" }, Items(form, "txtSharedMailboxes"));

            Click(form, "btnNext");
            // Page 11 enables OK, and the box it shows has the caption "OK".
            Assert.Equal("OK", ClosingMessageBox(() => Click(form, "btnOk")));
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            // The list is saved in its shown order, with the ASCII(dec): prefix dropped back to
            // the bare number.
            Assert.Equal("/|32|-", saved.SelectSingleNode("//WordSeperators").InnerText);
            Assert.Equal("carol bob", string.Join(" ", saved.SelectNodes("/ApplicationSettings/System/RemoteMail/Shared").Cast<XmlNode>().Select(n => n.InnerText)));
            Assert.Equal("2", saved.SelectSingleNode("//AllowedLogin").InnerText);
            Assert.Equal("-1", saved.SelectSingleNode("//ADRefresh").InnerText);
            // Stop now holds the same address as Indexer in place of its old value.
            Assert.Equal("admin@example.org", saved.SelectSingleNode("//MailService/Stop").InnerText);
        }

        [Fact]
        public void OkCreatesTheMissingSettingsUnderTheirParentsAndCancelSavesNothing()
        {
            string file = TempFile(Plainest);
            Form1 form = Open(file);
            Get<TextBox>(form, "txtWWWPort").Text = "8080";
            Get<CheckBox>(form, "cboxUseMailService").Checked = true;
            Get<TextBox>(form, "txtMailServiceTargetMail").Text = "admin@example.org";
            Click(form, "btnNext", 9);
            Assert.Equal("OK", ClosingMessageBox(() => Click(form, "btnOk")));
            // OK leaves the form either disposed or hidden.
            Assert.True(form.IsDisposed || !form.Visible);

            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            // 16 and 23 are the counts of children that OK is expected to create under System and
            // ImportDefaultParameter when Plainest has none.
            Assert.Equal(16, saved.SelectNodes("/ApplicationSettings/System/*").Count);
            Assert.Equal(23, saved.SelectNodes("/ApplicationSettings/ImportDefaultParameter/*").Count);
            Assert.Equal("False", saved.SelectSingleNode("/ApplicationSettings/AutostartSettings/WriteErrorToFile").InnerText);
            Assert.Equal("8080", saved.SelectSingleNode("/ApplicationSettings/System/SystemWWWDefaultPort").InnerText);
            // MailService is missing from Plainest and is created with the values entered above.
            Assert.Equal("True", saved.SelectSingleNode("/ApplicationSettings/MailService/UseMailService").InnerText);
            Assert.Equal("admin@example.org", saved.SelectSingleNode("/ApplicationSettings/MailService/Indexer").InnerText);

            string before = File.ReadAllText(file);
            Form1 again = Open(file);
            Assert.Equal("8080", Get<TextBox>(again, "txtWWWPort").Text);
            Assert.Equal("", Get<TextBox>(again, "txtExchangeAddress").Text);
            Get<TextBox>(again, "txtWWWPort").Text = "9090";
            Click(again, "btnCancel");
            Assert.True(again.IsDisposed || !again.Visible);
            // Cancel after a change leaves the file exactly as OK wrote it.
            Assert.Equal(before, File.ReadAllText(file));
        }
    }
}
