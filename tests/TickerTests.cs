/*
 * Runs the news ticker inside a real form. Each test writes a user settings folder with a
 * TickerSettings.xml, builds a Run (a form with a bottom panel, a TickerMethods on it and
 * addTicker), and waits for the feed load while pumping messages. It then checks the panel's
 * entries, timers and labels and the files saved at close. WhenShown drives the settings and
 * alert-word dialogs by acting on the modal form once it is visible, and Field and Call reach
 * private fields and handlers. A shell script written by the static constructor is given to the
 * ticker as its browser and logs each address it is asked to open, so clicks are checked by
 * reading that log.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameRia.ZalreVel.SearchDlg;
using Crownwood.DotNetMagic.Controls;
using Data_Search_Technologies.SearchServer;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace BrameRia.Tests
{
    // The news ticker as the program's window joins it: a form with a bottom panel,
    // new TickerMethods(panel, ...), addTicker() at start and saveSettings() at close, against
    // the feeds of the web stand-in (stubs/start.sh).
    public class TickerTests : IDisposable
    {
        /// <summary>
        /// UserDir tags this feed World and any other feed Tech.
        /// </summary>
        const string World = "http://www.tickerfeeds.example/rss/world.xml";
        const string Tech = "http://www.tickerfeeds.example/rss/tech.xml";
        /// <summary>
        /// Script passed to TickerMethods as the program it launches to open a headline.
        /// </summary>
        static readonly string Browser;
        /// <summary>
        /// The script appends its arguments here, one line per launch.
        /// </summary>
        static readonly string BrowserLog;
        // The ticker reads its definition file, its language file and the program's settings file beside the program.
        readonly ProgramFolder Folder = new ProgramFolder("TickerDefinition.xml", "Language/ENtickerStrings.xml", "ZalreVel.xml");

        static TickerTests()
        {
            // Each test starts and disposes tickers whose loads get aborted (at the first update tick, on
            // dispose); an aborted load keeps its connection, and the limit of two per host would soon leave
            // every later load waiting for its timeout. The feeds' host may have been asked before this runs
            // (by the program's window in another test class), so its own limit is raised.
            ServicePointManager.FindServicePoint(new Uri(World)).ConnectionLimit = 100;
            // The script echoes all its arguments into BrowserLog; WaitForExit makes sure chmod
            // has made it executable before any test runs.
            string dir = Path.Combine(Path.GetTempPath(), "ticker-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Browser = Path.Combine(dir, "browser.sh");
            BrowserLog = Path.Combine(dir, "opened.txt");
            File.WriteAllText(Browser, "#!/bin/sh\necho \"$@\" >> \"" + BrowserLog + "\"\n");
            Process.Start("chmod", "+x \"" + Browser + "\"").WaitForExit();
        }

        public void Dispose() => Folder.Dispose();

        // A fresh user settings folder, with a TickerSettings.xml holding the given sources.
        static string UserDir(bool alertSearch, params string[] feeds)
        {
            // The trailing separator is kept because the tests join file names to this path by
            // plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "ticker-user-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // Each feed becomes a OneSource element whose tag follows the World test, so only
            // these two feeds get matching tags.
            string sources = string.Concat(feeds.Select(f => "<OneSource><Link>" + f + "</Link><Tag>" + (f == World ? "World" : "Tech") + "</Tag></OneSource>"));
            // bool.ToString writes True or False for UseAlertSearch, while AutoSearch and
            // EachAlert are always written as True.
            File.WriteAllText(dir + "TickerSettings.xml", "<Settings><UseAlertSearch>" + alertSearch + "</UseAlertSearch><Ticker><Sources>" + sources
                + "</Sources><AutoSearch>True</AutoSearch><EachAlert>True</EachAlert></Ticker><ExternTicker /></Settings>");
            // The global points the ticker built next at this folder for reading and saving its
            // settings.
            GlbSettings.glb_UserSettings = dir;
            return dir;
        }

        /// <summary>
        /// Builds the ticker the way the program's window does and tears it down in Dispose: the
        /// host form is shown, then the ticker is attached to its bottom panel and started.
        /// </summary>
        class Run : IDisposable
        {
            public Form host = new Form();
            public Panel bottom = new Panel();
            public TickerMethods tm;

            /// <summary>
            /// A default parameter written as new ProxyInfo() means ProxyInfo is a struct; the
            /// offline test passes its own value instead.
            /// </summary>
            public Run(ProxyInfo proxy = new ProxyInfo())
            {
                bottom.Dock = DockStyle.Bottom;
                bottom.Height = 22;
                host.Controls.Add(bottom);
                host.Show();
                tm = new TickerMethods(bottom, "en", Browser, proxy);
                tm.addTicker();
            }

            public void Dispose()
            {
                // Settings are saved first, while every part of the ticker still exists; several
                // tests read the saved file after the using block.
                tm.saveSettings();
                // The field holds an alert search only when one was started, so stop is called
                // only then.
                object alertSearch = Field(tm, "alertSearch");
                if (alertSearch != null)
                    ((AlertSearch)alertSearch).stop();
                // ToList copies the open forms first, because disposing a form changes
                // Application.OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is TopNews)
                        f.Dispose();
                tm.externTicker.Dispose();
                host.Dispose();
                tm.ticker.Dispose();
            }
        }

        /// <summary>
        /// Public fields are included as well, so fields such as lbTitle or updateTimer are read
        /// the same way whatever their access.
        /// </summary>
        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        /// <summary>
        /// Keeps the message loop running for ms milliseconds in 20 ms steps, so that timers such
        /// as the scroll timer tick during the wait.
        /// </summary>
        static void Pump(int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>
        /// Polls done while pumping messages for up to the given seconds; the final assert checks
        /// done once more, so a late success still passes and a timeout fails with "timed out".
        /// </summary>
        static void WaitFor(Func<bool> done, int seconds = 30)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        // The panel has taken over a load that started after the first update tick and has ended.
        static void WaitLoaded(TickerPanel p, string text) =>
            WaitFor(() => ((Timer)Field(p, "updateTimer")).Interval > 1000 && !p.myThread.IsAlive && !(bool)Field(Field(p, "getXML"), "update") && Texts(p).Contains(text));

        /// <summary>
        /// Entry texts in list order, the order the sorting tests compare against.
        /// </summary>
        static string[] Texts(TickerPanel p) => p.myList.Cast<TickerPanel.Eintrag>().Select(e => e.text).ToArray();

        // Runs act on the dialog of type T once a modal ShowDialog has put it on screen.
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Started before the call that shows the dialog; since ShowDialog pumps messages, the
            // ticks reach the modal form, and a form not yet visible is skipped until it is shown.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                // The timer stops before act runs, so act is called once even if it opens another
                // dialog.
                if (f != null) { t.Stop(); act(f); }
            };
            t.Start();
        }

        static TopNews[] PopUps() => Application.OpenForms.OfType<TopNews>().ToArray();

        [Fact]
        public void TheProgramsWindowRunsTheTickerInItsBottomPanelAndSavesItsSettingsAtClose()
        {
            string dir = UserDir(false, World);
            using (new ProgramFolder(ProgramFolder.Window))
            using (frmSearchDlgXP window = DesktopSearchTests.Window())
            {
                TickerMethods tm = window.TheTicker;
                // The window puts the ticker's background panel as the first control of its
                // panTicker.
                Assert.Same(tm.ticker.pnlBackground, window.panTicker.Controls[0]);
                WaitLoaded(tm.ticker.tickerPanel1, "<World> Leaders agree on a new climate fund");
                // The settings file is deleted before the close, so finding it afterwards shows
                // that closing the window wrote it again.
                File.Delete(dir + "TickerSettings.xml");
                window.Close();
                Assert.Contains(World, File.ReadAllText(dir + "TickerSettings.xml"));
                // The two tickers are disposed by hand here, as Run.Dispose does for the other
                // tests.
                tm.externTicker.Dispose();
                tm.ticker.Dispose();
            }
        }

        [Fact]
        public void AtStartTheTickerScrollsTheChosenFeedsPausesOnHoverAndOpensAClickedHeadline()
        {
            UserDir(false, World, Tech);
            using (Run r = new Run())
            {
                TickerPanel p = r.tm.ticker.tickerPanel1;
                WaitLoaded(p, "<World> Leaders agree on a new climate fund");
                // The ticker's background panel is the first control of the bottom panel it was
                // given.
                Assert.Same(r.tm.ticker.pnlBackground, r.bottom.Controls[0]);
                Assert.Contains("<Tech> Browser update closes twelve security holes", Texts(p));
                // Besides the headlines of both feeds, the list also holds a tip entry and an
                // untagged service notice.
                Assert.Contains("<Elvavio> Tip: the ticker also runs on the desktop", Texts(p));
                Assert.Contains("Service notice: the news servers are serviced on Sunday night", Texts(p));

                // After 300 ms of pumped messages the first label has to have moved left, which
                // shows the scroll timer is running.
                int left = p.labels[0].Left;
                Pump(300);
                Assert.True(p.labeltimer.Enabled);
                Assert.True(p.labels[0].Left < left);

                Label link = p.labels.First(l => l.Text == "<World> Leaders agree on a new climate fund");
                // Hovering over a headline stops the scroll timer, and leaving it starts the timer
                // again.
                Call(p, "TickerPanel_MouseEnter", link, EventArgs.Empty);
                Assert.False(p.labeltimer.Enabled);
                Call(p, "TickerPanel_MouseLeave", link, EventArgs.Empty);
                Assert.True(p.labeltimer.Enabled);

                // A left click on the headline launches the browser script with the article's
                // address, which is then looked for in its log.
                Call(p, "TickerPanel_MouseDown", link, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                WaitFor(() => File.Exists(BrowserLog) && File.ReadAllText(BrowserLog).Contains("http://www.tickerfeeds.example/news/world/1.html"));
            }
        }

        [Fact]
        public void WithNoFeedReachableTheTickerShowsTheOfflineTexts()
        {
            UserDir(false, World);
            // The proxy given here leaves every feed unreachable.
            using (Run r = new Run(new ProxyInfo(true, false, "localhost", 9, "", "")))
            {
                TickerPanel p = r.tm.ticker.tickerPanel1;
                WaitLoaded(p, "<Elvavio> No connection to the news sources could be made");
                // Exactly three entries remain, the offline texts.
                Assert.Equal(3, p.myList.Count);
            }
        }

        [Fact]
        public void SettingsDialogAppliesSourcesDesignAndBehaviourSavesThemAndTheNextStartReadsThemBack()
        {
            string dir = UserDir(false, World, Tech);
            using (Run r = new Run())
            {
                Ticker ticker = r.tm.ticker;
                TickerPanel p = ticker.tickerPanel1;
                WaitLoaded(p, "<World> Leaders agree on a new climate fund");
                string firstChannel = null;
                // The outer handler acts on the settings dialog. Before it clicks add-source, it
                // arms a second WhenShown for the AddSource dialog that click opens modally, so
                // the nested dialog is filled and confirmed inside the outer one.
                WhenShown<TickerSettings>(ts =>
                {
                    WhenShown<AddSource>(a =>
                    {
                        ((TextBox)Field(a, "txtTag")).Text = "MySport";
                        ((TextBox)Field(a, "txtLink")).Text = "http://www.tickerfeeds.example/rss/sport.xml";
                        Call(a, "btnAdd_Click", null, EventArgs.Empty);
                        Call(a, "btnOK_Click", null, EventArgs.Empty);
                    });
                    Call(ts, "btnAddSource_Click", null, EventArgs.Empty);
                    // The own sources come first: MySport, then News (World, Business, Sport), then Technology.
                    firstChannel = ((OneTickerChannel)ts.TickerChannels[0]).Name;
                    // These two boxes add the MySport feed and the Business feed, which then
                    // appear among the links checked after the dialog.
                    ts.chkTickerChannels[0, 0].Checked = true;
                    ts.chkTickerChannels[1, 1].Checked = true;
                    // One sorting click is asserted as sortingMode 2, and one direction click
                    // turns rechtsnachlinks off.
                    Call(ts, "btnSorting_Click", null, EventArgs.Empty);
                    Call(ts, "btnDirection_Click", null, EventArgs.Empty);
                    ((NumericUpDown)Field(ts, "txtSpeed")).Value = 7;
                    ((NumericUpDown)Field(ts, "txtUpdateTimer")).Value = 30;
                    ((Label)Field(ts, "lbFontColorSample")).BackColor = Color.Red;
                    ((FontDialog)Field(ts, "fontDialog1")).Font = new Font("Arial", 12);
                    Call(ts, "btnOK_Click", null, EventArgs.Empty);
                });
                // Opens the settings dialog modally; the WhenShown handler above closes it with OK
                // before this call returns.
                Call(ticker, "btnSettings_Click", null, EventArgs.Empty);

                Assert.Equal("MySport", firstChannel);
                // MySport comes first and Business sits between World and Tech, both in the panel
                // ticker and in the desktop ticker.
                string[] links = { "http://www.tickerfeeds.example/rss/sport.xml", World, "http://www.tickerfeeds.example/rss/business.xml", Tech };
                Assert.Equal(links, p.FeedList.Cast<Feeds>().Select(f => f.link));
                Assert.Equal(links, r.tm.externTicker.tickerPanel1.FeedList.Cast<Feeds>().Select(f => f.link));
                Assert.Equal(2, p.sortingMode);
                Assert.False(p.rechtsnachlinks);
                // The dialog's speed 7 is asserted as step 3 and Speed 40, with fadeSpeed at 2000;
                // the update value 30 arrives as UpdateInterval 30.
                Assert.Equal(new[] { 3, 40, 2000, 30 }, new[] { p.step, p.Speed, p.fadeSpeed, p.UpdateInterval });
                Assert.Equal(Color.Red.ToArgb(), p.FontColor.ToArgb());
                Assert.Equal(12, p.TickerFont.Size);
                WaitLoaded(p, "<MySport> Home team wins the cup final on penalties");
                Assert.Contains("<Business> Central bank keeps interest rates unchanged", Texts(p));
                // The own feed is saved to CustomTickerDefinition.xml together with its Active
                // flag.
                string custom = File.ReadAllText(dir + "CustomTickerDefinition.xml");
                Assert.Contains("<Link>http://www.tickerfeeds.example/rss/sport.xml</Link>", custom);
                Assert.Contains("<Active>True</Active>", custom);
            }
            // SortingMode is in TickerSettings.xml once Run.Dispose has saved.
            Assert.Contains("<SortingMode>2</SortingMode>", File.ReadAllText(dir + "TickerSettings.xml"));

            // A second Run on the same folder has to read every setting back without the dialog.
            using (Run r = new Run())
            {
                TickerPanel p = r.tm.ticker.tickerPanel1;
                Assert.Equal(4, p.FeedList.Count);
                Assert.Equal(2, p.sortingMode);
                Assert.False(p.rechtsnachlinks);
                Assert.Equal(new[] { 3, 40, 2000, 30 }, new[] { p.step, p.Speed, p.fadeSpeed, p.UpdateInterval });
                Assert.Equal(Color.Red.ToArgb(), p.FontColor.ToArgb());
                Assert.Equal(12, p.TickerFont.Size);
            }
        }

        [Fact]
        public void TheBarSwitchesToTheDesktopDocksAtEitherEdgeAndGoesBack()
        {
            UserDir(false, World);
            using (Run r = new Run())
            {
                Ticker ext = r.tm.externTicker;
                // WorkingArea leaves out the taskbars, so the desktop bar is expected flush with
                // the top edge of the usable area.
                Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                // Switching the mode hides the bottom panel and shows the desktop ticker above
                // other windows.
                r.tm.ticker.btnTickerMode.PerformClick();
                Assert.False(r.bottom.Visible);
                Assert.True(ext.Visible);
                Assert.True(ext.TopMost);
                Assert.Equal(wa.Top, ext.Top);
                // Its loads go to the update handler, which ends each one (the alert search is off, the auto search on).
                WaitLoaded(ext.tickerPanel1, "<World> Leaders agree on a new climate fund");
                // threadTimer is off once the load has been handled.
                Assert.False(((Timer)Field(ext.tickerPanel1, "threadTimer")).Enabled);

                // The bottom menu entry docks the bar at the bottom edge of the working area.
                ext.mnuBottom.PerformClick();
                Assert.Equal(wa.Bottom, ext.Bottom);
                ext.btnTickerMode.PerformClick();
                Assert.False(ext.Visible);
                Assert.True(r.bottom.Visible);

                // Shown again, it docks at the edge it had.
                r.tm.ticker.btnTickerMode.PerformClick();
                Assert.Equal(wa.Bottom, ext.Bottom);
            }
        }

        [Fact]
        public void AlertWordsFromTheDialogAreSearchedWithAPopUpPerSourceASummaryAndAHitsOverview()
        {
            string dir = UserDir(true, World, Tech);
            using (Run r = new Run())
            {
                Ticker ticker = r.tm.ticker;
                string[] wordsLeft = null;
                WhenShown<TickerSettings>(ts =>
                {
                    TextBox word = (TextBox)Field(ts, "txtAlertWord");
                    foreach (string w in new[] { "climate", "harbour" })
                    {
                        word.Text = w;
                        Call(ts, "btnAddAlertWord_Click", null, EventArgs.Empty);
                    }
                    // Selecting the second node, harbour, and deleting it leaves climate only.
                    ts.tcWords.SelectedNode = ts.tcWords.Nodes[1];
                    Call(ts, "btnDeleteAlertWord_Click", null, EventArgs.Empty);
                    wordsLeft = ts.tcWords.Nodes.Select(n => n.Text).ToArray();
                    Call(ts, "btnOK_Click", null, EventArgs.Empty);
                });
                Call(ticker, "btnSettings_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "climate" }, wordsLeft);
                // The ticker takes over the remaining word, which is also saved to the custom
                // definition file.
                Assert.Equal(new[] { "climate" }, ticker.alertWords.Cast<string>());
                Assert.Contains("<Word>climate</Word>", File.ReadAllText(dir + "CustomTickerDefinition.xml"));

                // With UseAlertSearch on, the search runs by itself; once its summary pop-up
                // exists, the pop-ups for each source with hits are checked too.
                WaitFor(() => PopUps().Any(t => t.title == "Alert word search finished"));
                string[] descr = PopUps().Select(t => t.descr).ToArray();
                Assert.Contains("The alert word search found hits in World", descr);
                Assert.Contains("The alert word search found hits in Tech", descr);
                Assert.Contains("Sources with hits: 2. Click the title to see them all.", descr);

                // The log is deleted so that the wait below sees only the launch caused by the
                // summary click.
                File.Delete(BrowserLog);
                TopNews summary = PopUps().First(t => t.title == "Alert word search finished");
                // Clicking the summary title writes TickerHits.html to the temp folder and opens
                // it; headlines are HTML-escaped there, so <World> appears as &lt;World&gt;.
                Call(Field(summary, "lbTitle"), "OnClick", EventArgs.Empty);
                string html = File.ReadAllText(Path.Combine(Path.GetTempPath(), "TickerHits.html"));
                Assert.Contains("&lt;World&gt; Leaders agree on a new climate fund", html);
                Assert.Contains("&lt;Tech&gt; Chip maker shows a faster climate model processor", html);
                // Harbour was deleted, so nothing matched only by it may be listed.
                Assert.DoesNotContain("Harbour", html);
                WaitFor(() => File.Exists(BrowserLog) && File.ReadAllText(BrowserLog).Contains("TickerHits.html"));
            }
        }

        [Fact]
        public void AHeadlineWithAnAlertWordPopsUpAsItRunsInUntilTheUserSkipsIt()
        {
            string dir = UserDir(true, World);
            // AutoSearch is switched off in the written settings. Only the checked word from
            // CustomTickerDefinition.xml becomes an alert word, as the next assert shows.
            File.WriteAllText(dir + "TickerSettings.xml", File.ReadAllText(dir + "TickerSettings.xml").Replace("<AutoSearch>True", "<AutoSearch>False"));
            File.WriteAllText(dir + "CustomTickerDefinition.xml", "<CustomTicker><OneWord><Word>harbour</Word><Checked>True</Checked></OneWord>"
                + "<OneWord><Word>floods</Word><Checked>False</Checked></OneWord></CustomTicker>");
            using (Run r = new Run())
            {
                TickerPanel p = r.tm.ticker.tickerPanel1;
                Assert.Equal(new[] { "harbour" }, r.tm.ticker.alertWords.Cast<string>());
                WaitLoaded(p, "<World> Harbour strike ends after two weeks");
                // Pop-ups shown during the load are disposed so the position checks below start
                // with none.
                foreach (TopNews t in PopUps()) t.Dispose();
                // There are two labels per entry, so twice an entry's index places that headline;
                // floods is unchecked and gives no pop-up.
                p.PosAnzeige = 2 * Array.IndexOf(Texts(p), "<World> Floods close the main railway line in the north");
                Call(p, "OnTPositionChanged", EventArgs.Empty);
                Assert.Empty(PopUps());

                p.PosAnzeige = 2 * Array.IndexOf(Texts(p), "<World> Harbour strike ends after two weeks");
                Call(p, "OnTPositionChanged", EventArgs.Empty);
                // The harbour headline gives exactly one pop-up, and its skip box is visible.
                TopNews popUp = PopUps().Single();
                Assert.True(popUp.chkSkip.Visible);
                popUp.chkSkip.Checked = true;
                popUp.Close();
                // Once the headline is skipped, the same position opens nothing.
                Call(p, "OnTPositionChanged", EventArgs.Empty);
                Assert.Empty(PopUps());
            }
            // The skipped headline is saved escaped, with its title and description run together.
            Assert.Contains("<OneSkipedNews>&lt;World&gt; Harbour strike ends after two weeksDock workers accept the new wage offer.</OneSkipedNews>", File.ReadAllText(dir + "TickerSettings.xml"));
        }

        [Fact]
        public void FadeModeShowsOneHeadlineAtATimeAndTheSortingModesOrderTheHeadlines()
        {
            UserDir(false, World, Tech);
            using (Run r = new Run())
            {
                TickerPanel p = r.tm.ticker.tickerPanel1;
                WaitLoaded(p, "<World> Leaders agree on a new climate fund");
                // The first click switches to fade mode and the second click below returns to
                // scrolling.
                r.tm.ticker.btnModus_Click(null, null);
                Assert.False(p.tickingMode);
                Assert.True(p.fadetimer.Enabled);
                Assert.False(p.labeltimer.Enabled);
                Assert.Equal(DockStyle.Fill, p.labels[0].Dock);
                // In fade mode one label fills the panel and shows an entry framed by plus signs.
                Assert.Equal("+++++   " + Texts(p)[0] + "   +++++", p.labels[0].Text);
                Assert.False(p.labels[2].Visible);
                // A short fade interval lets the position reach label 2, the second entry, within
                // ten seconds.
                p.fadetimer.Interval = 50;
                WaitFor(() => p.position == 2, 10);
                Assert.True(p.labels[2].Visible);
                Assert.False(p.labels[0].Visible);
                r.tm.ticker.btnModus_Click(null, null);
                Assert.True(p.labeltimer.Enabled);
                Assert.Equal(DockStyle.None, p.labels[0].Dock);

                // Untagged headlines first in every mode; then newest first, by alphabet, by length.
                p.sortingMode = 0;
                // update sorts the entries again by the mode just set.
                p.update();
                string[] t = Texts(p);
                Assert.Equal("Service notice: the news servers are serviced on Sunday night", t[0]);
                Assert.Equal(new[] { "<World> Leaders agree on a new climate fund", "<Tech> New desktop search finds files in a blink",
                    "<World> Floods close the main railway line in the north" }, t.Skip(1).Take(3));
                // In mode 0 the tip entry comes last, at index 8, after the oldest headline.
                Assert.Equal("<Tech> Browser update closes twelve security holes", t[7]);
                Assert.StartsWith("<Elvavio>", t[8]);
                p.sortingMode = 1;
                p.update();
                t = Texts(p);
                // Past the untagged first entry, mode 1 follows current-culture alphabetical order
                // and mode 2 ascending length.
                Assert.Equal(t.Skip(1).OrderBy(x => x, StringComparer.CurrentCulture), t.Skip(1));
                p.sortingMode = 2;
                p.update();
                t = Texts(p);
                Assert.Equal(t.Skip(1).OrderBy(x => x.Length), t.Skip(1));
                // Two labels per entry, the rule the position arithmetic in the pop-up test relies
                // on.
                Assert.Equal(t.Length * 2, p.labels.Length);
            }
        }

        [Fact]
        public void TheSearchMatchesTitlesIgnoringCaseDescriptionsOnlyInDeepScanAndSkipsAFeedThatFails()
        {
            // One readable feed and one whose load fails: the search must still finish, with a
            // single hit list for the readable feed.
            ArrayList feeds = new ArrayList { Tech, "http://www.tickerfeeds.example/rss/missing.xml" };
            // The word is given in capitals so that the match has to ignore case.
            ArrayList words = new ArrayList { new OneUserWordList("u", new ArrayList { "CLIMATE", "install" }) };
            foreach (bool deep in new[] { false, true })
            {
                // The last argument turns on deep scan, which adds the browser headline found only
                // through a word in its description.
                AlertSearch search = new AlertSearch(feeds, words, true, deep);
                bool finished = false;
                search.SearchFinished += (s, e) => finished = true;
                WaitFor(() => finished);
                OneTrefferList hits = (OneTrefferList)search.TrefferList.Cast<OneTrefferList>().Single();
                Assert.Equal(Tech, hits.feed);
                string[] titles = hits.EintragList.Cast<OneEintrag>().Select(e => e.title).ToArray();
                Assert.Equal(deep ? new[] { "Chip maker shows a faster climate model processor", "Browser update closes twelve security holes" }
                    : new[] { "Chip maker shows a faster climate model processor" }, titles);
            }
        }
    }
}
