/*
 * Builds a panel of search-engine checkboxes from an XML rules file, and adds static helpers for
 * markup text. The constructor loads the rules into XmlWebrules first. BuildTabGroup then turns
 * each Tabgroup element into a page on tabControlWeb. It turns each SearchMachine child into a
 * checkbox stored in SearchMachines at [group, machine]. The deselect, text-trimming and
 * GetCheckedDatabaseWWW methods all share that grid: they scan it row by row and skip null cells.
 * The static helpers remove or replace tag spans, build case-insensitive patterns, pull out an
 * href value and convert between entity-escaped and plain text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using BrameRia.MivaBex;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;

namespace BrameRia.ZalreVel
{
	/// <summary>
	/// Zusammenfassung für WebSearch.
	/// </summary>
	public class WebSearch : System.Windows.Forms.Form
	{
		private BrameRia.MivaBex.ResManagement		_myRM;
		private Crownwood.DotNetMagic.Controls.TitleBar			titleBar1;
		/// <summary>
		/// Caller's handler, invoked by OnArrowClick when the title bar button is clicked; it may
		/// be null.
		/// </summary>
		private System.EventHandler								_arrowClick;
		/// <summary>
		/// One page per Tabgroup element; its index matches the first index of SearchMachines, so
		/// at most 10 groups fit.
		/// </summary>
		private Crownwood.DotNetMagic.Controls.TabPage[]		WebTabPage		= new Crownwood.DotNetMagic.Controls.TabPage[10];
		private string											_WebRulesPath;
        public BrameRia.MivaBex.G10XmlDocument		XmlWebrules;
		public System.Windows.Forms.Panel						panMain;
		public Crownwood.DotNetMagic.Controls.TabControl		tabControlMain;
		private Crownwood.DotNetMagic.Controls.TabPage			MetaSearch;
		private Crownwood.DotNetMagic.Controls.TabPage			SiteSearch;
		private System.Windows.Forms.Panel						panMetaMain;
		private System.Windows.Forms.Panel						panTop;
		public Crownwood.DotNetMagic.Controls.TabControl		tabControlWeb;
		private System.Windows.Forms.Label						lblResults;
		private OOGroup.Windows.Forms.ImageButton				btnDeselectAll;
		public System.Windows.Forms.CheckBox					chkWWWToBrowser;
		public System.Windows.Forms.CheckBox					chkShowError;
		public System.Windows.Forms.TextBox						txtWebResults;
		public System.Windows.Forms.Panel						panSiteMain;
		private System.Windows.Forms.ImageList					imageListTabs;
		private System.Windows.Forms.Panel						panel3;
		private System.Windows.Forms.Panel						panBottomRight;
		private System.Windows.Forms.Panel						panBottomBottom;
		private System.Windows.Forms.Panel						panBottomLeft;
		private System.Windows.Forms.Panel						panBottomTop;
		private System.Windows.Forms.Panel						panTopBack;
		private System.Windows.Forms.Panel						panBottomBack;
		private System.ComponentModel.IContainer				components;
		private Crownwood.DotNetMagic.Common.ThemeColorHelper	_myThemeColorHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
		
		/// <summary>
		/// Grid of [tab group, machine] checkboxes, 10 by 10; cells with no matching XML element
		/// stay null, which is why every loop over it checks for null.
		/// </summary>
		public System.Windows.Forms.CheckBox[,]				SearchMachines	= new CheckBox[10, 10];

		#region WebSearch
		public WebSearch(string sLanguage, BrameRia.MivaBex.ResManagement RM, string WebRulesPath, System.EventHandler arrowClick)
		{
			_arrowClick = arrowClick;
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			_WebRulesPath = WebRulesPath;
			// Must run before BuildTabGroup, which reads XmlWebrules; a load error is reported in
			// LoadRules and construction still continues.
			LoadRules(_WebRulesPath);
			BuildTabGroup();

			// The title bar is created here but only handed out through the TitleBar property; its
			// button click goes through OnArrowClick to the caller's handler.
			titleBar1 = new TitleBar();
			titleBar1.ArrowButton = ArrowButton.DownArrow;
			titleBar1.Location = new System.Drawing.Point(0, 0);
			titleBar1.MouseOverColor = System.Drawing.Color.Empty;
			titleBar1.Name = "titleBar";
			titleBar1.Size = new System.Drawing.Size(24, 24);
			titleBar1.TabIndex = 0;
			titleBar1.Text = "titleBar1";
			titleBar1.ButtonClick += new EventHandler(OnArrowClick);
			titleBar1.Text = "Meta Search";

			titleBar1.ArrowButton = ArrowButton.None; 
			titleBar1.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE; 
			titleBar1.Dock = DockStyle.Top;
			titleBar1.Visible = true; 

			// Theme colours replace the designer colours: the back panels get the base colour and
			// the four 1-pixel border panels get the darker shade.
			panBottomBack.BackColor = _myThemeColorHelper.BaseColor();
			panTopBack.BackColor	= _myThemeColorHelper.BaseColor();

			panBottomTop.BackColor		= _myThemeColorHelper.DarkBaseColor2();
			panBottomLeft.BackColor		= _myThemeColorHelper.DarkBaseColor2();
			panBottomRight.BackColor	= _myThemeColorHelper.DarkBaseColor2();
			panBottomBottom.BackColor	= _myThemeColorHelper.DarkBaseColor2();
			tabControlWeb.Refresh();

			this.Refresh();

			_myRM = RM;
			// Button and checkbox captions come from the resource manager by key, so they follow
			// the language that RM was built for.
			this.btnDeselectAll.Text = _myRM.GetString("frmSearchDlgXP.WebSearchDeselectAll");
			this.lblResults.Text = _myRM.GetString("frmSearchDlgXP.WebSearchHits");
			this.chkWWWToBrowser.Text   = _myRM.GetString("frmSearchDlgXP.WebSearchResultToBrowser");
			this.chkShowError.Text      = _myRM.GetString("frmSearchDlgXP.WebSearchShowError");
		}
		#endregion

		public System.Drawing.Size MinimumRequestedSize
		{
			get { return new System.Drawing.Size(23,23); }
		}

		/// <summary>
		/// Forwards the sender and arguments unchanged; the null check lets a caller pass no
		/// handler.
		/// </summary>
		private void OnArrowClick(object sender, EventArgs e)
		{
			if (_arrowClick != null)
				_arrowClick(sender, e);
		}


		#region <<InitializeComponent()>>
		/// <summary>
		/// Designer layout: tabControlMain always hides its tabs and holds MetaSearch and
		/// SiteSearch. MetaSearch stacks tabControlWeb above a 112-pixel bottom area with the
		/// deselect button, two checkboxes and a hit-count box that starts at "20". The button's
		/// Click is wired to ClearSearchEngineCheckboxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebSearch));
			this.panMain = new System.Windows.Forms.Panel();
			this.tabControlMain = new Crownwood.DotNetMagic.Controls.TabControl();
			this.MetaSearch = new Crownwood.DotNetMagic.Controls.TabPage();
			this.panMetaMain = new System.Windows.Forms.Panel();
			this.panTop = new System.Windows.Forms.Panel();
			this.panTopBack = new System.Windows.Forms.Panel();
			this.tabControlWeb = new Crownwood.DotNetMagic.Controls.TabControl();
			this.panBottomBack = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panBottomTop = new System.Windows.Forms.Panel();
			this.panBottomRight = new System.Windows.Forms.Panel();
			this.panBottomBottom = new System.Windows.Forms.Panel();
			this.panBottomLeft = new System.Windows.Forms.Panel();
			this.lblResults = new System.Windows.Forms.Label();
			this.btnDeselectAll = new OOGroup.Windows.Forms.ImageButton();
			this.chkWWWToBrowser = new System.Windows.Forms.CheckBox();
			this.txtWebResults = new System.Windows.Forms.TextBox();
			this.chkShowError = new System.Windows.Forms.CheckBox();
			this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
			this.SiteSearch = new Crownwood.DotNetMagic.Controls.TabPage();
			this.panSiteMain = new System.Windows.Forms.Panel();
			this.panMain.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.MetaSearch.SuspendLayout();
			this.panMetaMain.SuspendLayout();
			this.panTop.SuspendLayout();
			this.panTopBack.SuspendLayout();
			this.panBottomBack.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SiteSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// panMain
			// 
			this.panMain.BackColor = System.Drawing.Color.White;
			this.panMain.Controls.Add(this.tabControlMain);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(312, 385);
			this.panMain.TabIndex = 17;
			// 
			// tabControlMain
			// 
			this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabControlMain.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideAlways;
			this.tabControlMain.Location = new System.Drawing.Point(0, 0);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.OfficeDockSides = false;
			this.tabControlMain.PositionTop = true;
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(312, 385);
			this.tabControlMain.TabIndex = 2;
			this.tabControlMain.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
																							   this.MetaSearch,
																							   this.SiteSearch});
			this.tabControlMain.TextTips = true;
			// 
			// MetaSearch
			// 
			this.MetaSearch.Controls.Add(this.panMetaMain);
			this.MetaSearch.Icon = ((System.Drawing.Icon) (resources.GetObject("MetaSearch.Icon")));
			this.MetaSearch.ImageIndex = 0;
			this.MetaSearch.ImageList = this.imageListTabs;
			this.MetaSearch.InactiveBackColor = System.Drawing.Color.Empty;
			this.MetaSearch.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.MetaSearch.InactiveTextColor = System.Drawing.Color.Empty;
			this.MetaSearch.Location = new System.Drawing.Point(1, 1);
			this.MetaSearch.Name = "MetaSearch";
			this.MetaSearch.SelectBackColor = System.Drawing.Color.Empty;
			this.MetaSearch.SelectTextBackColor = System.Drawing.Color.Empty;
			this.MetaSearch.SelectTextColor = System.Drawing.Color.Empty;
			this.MetaSearch.Size = new System.Drawing.Size(310, 383);
			this.MetaSearch.TabIndex = 3;
			this.MetaSearch.Title = "Meta Search";
			this.MetaSearch.ToolTip = "Page";
			this.MetaSearch.Visible = false;
			// 
			// panMetaMain
			// 
			this.panMetaMain.Controls.Add(this.panTop);
			this.panMetaMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMetaMain.Location = new System.Drawing.Point(0, 0);
			this.panMetaMain.Name = "panMetaMain";
			this.panMetaMain.Size = new System.Drawing.Size(310, 383);
			this.panMetaMain.TabIndex = 0;
			// 
			// panTop
			// 
			this.panTop.Controls.Add(this.panTopBack);
			this.panTop.Controls.Add(this.panBottomBack);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(310, 383);
			this.panTop.TabIndex = 2;
			// 
			// panTopBack
			// 
			this.panTopBack.Controls.Add(this.tabControlWeb);
			this.panTopBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panTopBack.Location = new System.Drawing.Point(0, 0);
			this.panTopBack.Name = "panTopBack";
			this.panTopBack.Size = new System.Drawing.Size(310, 271);
			this.panTopBack.TabIndex = 15;
			// 
			// tabControlWeb
			// 
			this.tabControlWeb.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabControlWeb.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.tabControlWeb.Location = new System.Drawing.Point(4, 4);
			this.tabControlWeb.Name = "tabControlWeb";
			this.tabControlWeb.OfficeDockSides = false;
			this.tabControlWeb.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.VisualStudio;
			this.tabControlWeb.ShowArrows = false;
			this.tabControlWeb.ShowClose = false;
			this.tabControlWeb.Size = new System.Drawing.Size(302, 263);
			this.tabControlWeb.TabIndex = 13;
			this.tabControlWeb.TextTips = true;
			// 
			// panBottomBack
			// 
			this.panBottomBack.Controls.Add(this.panel3);
			this.panBottomBack.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottomBack.Location = new System.Drawing.Point(0, 271);
			this.panBottomBack.Name = "panBottomBack";
			this.panBottomBack.Size = new System.Drawing.Size(310, 112);
			this.panBottomBack.TabIndex = 14;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.panBottomTop);
			this.panel3.Controls.Add(this.panBottomRight);
			this.panel3.Controls.Add(this.panBottomBottom);
			this.panel3.Controls.Add(this.panBottomLeft);
			this.panel3.Controls.Add(this.lblResults);
			this.panel3.Controls.Add(this.btnDeselectAll);
			this.panel3.Controls.Add(this.chkWWWToBrowser);
			this.panel3.Controls.Add(this.txtWebResults);
			this.panel3.Controls.Add(this.chkShowError);
			this.panel3.Location = new System.Drawing.Point(4, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(302, 108);
			this.panel3.TabIndex = 20;
			// 
			// panBottomTop
			// 
			this.panBottomTop.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panBottomTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBottomTop.Location = new System.Drawing.Point(1, 0);
			this.panBottomTop.Name = "panBottomTop";
			this.panBottomTop.Size = new System.Drawing.Size(300, 1);
			this.panBottomTop.TabIndex = 4;
			// 
			// panBottomRight
			// 
			this.panBottomRight.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panBottomRight.Location = new System.Drawing.Point(301, 0);
			this.panBottomRight.Name = "panBottomRight";
			this.panBottomRight.Size = new System.Drawing.Size(1, 107);
			this.panBottomRight.TabIndex = 3;
			// 
			// panBottomBottom
			// 
			this.panBottomBottom.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panBottomBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottomBottom.Location = new System.Drawing.Point(1, 107);
			this.panBottomBottom.Name = "panBottomBottom";
			this.panBottomBottom.Size = new System.Drawing.Size(301, 1);
			this.panBottomBottom.TabIndex = 2;
			// 
			// panBottomLeft
			// 
			this.panBottomLeft.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panBottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panBottomLeft.Location = new System.Drawing.Point(0, 0);
			this.panBottomLeft.Name = "panBottomLeft";
			this.panBottomLeft.Size = new System.Drawing.Size(1, 108);
			this.panBottomLeft.TabIndex = 1;
			// 
			// lblResults
			// 
			this.lblResults.Location = new System.Drawing.Point(56, 84);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(88, 16);
			this.lblResults.TabIndex = 19;
			// 
			// btnDeselectAll
			// 
			this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.btnDeselectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeselectAll.Location = new System.Drawing.Point(8, 8);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(288, 23);
			this.btnDeselectAll.TabIndex = 18;
			this.btnDeselectAll.Click += new System.EventHandler(this.ClearSearchEngineCheckboxes);
			// 
			// chkWWWToBrowser
			// 
			this.chkWWWToBrowser.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWWWToBrowser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkWWWToBrowser.Location = new System.Drawing.Point(8, 36);
			this.chkWWWToBrowser.Name = "chkWWWToBrowser";
			this.chkWWWToBrowser.Size = new System.Drawing.Size(238, 16);
			this.chkWWWToBrowser.TabIndex = 17;
			// 
			// txtWebResults
			// 
			this.txtWebResults.Location = new System.Drawing.Point(8, 80);
			this.txtWebResults.Name = "txtWebResults";
			this.txtWebResults.Size = new System.Drawing.Size(40, 21);
			this.txtWebResults.TabIndex = 15;
			this.txtWebResults.Text = "20";
			this.txtWebResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkShowError
			// 
			this.chkShowError.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkShowError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkShowError.Location = new System.Drawing.Point(8, 60);
			this.chkShowError.Name = "chkShowError";
			this.chkShowError.Size = new System.Drawing.Size(128, 16);
			this.chkShowError.TabIndex = 16;
			this.chkShowError.Visible = false;
			// 
			// imageListTabs
			// 
			this.imageListTabs.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageListTabs.ImageStream")));
			this.imageListTabs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SiteSearch
			// 
			this.SiteSearch.Controls.Add(this.panSiteMain);
			this.SiteSearch.Icon = ((System.Drawing.Icon) (resources.GetObject("SiteSearch.Icon")));
			this.SiteSearch.ImageIndex = 1;
			this.SiteSearch.ImageList = this.imageListTabs;
			this.SiteSearch.InactiveBackColor = System.Drawing.Color.Empty;
			this.SiteSearch.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.SiteSearch.InactiveTextColor = System.Drawing.Color.Empty;
			this.SiteSearch.Location = new System.Drawing.Point(1, 1);
			this.SiteSearch.Name = "SiteSearch";
			this.SiteSearch.SelectBackColor = System.Drawing.Color.Empty;
			this.SiteSearch.Selected = false;
			this.SiteSearch.SelectTextBackColor = System.Drawing.Color.Empty;
			this.SiteSearch.SelectTextColor = System.Drawing.Color.Empty;
			this.SiteSearch.Size = new System.Drawing.Size(310, 383);
			this.SiteSearch.TabIndex = 4;
			this.SiteSearch.Title = "Site Search";
			this.SiteSearch.ToolTip = "Page";
			this.SiteSearch.Visible = false;
			// 
			// panSiteMain
			// 
			this.panSiteMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panSiteMain.Location = new System.Drawing.Point(0, 0);
			this.panSiteMain.Name = "panSiteMain";
			this.panSiteMain.Size = new System.Drawing.Size(310, 383);
			this.panSiteMain.TabIndex = 0;
			// 
			// WebSearch
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 385);
			this.Controls.Add(this.panMain);
			this.Name = "WebSearch";
			this.Text = "todelete6";
			this.panMain.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.MetaSearch.ResumeLayout(false);
			this.panMetaMain.ResumeLayout(false);
			this.panTop.ResumeLayout(false);
			this.panTopBack.ResumeLayout(false);
			this.panBottomBack.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.SiteSearch.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disposing the container also releases the image list, which was created with it.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Unchecks every existing engine checkbox; texts and Tag nodes are left as they are.
		/// </summary>
		private void ClearSearchEngineCheckboxes(object sender, EventArgs e)
		{
			for (int t = 0; t < 10; t++)
			{
				for (int u = 0; u < 10; u++)
				{
					if (SearchMachines[t, u] != null)
					{
						SearchMachines[t, u].Checked = false;
					}
				}
			}
		}

		/// <summary>
		/// Cuts each checkbox text at its last space, e.g. "Engine 12" becomes "Engine". Text with
		/// no space is unchanged. Each call removes one more word: "My Engine 12" becomes "My
		/// Engine", then "My".
		/// </summary>
		public void ClearSearchEngineText(object sender, EventArgs e)
		{
			for (int t = 0; t < 10; t++)
			{
				for (int u = 0; u < 10; u++)
				{
					if (SearchMachines[t, u] != null)
					{
						int lastindex = SearchMachines[t, u].Text.LastIndexOf(' ');
						if (lastindex > -1)
						{
							SearchMachines[t, u].Text = SearchMachines[t, u].Text.Substring(0, lastindex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins the names of checked boxes in grid order, group by group, with char 27 between
		/// them. If "Alpha 5" and "Beta" are checked, the result is "Alpha", the separator, then
		/// "Beta". With nothing checked it returns "".
		/// </summary>
		public string GetCheckedDatabaseWWW()
		{
			// The flag puts the separator only between entries, never before the first one.
			bool bAddTeiler = false;
			string strDatabases = "";
			char Teiler = (char)27;
			for (int t = 0; t < 10; t++)
			{
				for (int u = 0; u < 10; u++)
				{
					if ((SearchMachines[t, u] != null) && (SearchMachines[t, u].Checked == true))
					{
						if (bAddTeiler)
						{
							strDatabases += Teiler;
						}
						// Takes the text up to the first space, whereas ClearSearchEngineText cuts
						// at the last space, so only the first word of a multi-word name is
						// returned.
						int pos = SearchMachines[t, u].Text.IndexOf(" ");
						if (pos > -1)
						{
							strDatabases += SearchMachines[t, u].Text.Substring(0, pos);
						}
						else
						{
							strDatabases += SearchMachines[t, u].Text;
						}
						bAddTeiler = true;
					}
				}
			}

			return strDatabases;
		}

		#region <<properties'n'stuff>>
		public Crownwood.DotNetMagic.Controls.TitleBar TitleBar
		{
			get 
			{
				return titleBar1;
			}
		}
		#endregion


		#region <<Izer>>

		/// <summary>
		/// Removes every span from a start tag to the nearest following end tag, ignoring letter
		/// case. The lazy "*?" keeps spans separate, so "&lt;b&gt;x&lt;/b&gt;y&lt;b&gt;z&lt;/b&gt;"
		/// becomes "y". "(.|\n)" lets a span cross line breaks. The tag text is used as pattern
		/// text, so regex characters in it keep their regex meaning.
		/// </summary>
		public static string KillTheTag(string content, string StartTag, string EndTag)
		{
			string newStart = GetCaseInsensitiveSearch(StartTag);
			string newEnd   = GetCaseInsensitiveSearch(EndTag);

			string MyNewContent = Regex.Replace(content, newStart + "((.|\n)*?)" + newEnd, "");

			return MyNewContent;
		}

		/// <summary>
		/// Same matching as KillTheTag, but each span becomes TheReplace, where "$" sequences act
		/// as Regex substitutions.
		/// </summary>
		public static string KillAndReplaceTheTag(string content, string StartTag, string EndTag, string TheReplace)
		{
			string newStart = GetCaseInsensitiveSearch(StartTag);
			string newEnd   = GetCaseInsensitiveSearch(EndTag);

			string MyNewContent = Regex.Replace(content, newStart + "((.|\n)*?)" + newEnd, TheReplace);

			return MyNewContent;
		}

		/// <summary>
		/// Each letter that has two cases becomes a two-character class; other characters pass
		/// through. For example, "&lt;Div&gt;" becomes "&lt;[dD][iI][vV]&gt;".
		/// </summary>
		public static string GetCaseInsensitiveSearch(string strSearch)
		{
			string TmpStr = "";
			char TmpChar;
			char LowChar;
			char UpChar;

			for(int i = 0; i < strSearch.Length; i++)
			{
				TmpChar = strSearch[i];
				LowChar = char.ToLower(TmpChar);
				UpChar = char.ToUpper(TmpChar); 
				if (UpChar == LowChar)
				{
					TmpStr += TmpChar;
				}
				else
				{
					TmpStr += "[" + LowChar + UpChar + "]";
				}
			}
			return TmpStr;
		}


		/// <summary>
		/// Lowercases the whole tag, so the returned link is lowercase. For example, &lt;a
		/// HREF="Page.htm" class=x&gt; gives "page.htm": the text after href= loses its leading
		/// quote, is cut at the space before "class", and the trailing quote is then trimmed. A tag
		/// without "href=" returns "".
		/// </summary>
		public static string GetTheRef(string ATag)
		{
			ATag = ATag.ToLower();
			int pos = ATag.IndexOf("href=");
			if (pos > -1)
			{
				ATag = ATag.Substring(pos + 5);
			}
			else
			{
				return "";
			}
			if (ATag.Substring(0, 1)	== "\"")
			{
				ATag = ATag.Substring(1);
			}
			ATag = ATag.TrimStart(' ');
			int posend = ATag.IndexOf(" ");
			int posEnd2 = ATag.IndexOf(">");

			// Uses whichever comes first, a space or '>'. When no space exists, posend is -1 and
			// the second check falls back to the '>' position.
			if (posEnd2 < posend)
				posend = posEnd2;

			if (posend == -1)
				posend = posEnd2;

			string myRef = ATag.Substring(0, posend);
			if (myRef.LastIndexOf("\"") == (myRef.Length-1))
			{
				myRef = myRef.Substring(0, myRef.Length -1);
			}
			myRef = myRef.TrimEnd(' ');
			return myRef;
		}

		public static string XML_Decoding(string OrgData)
		{
			// Decodes numeric references first, then a fixed list of named entities.
			string _NewData = OrgData;
			int Pos = 0;

			string Suchstr= "";

			while (true)
			{
				// Numeric references are decoded only as "&#" plus two or three digits and ';'.
				// "&#65;" becomes "A".
				Pos = _NewData.IndexOf("&#", Pos);

				if (Pos >= 0)
				{
					// Checks six characters, then five. "&#228;" yields "228" and "&#65;x" yields
					// "65". "&#8364;" ends in neither form, so it is skipped and left as it is.
					Suchstr = _NewData.Substring(Pos, Math.Min(6, _NewData.Length - Pos));
					if (!Suchstr.EndsWith(";"))  //evtl.  &#59999;
					{
						Suchstr = Suchstr.Substring(0, Math.Min(5, Suchstr.Length));
					}
					if (Suchstr.Length < 5 || !Suchstr.EndsWith(";"))  // weder noch
					{
						Pos++;
					}
					else  // tatsächlich irgend ein Nummernzeichen
					{
						if (Suchstr.Length == 6)
						{
							Suchstr = Suchstr.Substring(2, 3);
						} 
						else  // &#59;
						{
							Suchstr = Suchstr.Substring(2, 2);
						}

						try
						{
							// Replace changes every copy of the same reference at once, and Pos
							// goes back to 0 to rescan the shorter string. Digits that fail to
							// convert are skipped by moving one character on.
							_NewData = _NewData.Replace("&#" + Suchstr + ";", ((char)System.Convert.ToInt32(Suchstr)).ToString());
							Pos = 0;
						}
						catch
						{
							Pos++;
						}
					}
				}
				else
				{
					break;
				}
			}

			_NewData = _NewData.Replace("&nbsp;"	, " ");
			_NewData = _NewData.Replace("&amp;"		, "&");
			_NewData = _NewData.Replace("&apos;"	, "'");
			_NewData = _NewData.Replace("&quot;"	, "\"");
			_NewData = _NewData.Replace("&auml;"	, "ä");
			_NewData = _NewData.Replace("&uuml;"	, "ü");
			_NewData = _NewData.Replace("&ouml;"	, "ö");
			_NewData = _NewData.Replace("&Auml;"	, "Ä");
			_NewData = _NewData.Replace("&Uuml;"	, "Ü");
			_NewData = _NewData.Replace("&Ouml;"	, "Ö");
			_NewData = _NewData.Replace("&szlig;"	, "ß");
			_NewData = _NewData.Replace("&euro;"	, "€");
			_NewData = _NewData.Replace("&copy;"	, "©");
			// These two entities are removed rather than turned into characters.
			_NewData = _NewData.Replace("&raquo;"	, "");
			_NewData = _NewData.Replace("&middot;"	, "");
			_NewData = _NewData.Replace("&lt;"		, "<");
			_NewData = _NewData.Replace("&gt;"		, ">");

			return _NewData;
		}

		/// <summary>
		/// Returns "" for null. It escapes the five markup characters, then removes the listed
		/// control characters and "\0". For example, "a&lt;b" becomes "a&amp;lt;b".
		/// </summary>
		public static string XML_Encoding(string OrgData)
		{
			if (OrgData == null)
			{
				return "";
			}

			string _NewData = OrgData;
			string x;

			char UmbruchZeichenChar		= (char)11;
			char NormZeilenUmbruchChar	= (char)14;
			char ZeilenUmbruchChar		= (char)13;
			char AddInfoTrennChar		= (char)31;
			char LanguageTrennerChar	= (char)21;
			char DatenBeginnChar		= (char)2;
			char IndexTrennerChar		= (char) 1;
			char CSVTrennerChar			= (char)7;
			char HIDTrennerChar			= (char)12;
			char BildBeginnChar			= (char)4;
			char TrennerChar			= (char)12;

			// first replace & to not replace the replacements again!
			_NewData = _NewData.Replace("&", "&amp;");
          
			_NewData = _NewData.Replace("<", "&lt;");
			_NewData = _NewData.Replace(">", "&gt;");
			_NewData = _NewData.Replace("'", "&apos;"); 

			_NewData = _NewData.Replace("\"", "&quot;");

			// Char 11 is turned into a newline instead of being dropped like the other control
			// characters.
			x = UmbruchZeichenChar.ToString();
			_NewData = _NewData.Replace(x, "\n");

			x = "\0";
			_NewData = _NewData.Replace(x, "");

			x = NormZeilenUmbruchChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = ZeilenUmbruchChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = AddInfoTrennChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = LanguageTrennerChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = DatenBeginnChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = IndexTrennerChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = CSVTrennerChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = HIDTrennerChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = BildBeginnChar.ToString();
			_NewData = _NewData.Replace(x, "");

			x = TrennerChar.ToString();
			_NewData = _NewData.Replace(x, "");

			return _NewData;
		}
		#endregion

		/// <summary>
		/// A new document replaces XmlWebrules before loading. On any error it shows a message box
		/// and returns normally, leaving whatever the failed load left in the document.
		/// </summary>
		public void LoadRules(string WebRulesPath)
		{
			try
			{
				XmlWebrules = new G10XmlDocument();
				XmlWebrules.Load(WebRulesPath);

			}
			catch(System.Exception Exp)
			{
				MessageBox.Show("Die Datei mit den Abarbeitungsbedingungen\n" + WebRulesPath + "\nist defekt!\n\n" + Exp.Message, "XML Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Each /WebSearch/Tabgroup becomes a page titled from its Extension element, and each
		/// SearchMachine child becomes a checkbox captioned from its Name element. Checkboxes sit
		/// 30 pixels apart, so k = 2 is placed at y = 68. The 10-by-10 arrays limit both counts.
		/// </summary>
		private void BuildTabGroup()
		{

			XmlElement docelem	= this.XmlWebrules.DocumentElement;
			if (docelem == null)
				return;
			string xmlToSelect = "";

			xmlToSelect = "/WebSearch/Tabgroup";
			XmlNodeList myNodeList = docelem.SelectNodes(xmlToSelect);

			for (int t = 0; t < myNodeList.Count; t++)
			{
				WebTabPage[t] = new Crownwood.DotNetMagic.Controls.TabPage();
				this.WebTabPage[t].BackColor = System.Drawing.SystemColors.Window;
				this.WebTabPage[t].InactiveBackColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].InactiveTextBackColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].InactiveTextColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].Location = new System.Drawing.Point(1, 24);
				this.WebTabPage[t].Name = "tabPage1";
				this.WebTabPage[t].SelectBackColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].SelectTextBackColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].SelectTextColor = System.Drawing.Color.Empty;
				this.WebTabPage[t].Size = new System.Drawing.Size(139, 207);
				this.WebTabPage[t].TabIndex = 3;
				this.WebTabPage[t].Title = myNodeList[t].SelectSingleNode("Extension").InnerText;
				this.WebTabPage[t].ToolTip = "Page";
				try
				{
					// If TBVisible or TBActive is missing or not "true"/"false", the empty catch
					// keeps the page defaults. If Visible parses but Active fails, Visible stays
					// set.
					this.WebTabPage[t].Visible = Convert.ToBoolean(myNodeList[t].SelectSingleNode("TBVisible").InnerText);
					this.WebTabPage[t].Enabled = Convert.ToBoolean(myNodeList[t].SelectSingleNode("TBActive").InnerText);
				}
				catch{}
				this.tabControlWeb.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {this.WebTabPage[t]});

				xmlToSelect = "SearchMachine";
				XmlNodeList myNodeList2 = myNodeList[t].SelectNodes(xmlToSelect);

				for (int k = 0; k < myNodeList2.Count; k++)
				{
					this.SearchMachines[t, k] = new CheckBox();
					this.SearchMachines[t, k].FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.SearchMachines[t, k].ImeMode = System.Windows.Forms.ImeMode.NoControl;
					this.SearchMachines[t, k].Location = new System.Drawing.Point(8, 8 + k * 30);
					// Names look like "1und2". Tag keeps the whole SearchMachine node, so other
					// code can read its settings through the checkbox.
					this.SearchMachines[t, k].Name = t.ToString() + "und" + k.ToString();
					this.SearchMachines[t, k].Size = new System.Drawing.Size(120, 16);
					this.SearchMachines[t, k].TabIndex = 13;
					this.SearchMachines[t, k].Tag = myNodeList2[k];
					this.SearchMachines[t, k].Text = myNodeList2[k].SelectSingleNode("Name").InnerText;
					this.WebTabPage[t].Controls.Add(this.SearchMachines[t, k]);

				}
			}



		}

		private void tabControlWeb_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
		}
	}
}
