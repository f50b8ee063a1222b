using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BrameRia.GalbeRia;
using BrameRia.MivaBex;
using BrameRia.TaskList;
using Data_Search_Technologies.SearchServer;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// The host search window: a query box and Search button, the web and site search panels in
	/// tabs, the hits in a list (a double-click opens one with the browser). The news ticker runs in the bottom panel,
	/// the Tools menu holds live update, scheduler and share center.
	/// </summary>
	public class frmSearchDlgXP : Form
	{
		/// <summary>The browser the engines and the hit list open pages with.</summary>
		public string BrowserExe = "iexplore.exe";
		private ResManagement _myRM;
		private string _sLanguage;
		public WebSearch TheWebSearchPanel;
		public TextBox txtQuery = new TextBox();
		public Button btnSearch = new Button();
		public TabControl tabSearch = new TabControl();
		public TabPage tpWebSearch = new TabPage();
		public SiteSearch TheSiteSearchPanel;
		public TabPage tpSiteSearch = new TabPage();
		public ListView lvResults = new ListView();
		public Label lblStatus = new Label();
		public Panel panTicker = new Panel();
		public MenuStrip menuMain = new MenuStrip();
		public ToolStripMenuItem mnuTools = new ToolStripMenuItem();
		public TickerMethods TheTicker;
		public CTaskList TheTaskList;

		public frmSearchDlgXP(string sLanguage, ResManagement RM)
		{
			_sLanguage = sLanguage;
			_myRM = RM;
			Text = RM.GetString("frmSearchDlgXP.Text");
			ClientSize = new System.Drawing.Size(760, 520);

			Panel panQuery = new Panel();
			panQuery.Dock = DockStyle.Top;
			panQuery.Height = 32;
			txtQuery.SetBounds(8, 6, 400, 20);
			btnSearch.SetBounds(416, 4, 90, 24);
			btnSearch.Text = RM.GetString("frmSearchDlgXP.btnSearch");
			btnSearch.Click += new EventHandler(btnSearch_Click);
			panQuery.Controls.AddRange(new Control[] { txtQuery, btnSearch });
			AcceptButton = btnSearch;

			TheWebSearchPanel = new WebSearch(sLanguage, RM, Path.Combine(Application.StartupPath, "WebSearch.xml"), null);
			tpWebSearch.Text = RM.GetString("frmSearchDlgXP.tpWebSearch");
			AddPanel(tpWebSearch, TheWebSearchPanel);
			// The site lists (SiteList\, its MyList\ and RemList\) live in the user settings folder.
			SiteSearch.SettingsFolder = GlbSettings.glb_UserSettings;
			TheSiteSearchPanel = new SiteSearch(RM, Path.Combine(Application.StartupPath, "WebSearch.xml"), null, new BrameRia.ZalreVel.ProxyInfo());
			tpSiteSearch.Text = RM.GetString("frmSearchDlgXP.tpSiteSearch");
			AddPanel(tpSiteSearch, TheSiteSearchPanel);
			tabSearch.Dock = DockStyle.Left;
			tabSearch.Width = 330;

			lvResults.Dock = DockStyle.Fill;
			lvResults.View = View.Details;
			lvResults.FullRowSelect = true;
			lvResults.Columns.Add(RM.GetString("frmSearchDlgXP.colDatabase"), 90);
			lvResults.Columns.Add(RM.GetString("frmSearchDlgXP.colTeaser"), 200);
			lvResults.Columns.Add(RM.GetString("frmSearchDlgXP.colLink"), 130);
			lvResults.DoubleClick += new EventHandler(lvResults_DoubleClick);

			lblStatus.Dock = DockStyle.Bottom;
			lblStatus.Height = 20;
			panTicker.Dock = DockStyle.Bottom;
			panTicker.Height = 22;
			TheTicker = new TickerMethods(panTicker, sLanguage.ToLower(), BrowserExe, new ProxyInfo());
			TheTicker.addTicker();
			FormClosing += delegate { TheTicker.saveSettings(); };
			mnuTools.Text = RM.GetString("frmSearchDlgXP.mnuTools");
			mnuTools.DropDownItems.Add(RM.GetString("frmSearchDlgXP.mnuLiveUpdate"), null, new EventHandler(mnuLiveUpdate_Click));
			mnuTools.DropDownItems.Add(RM.GetString("frmSearchDlgXP.mnuShareCenter"), null, new EventHandler(mnuShareCenter_Click));
			mnuTools.DropDownItems.Add(RM.GetString("frmSearchDlgXP.mnuScheduler"), null, delegate { TheTaskList.ShowDialog(Icon); });
			TheTaskList = new CTaskList(sLanguage.ToLower(), CTaskList.CLASS_USER.APPLICATION, 1, CTaskList.RUN_AS_PART_OF.ELVAVIO, GlbSettings.glb_UserSettings, false);
			TheTaskList.TimerAlarmMsg += new CTaskList.TimerAlarmMsgEventHandler(TheTaskList_TimerAlarmMsg);
			TheTaskList.startTimer();
			menuMain.Items.Add(mnuTools);

			Controls.AddRange(new Control[] { lvResults, tabSearch, lblStatus, panTicker, panQuery, menuMain });
			MainMenuStrip = menuMain;
		}

		/// <summary>Shows a panel (a Form) inside a tab.</summary>
		private void AddPanel(TabPage tp, Form panel)
		{
			panel.TopLevel = false;
			panel.FormBorderStyle = FormBorderStyle.None;
			panel.Dock = DockStyle.Fill;
			tp.Controls.Add(panel);
			tabSearch.TabPages.Add(tp);
			panel.Show();
		}

		/// <summary>
		/// The live update is due when ZalreVel.xml holds no NextLiveUpdate date after today.
		/// </summary>
		public static bool LiveUpdateDue()
		{
			G10XmlDocument doc = new G10XmlDocument();
			doc.Load(Path.Combine(Application.StartupPath, "ZalreVel.xml"));
			XmlNode node = doc.SelectSingleNode("/ApplicationSettings/AutostartSettings/NextLiveUpdate");
			return node == null || node.InnerText.Length == 0 || DateTime.Parse(node.InnerText) <= DateTime.Today;
		}

		/// <summary>
		/// Checks for updates and installs them; returns true when SyriNor was started to install the
		/// files the running program holds, and the program must exit.
		/// </summary>
		public static bool RunLiveUpdate(string sLanguage, ResManagement RM, bool bSayResult)
		{
			LiveUpdate lu = new LiveUpdate(sLanguage, RM, false, "");
			int res = lu.CheckForUpdates();
			if (res == 1)
				res = lu.BigUpdate("");
			else if (bSayResult)
				MessageBox.Show(RM.GetString(res == 0 ? "frmSearchDlgXP.NoUpdates" : "frmSearchDlgXP.UpdateRulesNotLoaded"));
			if (res != 2)
				return false;
			Process.Start(Path.Combine(Application.StartupPath, "SyriNor.exe"));
			return true;
		}

		private void mnuLiveUpdate_Click(object sender, EventArgs e)
		{
			if (RunLiveUpdate(_sLanguage, _myRM, true))
				Close();
		}

		/// <summary>
		/// Opens the share center with the ports of the program's settings. This window opens no search
		/// of a contact's index, so it has nothing to close when a contact's search right ends.
		/// </summary>
		private void mnuShareCenter_Click(object sender, EventArgs e)
		{
			G10XmlDocument doc = new G10XmlDocument();
			doc.Load(Path.Combine(Application.StartupPath, "ZalreVel.xml"));
			new SvizzShare(_sLanguage, doc.GetElementsByTagName("SystemWWWDefaultPort")[0].InnerText, doc.GetElementsByTagName("SystemFTPDefaultPort")[0].InnerText, "", delegate { }).Show();
		}

		/// <summary>
		/// A task of the scheduler is due: the window says which one and whether it starts or stops.
		/// </summary>
		private void TheTaskList_TimerAlarmMsg(object sender, CTaskList.MsgTimerAlarmEventArgs args)
		{
			lblStatus.Text = _myRM.GetString("frmSearchDlgXP.TaskFired") + " " + args.Task.Assignment + " (" + args.Task.TaskType + ")";
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			ArrayList arrStrukturen, WasDrin, TheStrukt, OrgHandlelist;
			SortedList DieHandles;
			// A hits box that holds no number falls back to its default of 20, as the portal's settings do.
			TextBox txtHits = tabSearch.SelectedTab == tpSiteSearch ? TheSiteSearchPanel.txtWebResults : TheWebSearchPanel.txtWebResults;
			int hits;
			if (!int.TryParse(txtHits.Text, out hits))
				txtHits.Text = (hits = 20).ToString();
			Cursor = Cursors.WaitCursor;
			lvResults.Items.Clear();
			if (tabSearch.SelectedTab == tpSiteSearch)
			{
				new TheSiteSearch(TheSiteSearchPanel, out arrStrukturen, out WasDrin, out TheStrukt, out OrgHandlelist, out DieHandles, new PrioList.Priorities())
					.StartTheSiteSearch(txtQuery.Text, "and", hits, BrowserExe, new ArrayList(TheSiteSearchPanel.lbSitelist.CheckedItems), "");
			}
			else
			{
				new TheWebSearch(TheWebSearchPanel, out arrStrukturen, out WasDrin, out TheStrukt, out OrgHandlelist, out DieHandles, new PrioList.Priorities())
					.StartTheWebSearch(txtQuery.Text, "and", hits, BrowserExe);
			}
			foreach (PublicDef.EinHandle1 hit in DieHandles.Values)
			{
				ListViewItem item = new ListViewItem(new string[] { hit.Database, hit.Teaser.Trim().Replace("\n", " - "), hit.FileUNC });
				item.Tag = hit.FileUNC;
				lvResults.Items.Add(item);
			}
			lblStatus.Text = DieHandles.Count > 0 ? DieHandles.Count + " " + _myRM.GetString("frmSearchDlgXP.Hits") : _myRM.GetString("frmSearchDlgXP.NoHits");
			Cursor = Cursors.Default;
		}

		private void lvResults_DoubleClick(object sender, EventArgs e)
		{
			if (lvResults.SelectedItems.Count > 0)
			{
				// As in the engines: a browser that cannot be started leaves the window as it is.
				try
				{
					Process.Start(BrowserExe, (string)lvResults.SelectedItems[0].Tag);
				}
				catch
				{
				}
			}
		}
	}
}
