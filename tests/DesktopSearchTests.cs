/*
 * xUnit tests that drive the search host window through its real controls. Each test builds the
 * form with Window(), checks engine boxes and presses the search button through Search, then reads
 * the result list, the status label and the box captions. Private fields and handlers are reached
 * by reflection through Get and Call, which PortalTests also uses. The static constructor puts a
 * shell script named iexplore.exe first on PATH so that Browser can capture what the window tries
 * to open. Each instance gets its own settings folder, assigned to GlbSettings.glb_UserSettings
 * before any window is built, and Dispose removes it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.MivaBex;
using BrameRia.ZalreVel.SearchDlg;
using Data_Search_Technologies.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
    // The desktop program's host window (012) with its web and site search, against the local search engine of stubs/WebServer.
    [Collection("Desktop program")]
    public class DesktopSearchTests : IDisposable
    {
        // The browser the window starts (iexplore.exe): a script on PATH that writes down what it was given.
        static readonly string BrowserLog = Path.Combine(Path.GetTempPath(), "brameria-browser.log");
        /// <summary>
        /// Created anew for every test instance and disposed in Dispose; ProgramFolder.Window is
        /// passed through as it stands.
        /// </summary>
        readonly ProgramFolder Folder = new ProgramFolder(ProgramFolder.Window);
        /// <summary>
        /// A GUID in "N" form gives 32 hex digits with no hyphens, so every test instance gets a
        /// folder name no other run shares.
        /// </summary>
        readonly string Settings = Path.Combine(Path.GetTempPath(), "brameria-search-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs once for the type, before the first instance is created, so the script and the PATH
        /// change are already in place for every test.
        /// </summary>
        static DesktopSearchTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "brameria-browser");
            Directory.CreateDirectory(dir);
            // The script needs /bin/sh. Each start appends one line to BrowserLog holding all of
            // its arguments joined by spaces, which is the line Browser later reads back.
            File.WriteAllText(Path.Combine(dir, "iexplore.exe"), "#!/bin/sh\necho \"$@\" >> " + BrowserLog + "\n");
            // Without the execute bit the file could not be started as a program; WaitForExit
            // makes chmod finish before any test can start the browser.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "iexplore.exe")).WaitForExit();
            // Prepending the folder puts this script ahead of any other iexplore.exe on the search
            // path; the change applies to the whole process, so other test classes see it as well.
            Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        // The user settings folder the window keeps its site lists, tasks and ticker settings in: a new one for each test.
        public DesktopSearchTests()
        {
            // The folder must exist before a window writes its site lists, tasks or ticker
            // settings into it.
            Directory.CreateDirectory(Settings);
            // The trailing separator is part of the value the window is given; field initialisers
            // have already made Settings, and test bodies build the window only after this runs.
            GlbSettings.glb_UserSettings = Settings + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Recursive delete removes whatever the window wrote into the settings folder during the
        /// test.
        /// </summary>
        public void Dispose()
        {
            Folder.Dispose();
            Directory.Delete(Settings, true);
        }

        /// <summary>
        /// The caller owns the form and disposes it; Show makes its controls exist before the tests
        /// touch them.
        /// </summary>
        internal static frmSearchDlgXP Window()
        {
            frmSearchDlgXP f = new frmSearchDlgXP("EN", new ResManagement("EN", "SearchDlg"));
            f.Show();
            return f;
        }

        /// <summary>
        /// Each engine number is a column of row 0 in SearchMachines; boxes checked earlier stay
        /// checked. The assertions after a call rely on the hits already being listed when
        /// PerformClick returns.
        /// </summary>
        static void Search(frmSearchDlgXP f, string query, params int[] engines)
        {
            foreach (int e in engines)
                f.TheWebSearchPanel.SearchMachines[0, e].Checked = true;
            f.txtQuery.Text = query;
            f.btnSearch.PerformClick();
        }

        /// <summary>
        /// Finds only non-public instance fields declared on the object's runtime type; with a
        /// wrong name GetField returns null and the call fails with a NullReferenceException.
        /// </summary>
        internal static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// An exception thrown inside the handler reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Column 0 holds the engine name, column 1 title and snippet, column 2 the hit's address,
        /// as the tests read them.
        /// </summary>
        static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        /// <summary>
        /// Deleting the log first means only lines written by this run are read. The file is
        /// awaited at most 50 times 100 ms, about 5 s, then 200 ms more so a late append can land.
        /// An empty array means nothing was opened.
        /// </summary>
        internal static string[] Browser(Action run)
        {
            File.Delete(BrowserLog);
            run();
            for (int i = 0; i < 50 && !File.Exists(BrowserLog); i++)
                System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(200);
            return File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog) : new string[0];
        }

        [Fact]
        public void WindowShowsTheEnginesOfTheRulesFileAndDeselectAllClearsThem()
        {
            using (frmSearchDlgXP f = Window())
            {
                CheckBox[,] boxes = f.TheWebSearchPanel.SearchMachines;
                // Only two engines are defined, so the third box slot is null; the
                // null-conditional keeps reading it from throwing.
                Assert.Equal(new[] { "Webfinder", "Newsfinder", null }, new[] { boxes[0, 0]?.Text, boxes[0, 1]?.Text, boxes[0, 2]?.Text });
                boxes[0, 0].Checked = boxes[0, 1].Checked = true;
                ((Button)Get(f.TheWebSearchPanel, "btnDeselectAll")).PerformClick();
                Assert.False(boxes[0, 0].Checked || boxes[0, 1].Checked);
            }
        }

        [Fact]
        public void SearchListsTheHitsOfEachCheckedEngineAndTheirCounts()
        {
            using (frmSearchDlgXP f = Window())
            {
                Search(f, "garden", 0, 1);
                // Rows are sorted by address (column 2) because the order in which the two
                // engines' hits arrive is not fixed.
                string[][] rows = f.lvResults.Items.Cast<ListViewItem>().Select(Row).OrderBy(r => r[2]).ToArray();
                // Webfinder's four hits come in two result pages of three.
                Assert.Equal(new[] { "http://www.dailynews.example/flower-show.html", "http://www.garden.example/compost.html", "http://www.garden.example/roses.html",
                    "http://www.garden.example/tomatoes.html", "http://www.recipes.example/tomato-soup.html" }, rows.Select(r => r[2]));
                // Newsfinder's single hit is the flower-show page, whose address sorts first,
                // which is why it is rows[0].
                Assert.Equal(new[] { "Newsfinder", "Webfinder", "Webfinder", "Webfinder", "Webfinder" }, rows.Select(r => r[0]));
                Assert.Equal("City flower show opens - Thousands visit the garden show; the rose prize goes to a local grower.", rows[0][1]);
                // Each caption gets its engine's hit count appended: 4 + 1 = 5 hits in all,
                // matching the status line.
                Assert.Equal("Webfinder (4)", f.TheWebSearchPanel.SearchMachines[0, 0].Text);
                Assert.Equal("Newsfinder (1)", f.TheWebSearchPanel.SearchMachines[0, 1].Text);
                Assert.Equal("5 hits", f.lblStatus.Text);
            }
        }

        [Fact]
        public void WithoutItsRulesFileTheWindowSaysSoForBothSearchesAndOpensWithNoEngines()
        {
            // Removed before the window is built, so both the web and the site panel fail to read
            // it.
            File.Delete(Path.Combine(Application.StartupPath, "WebSearch.xml"));
            frmSearchDlgXP f = null;
            string web = null;
            // Both timers are live while the window is built and each takes one message box, so
            // both messages are caught whichever panel reports first.
            string site = PortalTests.MessageOf(() => web = PortalTests.MessageOf(() => f = Window()));
            using (f)
            {
                Assert.All(new[] { web, site }, m => Assert.Contains("WebSearch.xml", m));
                // Without the rules file neither panel creates even a first engine box.
                Assert.Null(f.TheWebSearchPanel.SearchMachines[0, 0]);
                Assert.Null(f.TheSiteSearchPanel.SearchMachines[0, 0]);
            }
        }

        [Fact]
        public void QueryThatMatchesNothingListsNoHitsAndSaysSo()
        {
            using (frmSearchDlgXP f = Window())
            {
                // Even with no hits the captions are updated, here to a count of zero.
                Search(f, "zzzq", 0, 1);
                Assert.Empty(f.lvResults.Items);
                Assert.Equal("No hits.", f.lblStatus.Text);
                Assert.Equal("Webfinder (0)", f.TheWebSearchPanel.SearchMachines[0, 0].Text);
            }
        }

        [Fact]
        public void HitsPerEngineStopsThePaging()
        {
            using (frmSearchDlgXP f = Window())
            {
                // Hits are fetched a page of three at a time and a fetched page is kept whole: a
                // limit of 2 is met by page one, so 3 rows show.
                f.TheWebSearchPanel.txtWebResults.Text = "2";
                Search(f, "garden", 0);
                // The first page of three is enough for two hits: the second page is not asked for.
                Assert.Equal(3, f.lvResults.Items.Count);
                Assert.DoesNotContain(f.lvResults.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text.Contains("tomato-soup"));

                // A box that holds no number falls back to 20.
                f.TheWebSearchPanel.txtWebResults.Text = "many";
                // Webfinder is still checked from the first search, so it runs again.
                f.btnSearch.PerformClick();
                // All 4 of Webfinder's hits, well under the fallback limit of 20.
                Assert.Equal(4, f.lvResults.Items.Count);
                Assert.Equal("20", f.TheWebSearchPanel.txtWebResults.Text);
            }
        }

        [Fact]
        public void EngineThatCannotBeReachedCountsNoHitsAndTheOthersStillList()
        {
            using (frmSearchDlgXP f = Window())
            {
                ((System.Xml.XmlNode)f.TheWebSearchPanel.SearchMachines[0, 1].Tag).SelectSingleNode("SearchAdress").InnerText = "http://search.example:1/search";
                Search(f, "tomatoes", 0, 1);
                // The failing engine counts 0 and adds no rows, while Webfinder still lists its
                // two tomato hits.
                Assert.Equal("Newsfinder (0)", f.TheWebSearchPanel.SearchMachines[0, 1].Text);
                Assert.Equal(new[] { "Webfinder", "Webfinder" }, f.lvResults.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ResultsToBrowserOpensTheEnginesResultPageInstead()
        {
            using (frmSearchDlgXP f = Window())
            {
                // With this box checked, the engine's result address goes to the browser and the
                // list stays empty.
                f.TheWebSearchPanel.chkWWWToBrowser.Checked = true;
                string[] opened = Browser(() => Search(f, "tomatoes", 0));
                // The address carries the query, num=3 for the page size and page=0 for the first
                // page.
                Assert.Equal(new[] { "http://search.example/search?c=web&q=tomatoes&num=3&page=0" }, opened);
                Assert.Empty(f.lvResults.Items);
                // The search text is encoded, so an "&" in it stays part of the query.
                opened = Browser(() => Search(f, "salt & pepper", 0));
                // Only the ampersand is escaped; the spaces reach the browser unchanged.
                Assert.Equal(new[] { "http://search.example/search?c=web&q=salt %26 pepper&num=3&page=0" }, opened);
            }
        }

        [Fact]
        public void DoubleClickOpensTheHitWithTheBrowser()
        {
            using (frmSearchDlgXP f = Window())
            {
                // The list is passed as sender; the handler opens the selected row's address.
                Search(f, "alps", 0);
                f.lvResults.Items[0].Selected = true;
                // The handler is private, so it is invoked by reflection rather than by a real
                // double-click.
                string[] opened = Browser(() => Call(f, "lvResults_DoubleClick", f.lvResults, EventArgs.Empty));
                Assert.Equal(new[] { "http://www.travel.example/alps.html" }, opened);
            }
        }

        [Fact]
        public void SiteSearchListsTheHitsOfEachCheckedSite()
        {
            using (frmSearchDlgXP f = Window())
            {
                // Sites are added through the panel's private text box and Add handler, as the Add
                // button would.
                BrameRia.ZalreVel.SiteSearch s = f.TheSiteSearchPanel;
                foreach (string site in new[] { "garden.example", "recipes.example" })
                {
                    ((TextBox)Get(s, "txtNew")).Text = site;
                    Call(s, "btnAdd_Click", null, EventArgs.Empty);
                }
                // Engine 0 of the site panel.
                s.SearchMachines[0, 0].Checked = true;
                // The search runs against whichever tab is selected, so the site tab is chosen
                // before the click.
                f.tabSearch.SelectedTab = f.tpSiteSearch;
                f.txtQuery.Text = "garden";
                f.btnSearch.PerformClick();
                // Sites added through txtNew end up checked in the list.
                Assert.Equal(new[] { "garden.example", "recipes.example" }, s.lbSitelist.CheckedItems.Cast<string>());
                // Column 0 of each row holds the site the hit came from instead of an engine name.
                Assert.Equal(new[] { "garden.example http://www.garden.example/compost.html", "garden.example http://www.garden.example/roses.html",
                    "garden.example http://www.garden.example/tomatoes.html", "recipes.example http://www.recipes.example/tomato-soup.html" },
                    f.lvResults.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text).OrderBy(r => r));
            }
        }

        [Fact]
        public void SiteSearchEnginesAreOneChoiceThatStaysChosen()
        {
            using (frmSearchDlgXP f = Window())
            {
                CheckBox[,] boxes = f.TheSiteSearchPanel.SearchMachines;
                // Checking the second box unchecks the first, so only one engine is ever chosen.
                boxes[0, 0].Checked = true;
                boxes[0, 1].Checked = true;
                Assert.Equal(new[] { false, true }, new[] { boxes[0, 0].Checked, boxes[0, 1].Checked });
                // Unchecking the only chosen box is undone, so one always stays checked.
                boxes[0, 1].Checked = false;
                Assert.True(boxes[0, 1].Checked);
            }
        }
    }
}
