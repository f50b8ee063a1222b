/*
 * Tests of the portal window. Each instance points the user settings at a fresh temporary folder,
 * builds the host window and opens the portal through the site panel's private start handler,
 * reading the new form from its field fp. Tests fill private text boxes and invoke private
 * handlers with Get and Call from DesktopSearchTests, then check the files under SiteList, the
 * window's labels and the host's site list. Modal dialogs and message boxes are answered from a
 * timer in WithModal. Dispose closes both windows and brings the web server's portal data back to
 * the bytes recorded when the instance was built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrameRia.ZalreVel;
using BrameRia.ZalreVel.SearchDlg;
using Data_Search_Technologies.SearchServer;
using Xunit;
using static BrameRia.Tests.DesktopSearchTests;

namespace BrameRia.Tests
{
    // The site search's portal window (012 frmPortal), opened from the host window, against the portal stand-in of
    // stubs/WebServer (account demo/demo123: one own list "Garden sites", the list "Cooking sites" bookmarked).
    [Collection("Desktop program")]
    public class PortalTests : IDisposable
    {
        // The web stand-in reads the portal's data from its build output at each request and keeps its changes there.
        static readonly string PortalData = Path.Combine(ProgramFolder.Root, "stubs", "WebServer", "bin", "Debug", "portal");
        /// <summary>
        /// Unique per test instance, so no list written by one test is seen by another.
        /// </summary>
        readonly string Settings = Path.Combine(Path.GetTempPath(), "brameria-portal-" + Guid.NewGuid().ToString("N"));
        readonly ProgramFolder Folder = new ProgramFolder(ProgramFolder.Window);
        /// <summary>
        /// Field initialisers run before the constructor, so this snapshot of every portal data
        /// file is taken before any sign-in or sync can change it.
        /// </summary>
        readonly Dictionary<string, byte[]> PortalBefore = Directory.GetFiles(PortalData, "*", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllBytes);
        readonly frmSearchDlgXP Host;
        readonly frmPortal Portal;

        /// <summary>
        /// The settings path is set before the host is built, so the portal reads and writes its
        /// lists in this test's folder.
        /// </summary>
        public PortalTests()
        {
            // The user settings folder: the portal keeps its lists in SiteList/MyList and SiteList/RemList there.
            GlbSettings.glb_UserSettings = Settings + Path.DirectorySeparatorChar;
            Host = Window();
            // The static flag is cleared before the start handler runs; being static, a value left
            // by an earlier test would otherwise carry over.
            SiteSearch.SiteSearchIsOpen = false;
            Call(Host.TheSiteSearchPanel, "btnStartPortal_Click", null, EventArgs.Empty);
            // The start handler stores the portal it creates in the panel's private field fp.
            Portal = (frmPortal)Get(Host.TheSiteSearchPanel, "fp");
        }

        public void Dispose()
        {
            // The finally block restores the portal data even when closing a window or deleting
            // the folder throws.
            try
            {
                Portal.Close();
                Host.Dispose();
                Directory.Delete(Settings, true);
            }
            finally
            {
                // Files added since the snapshot are deleted first; then every recorded file is
                // written back, which also restores files a test deleted or changed. Folders
                // created meanwhile are left in place.
                Folder.Dispose();
                // The portal's data as it was before the test.
                foreach (string f in Directory.GetFiles(PortalData, "*", SearchOption.AllDirectories).Where(f => !PortalBefore.ContainsKey(f)))
                    File.Delete(f);
                foreach (KeyValuePair<string, byte[]> f in PortalBefore)
                    File.WriteAllBytes(f.Key, f.Value);
            }
        }

        /// <summary>
        /// The portal's own lists are kept here, the bookmarked lists in RemList.
        /// </summary>
        string MyList => Path.Combine(Settings, "SiteList", "MyList");
        string RemList => Path.Combine(Settings, "SiteList", "RemList");
        /// <summary>
        /// File names are sorted so the assertions do not depend on the order the file system
        /// returns them.
        /// </summary>
        static string[] Names(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        /// <summary>
        /// Returns null when the element is missing, which lets tests assert that a list has no Id.
        /// </summary>
        static string Element(string file, string name) => XmlOf(file).DocumentElement.SelectSingleNode(name)?.InnerText;
        static XmlDocument XmlOf(string file) { XmlDocument d = new XmlDocument(); d.Load(file); return d; }
        /// <summary>
        /// Every entry of the host's site list, with "+" appended when it is checked, for example
        /// "garden.example+".
        /// </summary>
        string[] MainSites() => Host.TheSiteSearchPanel.lbSitelist.Items.Cast<string>().Select(s => s + (Host.TheSiteSearchPanel.lbSitelist.CheckedItems.Contains(s) ? "+" : "")).ToArray();
        /// <summary>
        /// Invokes a private handler by method name with a null sender and empty event arguments.
        /// </summary>
        void Click(string handler) => Call(Portal, handler, null, EventArgs.Empty);

        // Runs an action that opens a modal window of the given type and deals with that window from a timer (the modal
        // window runs its own message loop).
        static void WithModal(Action run, string formType, Action<Form> answer)
        {
            // A Windows Forms timer ticks through the message loop, and the modal window's own
            // loop keeps pumping, so Tick fires while run() is still blocked.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // OpenForms is copied before searching so forms opening or closing do not disturb
                // the enumeration; forms are matched by type name alone.
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(x => x.GetType().Name == formType);
                if (f != null)
                {
                    // Stopping before answer keeps a later tick from handling the same window a
                    // second time.
                    t.Stop();
                    answer(f);
                }
            };
            t.Start();
            run();
            // Stopped again in case no such window ever appeared, so the timer does not keep
            // looking after the call.
            t.Stop();
        }

        // Runs an action that shows a message box; returns its text, answered with the given button.
        internal static string MessageOf(Action run, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            // msgbox_text is a private field of the message box form; setting DialogResult closes
            // the modal window with that answer.
            WithModal(run, "MessageBoxForm", f => { text = (string)Get(f, "msgbox_text"); f.DialogResult = answer; });
            // Stays null when no message box was shown.
            return text;
        }

        void SignIn(string user, string password)
        {
            ((TextBox)Get(Portal, "txtUsername")).Text = user;
            ((TextBox)Get(Portal, "txtPasswort")).Text = password;
            // The same button and handler also sign out when already signed in, as
            // SignInShowsTheCountsAndSignOutEndsIt shows.
            Click("btnLogin_Click");
        }

        [Fact]
        public void CategoryTabsAndSampleListsLoadAndUsePutsTheSitesCheckedIntoTheSiteList()
        {
            // The category tabs come from the category definition file the web server serves.
            Crownwood.DotNetMagic.Controls.TabControl tabs = (Crownwood.DotNetMagic.Controls.TabControl)Get(Portal, "tabControlDefaultLists");
            Assert.Equal(new[] { "General", "News" }, tabs.TabPages.Select(p => p.Title));
            Crownwood.DotNetMagic.Controls.TreeControl tree = ((Crownwood.DotNetMagic.Controls.TreeControl[])Get(Portal, "treeControlTabs"))[0];
            Assert.Equal(new[] { "Home and garden", "Travel" }, tree.Nodes.Select(n => n.Text));
            Crownwood.DotNetMagic.Controls.Node garden = tree.Nodes[0].Nodes[0];
            Assert.Equal(new[] { "Garden", "Kitchen" }, tree.Nodes[0].Nodes.Select(n => n.Text));

            // Invoking the select handler with the Garden node fills the public site list as a
            // click on that node would.
            Call(Portal, "treeControlDE_AfterSelect", tree, new Crownwood.DotNetMagic.Controls.NodeEventArgs(garden));
            Assert.Equal(new[] { "garden.example", "recipes.example" }, Portal.lbPublicSitelist.Items.Cast<string>());
            // The sites shown for the chosen sample list are added to the host's site list, each
            // checked.
            Click("btnDefaultAddEntries_Click");
            Assert.Equal(new[] { "garden.example+", "recipes.example+" }, MainSites());
        }

        [Fact]
        public void ABrokenCategoryFileLeavesNoSampleListsAndTheOwnListsStillLoad()
        {
            // The category definition file served by the web server; its bytes are kept and
            // written back in the finally block.
            string categories = Path.Combine(ProgramFolder.Root, "stubs", "WebServer", "bin", "Debug", "sites", "www.sitelists.example", "Download", "SL", "CatDefinition.xml");
            byte[] whole = File.ReadAllBytes(categories);
            try
            {
                // Truncated and not well-formed XML.
                File.WriteAllText(categories, "<CatDefinition><Tab>");
                Directory.CreateDirectory(MyList);
                File.WriteAllText(Path.Combine(MyList, "walks.wss"), "<Sitelist><Titel>Walks</Titel><Description>Mountain walks</Description><Sites><Site>travel.example</Site></Sites></Sitelist>");
                // The portal is closed and opened again so the new form reads the broken file when
                // it loads.
                Portal.Close();
                SiteSearch.SiteSearchIsOpen = false;
                Call(Host.TheSiteSearchPanel, "btnStartPortal_Click", null, EventArgs.Empty);
                frmPortal reopened = (frmPortal)Get(Host.TheSiteSearchPanel, "fp");
                Assert.NotSame(Portal, reopened);
                // The own list walks.wss is still listed, while the category tabs stay empty.
                Assert.Equal(1, reopened.lbTable.Items.Count);
                Assert.Empty(((Crownwood.DotNetMagic.Controls.TabControl)Get(reopened, "tabControlDefaultLists")).TabPages);
                reopened.Close();
            }
            finally
            {
                File.WriteAllBytes(categories, whole);
            }
        }

        [Fact]
        public void SavingASampleListStoresItUnderMyListsAndASecondSaveAsksAboutTheDuplicate()
        {
            Crownwood.DotNetMagic.Controls.TreeControl tree = ((Crownwood.DotNetMagic.Controls.TreeControl[])Get(Portal, "treeControlTabs"))[0];
            Call(Portal, "treeControlDE_AfterSelect", tree, new Crownwood.DotNetMagic.Controls.NodeEventArgs(tree.Nodes[0].Nodes[0]));
            // The handler name is used exactly as declared. The sample list is saved under the
            // lower-cased title, garden.wss, marked with G10Sample true.
            Click("btnDefaultDonwload_Click");
            Assert.Equal(new[] { "garden.wss" }, Names(MyList));
            Assert.Equal(new[] { "Garden", "true" }, new[] { Element(Path.Combine(MyList, "garden.wss"), "Titel"), Element(Path.Combine(MyList, "garden.wss"), "G10Sample") });
            Assert.Equal(1, Portal.lbTable.Items.Count);

            // "No" drops the second copy.
            Assert.Equal("This list is already in your lists. Keep the copy anyway?", MessageOf(() => Click("btnDefaultDonwload_Click"), DialogResult.No));
            Assert.Equal(new[] { "garden.wss" }, Names(MyList));
            // The checksum that finds the copy is the file's MD5 in 32 hex digits.
            string abc = Path.Combine(Settings, "abc.txt");
            File.WriteAllText(abc, "abc");
            // GetChecksum returns upper-case hex.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Portal.GetChecksum(abc));
        }

        [Fact]
        public void SignInShowsTheCountsAndSignOutEndsIt()
        {
            SignIn("demo", "demo123");
            // After sign-in m_id holds the account's id, 1 for demo.
            Assert.Equal(1, Portal.m_id);
            // One own list and one bookmarked list on the portal, and the sign-in button now reads
            // Sign out.
            Assert.Equal(new[] { "1", "1", "Sign out" }, new[] { "lblCountMy", "lblCountGem", "btnLogin" }.Select(n => ((Control)Get(Portal, n)).Text));
            Assert.True(((Control)Get(Portal, "btnSynchroniseWithPortal")).Enabled);

            Click("btnLogin_Click");
            Assert.Equal("Sign in", ((Control)Get(Portal, "btnLogin")).Text);
            Assert.False(((Control)Get(Portal, "btnSynchroniseWithPortal")).Enabled);
        }

        [Fact]
        public void SignInWithAWrongPasswordSaysSo()
        {
            // A failed sign-in leaves the window signed out with synchronising disabled.
            Assert.Equal("Sign-in failed: wrong user name or password.", MessageOf(() => SignIn("demo", "wrong")));
            Assert.Equal("Sign in", ((Control)Get(Portal, "btnLogin")).Text);
            Assert.False(((Control)Get(Portal, "btnSynchroniseWithPortal")).Enabled);
        }

        [Fact]
        public void SynchroniseUploadsNewListsDownloadsMissingOnesAndDeletesDeletedOnes()
        {
            SignIn("demo", "demo123");
            Directory.CreateDirectory(MyList);
            // A list with no Id, so it counts as new and is uploaded.
            File.WriteAllText(Path.Combine(MyList, "walks.wss"), "<Sitelist><Titel>Walks</Titel><Description>Mountain walks</Description><Sites><Site>travel.example</Site></Sites></Sitelist>");
            // A list marked G10Sample, which synchronising leaves out.
            File.WriteAllText(Path.Combine(MyList, "sample.wss"), "<Sitelist><Titel>Sample</Titel><Description>A sample list</Description><G10Sample>true</G10Sample><Sites/></Sitelist>");
            Click("btnSynchroniseWithPortal_Click");

            // The new list got the portal's id, the portal's own list and the bookmarked one came down, the sample list stays local.
            string[] mine = Names(MyList);
            // The uploaded list is renamed to the id the portal gave it, so it is the only name
            // other than 1.wss and sample.wss.
            string uploaded = mine.Single(n => n != "1.wss" && n != "sample.wss");
            string id = Path.GetFileNameWithoutExtension(uploaded);
            Assert.Equal(new[] { "Walks", id }, new[] { Element(Path.Combine(MyList, uploaded), "Titel"), Element(Path.Combine(MyList, uploaded), "Id") });
            Assert.Equal("Garden sites", Element(Path.Combine(MyList, "1.wss"), "Titel"));
            // The sample list was not uploaded, so it got no Id element.
            Assert.Null(Element(Path.Combine(MyList, "sample.wss"), "Id"));
            Assert.Equal(new[] { "2.wss" }, Names(RemList));
            Assert.Equal("Cooking sites", Element(Path.Combine(RemList, "2.wss"), "Titel"));
            // The portal's own list plus the one just uploaded.
            Assert.Equal("2", ((Control)Get(Portal, "lblCountMy")).Text);

            // Deleted here, it is deleted on the portal: the marker goes and the list does not come back.
            File.Move(Path.Combine(MyList, uploaded), Path.Combine(MyList, uploaded + ".del"));
            Click("btnSynchroniseWithPortal_Click");
            Assert.Equal(new[] { "1.wss", "sample.wss" }, Names(MyList));
            Assert.Equal("1", ((Control)Get(Portal, "lblCountMy")).Text);
        }

        [Fact]
        public void SynchroniseUploadsAListChangedHere()
        {
            SignIn("demo", "demo123");
            Directory.CreateDirectory(MyList);
            File.WriteAllText(Path.Combine(MyList, "walks.wss"), "<Sitelist><Titel>Walks</Titel><Description>Mountain walks</Description><Sites><Site>travel.example</Site></Sites></Sitelist>");
            Click("btnSynchroniseWithPortal_Click");
            // The file name is the id given by the portal at upload.
            string uploaded = Path.Combine(MyList, Names(MyList).Single(n => n != "1.wss"));

            // Changed after the upload, the list goes up again: taken away here it comes back from the portal as changed.
            XmlDocument list = XmlOf(uploaded);
            list.DocumentElement.SelectSingleNode("Description").InnerText = "Alpine walks";
            list.Save(uploaded);
            // Moving the write time a minute ahead makes the file look newer than the portal's
            // copy, even if the save happens within the same clock tick.
            File.SetLastWriteTimeUtc(uploaded, DateTime.UtcNow.AddMinutes(1));
            Click("btnSynchroniseWithPortal_Click");
            // With the file gone and no marker left, the next sync downloads the portal's copy,
            // which must carry the edited description.
            File.Delete(uploaded);
            Click("btnSynchroniseWithPortal_Click");
            Assert.Equal("Alpine walks", Element(uploaded, "Description"));
        }

        [Fact]
        public void MyListsCreateEditUseStartSendAndDelete()
        {
            // The create button opens an AddNewSiteSearch dialog, which is filled in and confirmed
            // through its private OK handler.
            WithModal(() => Click("btnMyListsCreateList_Click"), "AddNewSiteSearch", f =>
            {
                ((TextBox)Get(f, "txtTitel")).Text = "Walks";
                ((TextBox)Get(f, "txtDescription")).Text = "Mountain walks";
                ((TextBox)Get(f, "txtSites")).Text = "travel.example\r\nmorningpost.example";
                Call(f, "btnOK_Click", null, EventArgs.Empty);
            });
            // Saved under the lower-cased title with the .wss extension.
            string file = Path.Combine(MyList, "walks.wss");
            Assert.Equal(new[] { "Walks", "Mountain walks" }, new[] { Element(file, "Titel"), Element(file, "Description") });
            Assert.Equal(1, Portal.lbTable.Items.Count);

            Portal.lbTable.SelectedIndex = 0;
            // The list shows morningpost.example before travel.example, the reverse of the order
            // in which they were entered.
            Assert.Equal(new[] { "morningpost.example", "travel.example" }, Portal.lbUrl.Items.Cast<string>());
            // The add-entry dialog opens filled with the selected list; the text put into txtSites
            // replaces the list's sites.
            WithModal(() => Click("btnMyListsAddEntry_Click"), "AddNewSiteSearch", f =>
            {
                Assert.Equal("Walks", ((TextBox)Get(f, "txtTitel")).Text);
                ((TextBox)Get(f, "txtSites")).Text = "travel.example";
                Call(f, "btnOK_Click", null, EventArgs.Empty);
            });
            Assert.Equal(new[] { "travel.example" }, XmlOf(file).SelectNodes("/Sitelist/Sites/Site").Cast<XmlNode>().Select(n => n.InnerText));

            // Selected again before the entries are added to the host's list.
            Portal.lbTable.SelectedIndex = 0;
            Click("btnMyListsAddEntries_Click");
            Assert.Equal(new[] { "travel.example+" }, MainSites());

            // Setting the start list shows a message box, answered OK; StartUp.wss then holds the
            // same text as the list.
            MessageOf(() => Click("btnMyListsStartList_Click"));
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(Settings, "SiteList", "StartUp.wss")));

            // The mail goes through the Outlook stand-in, which shows it.
            Click("btnMyListsSendList_Click");
            // The mail window is found by its title, which names the attached list file.
            Form mail = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Elvavio Site Search Liste: walks.wss");
            // Separators are normalised so the attachment path compares equal on any platform.
            Assert.Contains("Attachment: walks.wss (" + file + ")", ((ListBox)mail.Controls[0]).Items.Cast<string>().Select(s => s.Replace('\\', '/').Replace("//", "/")));
            mail.Close();

            // Deleting only renames the file to a .del marker, so a later sync can pass the
            // deletion on to the portal.
            Click("btnMyListsDeleteList_Click");
            Assert.Equal(new[] { "walks.wss.del" }, Names(MyList));
            Assert.Equal(0, Portal.lbTable.Items.Count);
        }

        [Fact]
        public void BookmarkedListsPreviewUseStartAndDelete()
        {
            SignIn("demo", "demo123");
            Click("btnSynchroniseWithPortal_Click");
            // The sync downloaded the bookmarked list Cooking sites.
            Assert.Equal(1, Portal.lbGemTable.Items.Count);

            Portal.lbGemTable.SelectedIndex = 0;
            Assert.Equal(new[] { "dailynews.example", "recipes.example" }, Portal.lbGemUrl.Items.Cast<string>());
            Click("btnRememberListAddEntries_Click");
            Assert.Equal(new[] { "dailynews.example+", "recipes.example+" }, MainSites());
            // Setting the bookmarked list as start list writes it to StartUp.wss and shows a
            // message box.
            MessageOf(() => Click("btnRememberlistSetStart_Click"));
            Assert.Equal("Cooking sites", Element(Path.Combine(Settings, "SiteList", "StartUp.wss"), "Titel"));

            Click("btnRememberListDeleteList_Click");
            // Deleting a bookmarked list also leaves a .del marker, here in RemList.
            Assert.Equal(new[] { "2.wss.del" }, Names(RemList));
            Assert.Equal(0, Portal.lbGemTable.Items.Count);
        }

        [Fact]
        public void PortalLinkOpensItsAddressWithTheBrowser()
        {
            // The link handler is invoked with null sender and arguments; the address carries
            // lang=EN, and the portal stays open.
            Assert.Equal(new[] { "http://www.siteportal.example/portal/index.php?lang=EN" }, Browser(() => Call(Portal, "lblPortalStartseite_LinkClicked", null, null)));
            Assert.True(Portal.Visible);
        }

        [Fact]
        public void SettingsDialogShowsTheEngineTabsAndGivesThemBackWithHitsAndTimeout()
        {
            SiteSearch panel = Host.TheSiteSearchPanel;
            // While the settings dialog is open the engine boxes belong to it; closing it returns
            // them to the panel together with the hit limit and timeout set in it.
            WithModal(() => Click("btnSettings_Click"), "frmPortalSettings", f =>
            {
                frmPortalSettings settings = (frmPortalSettings)f;
                Assert.Equal(new[] { "Web" }, settings.tabControlWeb.TabPages.Select(p => p.Title));
                Assert.Same(settings, panel.SearchMachines[0, 0].FindForm());
                panel.SearchMachines[0, 1].Checked = true;
                // These values must show up on the panel's own controls after the dialog closes.
                settings.txtWebResults.Text = "7";
                settings.trkBarTimeOut.Value = 30;
                settings.Close();
            });
            Assert.Equal("7", panel.txtWebResults.Text);
            Assert.Equal(30, panel.trkBarTimeOut.Value);
            // The tab page is back inside the panel's tab control.
            Assert.Same(panel.tabControlWeb, panel.tabControlWeb.TabPages[0].Parent);
            Assert.Same(panel, panel.SearchMachines[0, 1].FindForm());
            Assert.True(panel.SearchMachines[0, 1].Checked);
        }

        [Fact]
        public void SavedPasswordIsStoredEncodedAndReadBack()
        {
            ((TextBox)Get(Portal, "txtUsername")).Text = "demo";
            ((TextBox)Get(Portal, "txtPasswort")).Text = "demo123";
            ((CheckBox)Get(Portal, "chkSavePassword")).Checked = true;
            // Save password is checked before signing in; closing the portal then writes
            // ElvavioPortal.cfb.
            SignIn("demo", "demo123");
            Portal.Close();
            string[] cfb = File.ReadAllLines(Path.Combine(Settings, "SiteList", "ElvavioPortal.cfb"));
            Assert.Equal(new[] { "demo", "True", "False" }, new[] { cfb[0], cfb[2], cfb[3] });
            Assert.DoesNotContain("demo123", cfb[1]);

            CheckedListBox sites = new CheckedListBox();
            TextBox hits = new TextBox();
            TrackBar timeout = new TrackBar { Minimum = 5, Maximum = 60, Value = 45 };
            // A new portal built on the same SiteList folder reads the file back and fills in the
            // decoded password; the ref controls are plain new ones only needed by the
            // constructor.
            using (frmPortal again = new frmPortal(Path.Combine(Settings, "SiteList") + Path.DirectorySeparatorChar, new BrameRia.ZalreVel.ProxyInfo(), ref sites, "*.wss",
                new BrameRia.MivaBex.ResManagement("EN", "SearchDlg"), new Crownwood.DotNetMagic.Controls.TabControl(), ref hits, ref timeout))
                Assert.Equal("demo123", ((TextBox)Get(again, "txtPasswort")).Text);
        }
    }
}
