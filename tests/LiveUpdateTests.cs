/*
 * Drives the LiveUpdate check and install against a prepared program folder, then checks what ends
 * up on disk and in the dialogs. The constructor records every file the tests touch through a
 * ProgramFolder and marks the two program files as outdated. Dispose restores those files and
 * removes the download folder. Run and MenuLiveUpdate start the blocking calls, while a WinForms
 * timer on the same thread finds the dialog or message box they open and answers it, so no second
 * thread is needed. Each test then compares return codes, the shown file names, the installed
 * contents and the settings file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrameRia.MivaBex;
using BrameRia.ZalreVel;
using BrameRia.ZalreVel.SearchDlg;
using Xunit;

namespace BrameRia.Tests
{
    // LiveUpdate checks and installs the files of Application.StartupPath (here the test host's folder): each test
    // puts two old program files there (Readme.txt, Help/Tips.txt) and puts back what was there afterwards. The rules
    // and the files (one plain, one zip) come from the web stand-in at update.example and mirror.example.
    public class LiveUpdateTests : IDisposable
    {
        /// <summary>
        /// Keep combines its file names with the same folder, so paths built on Dir and paths
        /// returned by Folder point at the same files.
        /// </summary>
        static readonly string Dir = Application.StartupPath;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test starts with an empty
        /// restore list.
        /// </summary>
        readonly ProgramFolder Folder = new ProgramFolder();
        readonly string Readme, Tips, Settings;

        public LiveUpdateTests()
        {
            // Keep records each file's current bytes before anything is written, so Dispose brings
            // back the folder's state from before the test.
            Readme = Folder.Keep("Readme.txt");
            Tips = Folder.Keep("Help/Tips.txt");
            Settings = Folder.Keep("ZalreVel.xml");
            // The program hands LiveUpdate its own module's strings; the test uses a module of its own.
            File.WriteAllText(Folder.Keep("Language/ENliveupdateStrings.xml"), "<LanguageFile><LiveUpdate.Head>LiveUpdate</LiveUpdate.Head>"
                + "<LiveUpdate.Text>Updates are available. Install them now?</LiveUpdate.Text><LiveUpdate.ContentHead>Files to update:</LiveUpdate.ContentHead>"
                + "<LiveUpdate.yes>Yes</LiveUpdate.yes><LiveUpdate.no>No</LiveUpdate.no><LiveUpdate.poweredby>Powered by LiveUpdate</LiveUpdate.poweredby>"
                + "<LiveUpdate.Info>More information:</LiveUpdate.Info><LiveUpdate.Link>http://update.example/</LiveUpdate.Link>"
                + "<LiveUpdate.MoveOneDay>Remind me tomorrow</LiveUpdate.MoveOneDay><LiveUpdate.MoveLineStart>Remind me in </LiveUpdate.MoveLineStart>"
                + "<LiveUpdate.MoveLineEnd> days</LiveUpdate.MoveLineEnd><frmSearchDlgXP.NoUpdates>Nothing to update.</frmSearchDlgXP.NoUpdates>"
                + "<frmSearchDlgXP.UpdateRulesNotLoaded>Rules not loaded.</frmSearchDlgXP.UpdateRulesNotLoaded></LanguageFile>");
            // Both files get the same "old" text either way, so only the timestamp decides whether
            // the rules count them as outdated; the first test relies on that.
            SetOld(true);
            // The empty AutostartSettings element is where the postpone test expects the next date
            // to be written.
            File.WriteAllText(Settings, "<ApplicationSettings><AutostartSettings /></ApplicationSettings>");
        }

        public void Dispose()
        {
            // Restores run in reverse order of Keep, so each kept file is put back before any
            // folder Keep created for it is deleted.
            Folder.Dispose();
            // The update folder the downloads went to.
            if (Directory.Exists(Path.Combine(Dir, "Update")))
                Directory.Delete(Path.Combine(Dir, "Update"), true);
        }

        /// <summary>
        /// With old false the files get the current time, and the first test then expects the rules
        /// to find nothing newer.
        /// </summary>
        void SetOld(bool old)
        {
            foreach (string f in new[] { Readme, Tips })
            {
                File.WriteAllText(f, "old");
                File.SetLastWriteTimeUtc(f, old ? new DateTime(2019, 1, 1) : DateTime.UtcNow);
            }
        }

        static LiveUpdate NewLiveUpdate()
        {
            // The EN module written in the constructor supplies the dialog texts that the tests
            // compare against.
            return new LiveUpdate("EN", new ResManagement("EN", "LiveUpdate"), false, "");
        }

        // Runs BigUpdate, answering the Question dialog from a timer; keeps the shown file list and the progress window.
        class Run : IMessageFilter
        {
            /// <summary>
            /// Null until the timer sees the Question dialog; it stays null when BigUpdate returns
            /// without showing one, as in the unreachable-server test.
            /// </summary>
            public string[] Files;
            public DownloadMessage Progress;
            public int Result;
            /// <summary>
            /// Captured at construction so that the filter only searches for forms while running on
            /// the test's own UI thread.
            /// </summary>
            readonly Thread owner = Thread.CurrentThread;

            /// <summary>
            /// The whole run happens inside the constructor: BigUpdate blocks, and the message loop
            /// it runs still delivers the timer's ticks and passes messages through the filter.
            /// </summary>
            public Run(LiveUpdate lu, Action<Question> answer)
            {
                // A Forms timer ticks on this thread inside whatever message loop is running, so
                // the handler can read and click the dialog's controls directly.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Question q = Application.OpenForms.OfType<Question>().FirstOrDefault();
                    // Files being set means the answer was already given, which keeps a later tick
                    // from answering a second time while the dialog is still closing.
                    if (q == null || Files != null)
                        return;
                    // Every list box except the postpone list holds file lines; the first test
                    // takes each line's text up to its first space as the file name.
                    Files = q.Controls.OfType<ListBox>().Where(l => l != q.ListBoxMove).SelectMany(l => l.Items.Cast<string>()).ToArray();
                    answer(q);
                };
                timer.Start();
                // The filter is registered before BigUpdate starts, so the first messages of the
                // progress window already reach PreFilterMessage.
                Application.AddMessageFilter(this);
                // The finally block removes the filter and the timer even when BigUpdate throws,
                // so neither fires during later tests.
                try { Result = lu.BigUpdate(""); }
                finally { Application.RemoveMessageFilter(this); timer.Dispose(); }
            }

            // The progress window lives only while the files download: catch it from its first messages.
            public bool PreFilterMessage(ref Message m)
            {
                // Only the first DownloadMessage found is kept; the install test reads its counter
                // and bar after the window is gone.
                if (Thread.CurrentThread == owner && Progress == null)
                    Progress = new ArrayList(Application.OpenForms).OfType<DownloadMessage>().FirstOrDefault();
                // Returning false lets every message go on to its control unchanged.
                return false;
            }
        }

        // The program's menu entry, which says what it found; returns the message it showed.
        static string MenuLiveUpdate()
        {
            // Stays null if no message box appears while RunLiveUpdate runs.
            string said = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The box is matched by its type's name, so the tests need no reference to that
                // type; its private msgbox_text field holds the text shown.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                said = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Closing the box lets the RunLiveUpdate call below go on and return.
                box.Close();
            };
            timer.Start();
            // RunLiveUpdate is expected to return false in both cases tested here: nothing to
            // update, and rules not loaded.
            try { Assert.False(frmSearchDlgXP.RunLiveUpdate("EN", new ResManagement("EN", "LiveUpdate"), true)); }
            finally { timer.Dispose(); }
            return said;
        }

        static void Click(Question q, DialogResult button)
        {
            // Buttons are picked by their DialogResult rather than their text, so the module's
            // button texts do not matter.
            q.Controls.OfType<Button>().First(b => b.DialogResult == button).PerformClick();
        }

        [Fact]
        public void ListsTheFilesTheRulesHaveNewerAndNothingWhenNoneIs()
        {
            LiveUpdate lu = NewLiveUpdate();
            // 1 means updates were found; the other tests expect 0 for none and -1 when the rules
            // could not be loaded.
            Assert.Equal(1, lu.CheckForUpdates());
            Run run = new Run(lu, q => Click(q, DialogResult.No));
            // Answering No still returns 0 and leaves the old file in place.
            Assert.Equal(0, run.Result);
            Assert.Equal(new[] { "Readme.txt", "Tips.txt" }, run.Files.Select(f => f.Split(' ')[0]));
            Assert.Equal("old", File.ReadAllText(Readme));

            SetOld(false);
            // The same rules against fresh timestamps find nothing, and the menu entry then shows
            // the module's text for that case.
            Assert.Equal(0, NewLiveUpdate().CheckForUpdates());
            Assert.Equal("Nothing to update.", MenuLiveUpdate());
        }

        [Fact]
        public void TheDialogsLinkOpensWithTheBrowserAndTheDialogGoesOn()
        {
            string[] opened = null;
            Run run = new Run(NewLiveUpdate(), q =>
            {
                LinkLabel link = q.Controls.OfType<LinkLabel>().Single();
                // OnLinkClicked is invoked by reflection to raise LinkClicked as a click would;
                // Browser runs that action and returns the list compared below.
                opened = DesktopSearchTests.Browser(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(null) }));
                // The dialog still has to be answered after the link is clicked, which shows it
                // stays open.
                Click(q, DialogResult.No);
            });
            Assert.Equal(new[] { "http://update.example/" }, opened);
            Assert.Equal(0, run.Result);
        }

        [Fact]
        public void YesDownloadsUnpacksAndInstallsTheFiles()
        {
            Run run = new Run(NewLiveUpdate(), q => Click(q, DialogResult.Yes));

            Assert.Equal(0, run.Result);
            Assert.Equal("Readme of the 2020-06-01 update.\n", File.ReadAllText(Readme));
            Assert.StartsWith("Put a phrase in quotes", File.ReadAllText(Tips));
            // A counter of 2 / 2 and a bar value of 2 mean both files went through the download
            // window.
            Assert.Equal("2 / 2", run.Progress.lblCounter.Text);
            Assert.Equal(2, run.Progress.progressBar1.Value);
            // No install list is left in Update when every file was installed in place.
            Assert.False(File.Exists(Path.Combine(Dir, "Update", "G10Install.xml")));
        }

        [Fact]
        public void ADownloadThatBrokeOffIsNotInstalledAndTheOtherFilesAre()
        {
            // The zip the server sends for Tips lives in the web server's site folder in the
            // repository; writing back only its first half makes the download break off.
            string zip = Path.Combine(ProgramFolder.Root, "stubs", "WebServer", "bin", "Debug", "sites", "mirror.example", "Download", "App", "LiveUpdate", "Tips.zip");
            byte[] whole = File.ReadAllBytes(zip);
            try
            {
                File.WriteAllBytes(zip, whole.Take(whole.Length / 2).ToArray());
                Run run = new Run(NewLiveUpdate(), q => Click(q, DialogResult.Yes));
                Assert.Equal(0, run.Result);
                Assert.Equal("Readme of the 2020-06-01 update.\n", File.ReadAllText(Readme));
                // Tips keeps its old text while Readme, downloaded whole, is installed, and the
                // run still returns 0.
                Assert.Equal("old", File.ReadAllText(Tips));
            }
            finally
            {
                // The full zip is written back even when an assertion fails, so later tests get
                // the whole file.
                File.WriteAllBytes(zip, whole);
            }
        }

        [Fact]
        public void AFileThatCannotBeReplacedIsLeftToSyriNor()
        {
            int result;
            // FileShare.None keeps Readme locked for the whole run, so it cannot be replaced.
            using (new FileStream(Readme, FileMode.Open, FileAccess.Read, FileShare.None))
                result = new Run(NewLiveUpdate(), q => Click(q, DialogResult.Yes)).Result;

            // 2 signals that a file was left for SyriNor: Tips is installed, the new Readme waits
            // in Update, and the install list names only that file.
            Assert.Equal(2, result);
            Assert.StartsWith("Put a phrase in quotes", File.ReadAllText(Tips));
            Assert.Equal("Readme of the 2020-06-01 update.\n", File.ReadAllText(Path.Combine(Dir, "Update", "Readme.txt")));
            XmlDocument install = new XmlDocument();
            install.Load(Path.Combine(Dir, "Update", "G10Install.xml"));
            Assert.Equal(new[] { "Readme.txt" }, install.SelectNodes("/UpdateRules/Rule/FileName").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void APostponeChoiceStoresTheNextDateAndInstallsNothing()
        {
            // The choice is an index in the postpone list, and the expected date adds choice + 1
            // days: index 2 gives three days ahead, index 0 tomorrow. Running both in turn checks
            // that the second run replaces the stored date rather than adding one.
            foreach (int choice in new[] { 2, 0 })
            {
                Run run = new Run(NewLiveUpdate(), q => { q.ListBoxMove.SelectedIndex = choice; Click(q, DialogResult.No); });
                Assert.Equal(0, run.Result);
                XmlDocument settings = new XmlDocument();
                settings.Load(Settings);
                Assert.Equal(DateTime.Now.AddDays(choice + 1).ToShortDateString(), settings.SelectSingleNode("/ApplicationSettings/AutostartSettings/NextLiveUpdate").InnerText);
                Assert.Single(settings.SelectNodes("//NextLiveUpdate").Cast<XmlNode>());
                // No check at start before that day; one again when it has come.
                Assert.False(frmSearchDlgXP.LiveUpdateDue());
            }
            // A next date of today makes the check due again.
            File.WriteAllText(Settings, "<ApplicationSettings><AutostartSettings><NextLiveUpdate>" + DateTime.Today.ToShortDateString() + "</NextLiveUpdate></AutostartSettings></ApplicationSettings>");
            Assert.True(frmSearchDlgXP.LiveUpdateDue());
            Assert.Equal("old", File.ReadAllText(Readme));
        }

        [Fact]
        public void AnUnreachableServerMeansTheRulesCouldNotBeLoaded()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Requests through the default proxy go to this local address, which the test expects
            // to fail, so the rules never load.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                Assert.Equal(-1, NewLiveUpdate().CheckForUpdates());
                Run run = new Run(NewLiveUpdate(), q => Click(q, DialogResult.Yes));
                // BigUpdate returns -1 without showing the dialog, so Files stays null.
                Assert.Equal(-1, run.Result);
                Assert.Null(run.Files);
                Assert.Equal("Rules not loaded.", MenuLiveUpdate());
            }
            finally { WebRequest.DefaultWebProxy = proxy; }
        }
    }
}
