/*
 * Builds the ticker bar in code: a TickerPanel fills an inner panel, with button panels docked to
 * its right and one context menu shared by the panel and every label added to it. Menu and button
 * clicks either act on the panel directly or raise FeedChanged, SettingsChanged, WordsChanged,
 * ShowHitsClicked and StopSearchClicked for the owner. The constructor reads the checked alert
 * words from CustomTickerDefinition.xml, and the settings dialog rewrites that file. When
 * useAlertSearch is set, each position change of the panel tests the current headline against
 * those words and may open a TopNews pop-up. The skip table keeps the pop-ups the user chose not
 * to see again.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BrameRia.MivaBex;
using Crownwood.DotNetMagic.Controls;
using Data_Search_Technologies.SearchServer;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// The ticker bar: a TickerPanel with the mode, settings, frame and search buttons and a context
	/// menu. TickerMethods builds two of them, the embedded one (only its pnlBackground is used) and
	/// the desktop one, which docks itself at the top or bottom screen edge (an app bar that keeps
	/// on top of other windows).
	/// </summary>
	public class Ticker : System.Windows.Forms.Form
	{
		/// <summary>
		/// The edge DockAt puts the desktop bar on; taskbar keeps the last one chosen.
		/// </summary>
		public enum AppBarEdges { Top, Bottom }

		/// <summary>
		/// Only two are built here: the start search menu raises (true, false) and the settings
		/// dialog raises (false, false).
		/// </summary>
		public class WordsEventArgs : EventArgs
		{
			public readonly bool restart;
			public readonly bool updateTick;
			public WordsEventArgs(bool _restart, bool _updateTick)
			{
				restart = _restart;
				updateTick = _updateTick;
			}
		}

		public delegate void FeedChangedHandler(object sender, EventArgs e);
		public event FeedChangedHandler FeedChanged;
		public delegate void SettingsChangedHandler(object sender, EventArgs e);
		public event SettingsChangedHandler SettingsChanged;
		public delegate void WordsChangedHandler(object sender, WordsEventArgs e);
		public event WordsChangedHandler WordsChanged;
		public delegate void ShowHitsClickedHandler(object sender, EventArgs e);
		public event ShowHitsClickedHandler ShowHitsClicked;
		public delegate void StopSearchClickedHandler(object sender, EventArgs e);
		public event StopSearchClickedHandler StopSearchClicked;

		public Panel pnlBackground;
		public Panel pnlInnerBack;
		public Panel pnlSearch;
		private Panel pnlButtons;
		public TickerPanel tickerPanel1;
		public ButtonWithStyle btnTickerMode;
		private ButtonWithStyle btnSettings;
		public ButtonWithStyle btnFrame;
		private ButtonWithStyle btnSearch;
		public ImageList imageList1;
		public ToolTip toolTip1;
		private ContextMenu mnuTicker;
		private MenuItem mnuRefresh, mnuModus, mnuSettings, mnuStartSearch, mnuStopSearch, mnuShowHits;
		public MenuItem mnuTop, mnuBottom, mnuSizePosition;

		/// <summary>
		/// The settings dialog docks the bar at this edge again when its taskbar box is checked.
		/// </summary>
		public AppBarEdges taskbar = AppBarEdges.Bottom;
		/// <summary>
		/// True while the bar is docked by DockAt. AppbarRemove clears it, and the settings dialog
		/// is told its value.
		/// </summary>
		private bool appbar;
		/// <summary>
		/// Alert options. useAlertSearch gates the pop-ups, the search panel and the three search
		/// menu items. The settings dialog sets the other four only while useAlertSearch is true.
		/// </summary>
		public bool useAlertSearch, autoSearch, eachAlert, searchAll, deepScan;
		/// <summary>Headlines (text + tooltip) whose alert pop-up the user chose to skip.</summary>
		public Hashtable skip = new Hashtable();
		/// <summary>The checked alert words of CustomTickerDefinition.xml.</summary>
		public ArrayList alertWords = new ArrayList();
		private ResManagement myRM;
		private string browser;

		/// <summary>
		/// Write-only property. mnuShowHits starts disabled, so the owner turns it on through this.
		/// </summary>
		public bool mnuShowHitsenabled
		{
			set { mnuShowHits.Enabled = value; }
		}

		public Ticker(int feed_width, int max_height, Font text_font, int speed, Cursor mouse_cursor, bool three_d_look, ResManagement _myRM, string language, string _browser, ProxyInfo proxyInfo)
		{
			myRM = _myRM;
			browser = _browser;
			// Holds the two list images and the button images of this form's resources.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Ticker));
			imageList1 = new ImageList();
			imageList1.Images.Add((Image)resources.GetObject("imageList1.Images0"));
			imageList1.Images.Add((Image)resources.GetObject("imageList1.Images1"));
			toolTip1 = new ToolTip();

			tickerPanel1 = new TickerPanel(proxyInfo);
			tickerPanel1.Dock = DockStyle.Fill;
			tickerPanel1.TickerFont = text_font;
			tickerPanel1.Speed = speed;
			tickerPanel1.LinkCursor = mouse_cursor;
			tickerPanel1.myRM = myRM;
			tickerPanel1.browser = browser;
			tickerPanel1._language = language;
			// Drives the alert pop-ups; see tickerPanel1_TPositionChanged.
			tickerPanel1.TPositionChanged += new TickerPanel.TPositionChangedHandler(tickerPanel1_TPositionChanged);
			// TickerPanel raises MouseOverLink without checking for a handler.
			tickerPanel1.MouseOverLink += delegate { };

			// This button gets neither an image nor a click handler here, only its tooltip and
			// Tag.
			btnTickerMode = NewButton(null, "TickerPanel.btnTickerMode", null);
			btnTickerMode.Tag = "ZalreVel Mode";
			btnSettings = NewButton((Image)resources.GetObject("btnSettings.Image"), "TickerPanel.mnuSettings", new EventHandler(btnSettings_Click));
			btnFrame = NewButton((Image)resources.GetObject("btnFrame.Image"), "TickerPanel.mnuSizePosition", new EventHandler(mnuSizePosition_Click));
			btnSearch = NewButton((Image)resources.GetObject("btnSearch.Image"), "TickerPanel.mnuStartSearch", new EventHandler(mnuStartSearch_Click));

			pnlButtons = new Panel();
			pnlButtons.Dock = DockStyle.Right;
			pnlButtons.Width = feed_width;
			// With DockStyle.Right, the control added last is docked first. btnTickerMode
			// therefore sits at the far right, then btnSettings, then btnFrame. Likewise in
			// pnlInnerBack, pnlButtons takes the right edge, pnlSearch lies left of it and
			// tickerPanel1 fills the rest.
			pnlButtons.Controls.AddRange(new Control[] { btnFrame, btnSettings, btnTickerMode });
			pnlSearch = new Panel();
			pnlSearch.Dock = DockStyle.Right;
			// The search panel is max_height wide, so its area is as wide as the bar is high.
			pnlSearch.Width = max_height;
			pnlSearch.Controls.Add(btnSearch);

			// A 3D look leaves a one pixel frame of the darker background around the inner panel.
			int border = three_d_look ? 1 : 0;
			pnlBackground = new Panel();
			pnlBackground.Dock = DockStyle.Fill;
			pnlBackground.BackColor = SystemColors.ControlDark;
			pnlInnerBack = new Panel();
			pnlInnerBack.BackColor = SystemColors.Control;
			// With a 3D look and max_height 20, the inner panel sits at (1, 1) and is 598 by 20,
			// inside a 600 by 22 background. That leaves one pixel of ControlDark on each side.
			// The anchors keep that gap when the background is resized.
			pnlInnerBack.Bounds = new Rectangle(border, border, 600 - 2 * border, max_height);
			pnlInnerBack.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pnlInnerBack.Controls.AddRange(new Control[] { tickerPanel1, pnlSearch, pnlButtons });
			pnlBackground.Size = new Size(600, max_height + 2 * border);
			pnlBackground.Controls.Add(pnlInnerBack);

			mnuRefresh = new MenuItem(myRM.GetString("TickerPanel.mnuRefresh"), new EventHandler(mnuRefresh_Click));
			mnuModus = new MenuItem(myRM.GetString("TickerPanel.mnuModus"), new EventHandler(btnModus_Click));
			mnuSettings = new MenuItem(myRM.GetString("TickerPanel.mnuSettings"), new EventHandler(btnSettings_Click));
			mnuTop = new MenuItem(myRM.GetString("TickerPanel.mnuTop"), new EventHandler(mnuTop_Click));
			mnuBottom = new MenuItem(myRM.GetString("TickerPanel.mnuBottom"), new EventHandler(mnuBottom_Click));
			mnuSizePosition = new MenuItem(myRM.GetString("TickerPanel.mnuSizePosition"), new EventHandler(mnuSizePosition_Click));
			// It starts disabled; this class never enables it, but the field is public.
			mnuSizePosition.Enabled = false;
			mnuStartSearch = new MenuItem(myRM.GetString("TickerPanel.mnuStartSearch"), new EventHandler(mnuStartSearch_Click));
			mnuStopSearch = new MenuItem(myRM.GetString("TickerPanel.mnuStopSearch"), new EventHandler(mnuStopSearch_Click));
			mnuShowHits = new MenuItem(myRM.GetString("TickerPanel.mnuShowHits"), new EventHandler(mnuShowHits_Click));
			mnuShowHits.Enabled = false;
			mnuTicker = new ContextMenu(new MenuItem[] { mnuRefresh, mnuModus, mnuSettings, new MenuItem("-"), mnuTop, mnuBottom, mnuSizePosition, new MenuItem("-"), mnuStartSearch, mnuStopSearch, mnuShowHits });
			// The three search items are shown or hidden each time the menu opens, following the
			// current useAlertSearch.
			mnuTicker.Popup += new EventHandler(mnuTicker_Popup);
			tickerPanel1.ContextMenu = mnuTicker;
			// The headline labels are rebuilt on every update; each gets the menu as well.
			tickerPanel1.ControlAdded += new ControlEventHandler(tickerPanel1_ControlAdded);

			// The form is sized to the background panel before the panel is added, so the client
			// area matches it.
			this.ClientSize = pnlBackground.Size;
			this.Controls.Add(pnlBackground);
			this.Text = "Ticker";
			// The search panel's visibility is set again each time the form is shown or hidden.
			this.VisibleChanged += new EventHandler(Ticker_VisibleChanged);

			// The expected layout is the one btnSettings writes: OneWord elements whose first
			// child holds the word and whose last child holds its Checked flag. Any failure (no
			// file, bad XML, a flag that is not a boolean) is swallowed. alertWords then keeps
			// whatever was read before it, which may be nothing.
			try
			{
				G10XmlDocument xmldoc = new G10XmlDocument();
				xmldoc.XmlResolver = null;
				xmldoc.Load(GlbSettings.glb_UserSettings + "CustomTickerDefinition.xml");
				foreach (XmlNode word in xmldoc.GetElementsByTagName("OneWord"))
				{
					if (Convert.ToBoolean(word.LastChild.InnerText))
					{
						alertWords.Add(word.FirstChild.InnerText);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Each button is 20 pixels wide and docked right. The tip is a resource key and is looked
		/// up here.
		/// </summary>
		private ButtonWithStyle NewButton(Image image, string tip, EventHandler click)
		{
			ButtonWithStyle btn = new ButtonWithStyle();
			btn.Dock = DockStyle.Right;
			btn.Width = 20;
			btn.Image = image;
			if (click != null)
			{
				btn.Click += click;
			}
			toolTip1.SetToolTip(btn, myRM.GetString(tip));
			return btn;
		}

		/// <summary>
		/// Each raiser checks for a handler first, so an event nobody listens to is skipped.
		/// </summary>
		protected virtual void OnFeedChanged(EventArgs e) { if (FeedChanged != null) FeedChanged(this, e); }
		protected virtual void OnSettingsChanged(EventArgs e) { if (SettingsChanged != null) SettingsChanged(this, e); }
		protected virtual void OnWordsChanged(WordsEventArgs e) { if (WordsChanged != null) WordsChanged(this, e); }

		/// <summary>
		/// Switches the panel between scrolling and fading; update() lays the labels out anew.
		/// </summary>
		public void btnModus_Click(object sender, EventArgs e)
		{
			// The panel is stopped before its mode flips, and update() then starts the layout for
			// the new mode.
			tickerPanel1.stop();
			tickerPanel1.tickingMode = !tickerPanel1.tickingMode;
			tickerPanel1.update();
		}

		private void mnuRefresh_Click(object sender, EventArgs e)
		{
			// Calls the panel's timer handler at once, with null sender and args.
			tickerPanel1.updateTimer_Tick(null, null);
		}

		/// <summary>
		/// Opens the settings dialog and applies what it leaves for its caller: the chosen sources,
		/// the own sources and alert words (CustomTickerDefinition.xml), the alert options and the
		/// desktop bar's docking. TickerMethods saves the rest on SettingsChanged.
		/// </summary>
		private void btnSettings_Click(object sender, EventArgs e)
		{
			// The desktop ticker keeps pnlBackground on this form, while the embedded one has it
			// moved into another parent. So this tells the two apart.
			bool isExtern = pnlBackground.Parent == this;
			TickerSettings ts = new TickerSettings(this, appbar, isExtern, myRM, useAlertSearch);
			ts.ShowDialog();
			// If the dialog was cancelled, nothing is changed or written.
			if (!ts.update)
			{
				return;
			}
			// Only the active channels reach the panel; each becomes a Feeds of link and name.
			ArrayList liste = new ArrayList();
			foreach (OneTickerChannel otc in ts.TickerChannels)
			{
				if (otc.Aktive)
				{
					liste.Add(new Feeds(otc.Link, true, otc.Name));
				}
			}
			tickerPanel1.FeedList = liste;

			// Rewrites the whole file: every own source first, then every word of the tree,
			// checked or not. The alert words are rebuilt in the same pass, so memory and file
			// agree.
			XmlTextWriter w = new XmlTextWriter(GlbSettings.glb_UserSettings + "CustomTickerDefinition.xml", Encoding.UTF8);
			w.Formatting = Formatting.Indented;
			w.WriteStartDocument();
			w.WriteStartElement("CustomTicker");
			foreach (Feeds f in ts.CustomTickerChannels)
			{
				w.WriteStartElement("OneSource");
				w.WriteElementString("Link", f.link);
				w.WriteElementString("Tag", f.tag);
				w.WriteElementString("Descr", f.descr);
				w.WriteElementString("Active", f.active.ToString());
				w.WriteEndElement();
			}
			alertWords = new ArrayList();
			foreach (Node node in ts.tcWords.Nodes)
			{
				w.WriteStartElement("OneWord");
				w.WriteElementString("Word", node.Text);
				w.WriteElementString("Checked", node.Checked.ToString());
				w.WriteEndElement();
				if (node.Checked)
				{
					alertWords.Add(node.Text);
				}
			}
			w.WriteEndElement();
			w.Close();

			if (useAlertSearch)
			{
				autoSearch = ts.chkRSSSearch.Checked;
				eachAlert = ts.chkEachAlert.Checked;
				// searchAll is the inverse of its checkbox: ticking chkSearchAll makes it false.
				searchAll = !ts.chkSearchAll.Checked;
				deepScan = ts.chkDeepScan.Checked;
			}
			// Docking is only touched for the desktop bar; the embedded one ignores chkTaskbar.
			if (isExtern)
			{
				if (ts.chkTaskbar.Checked)
				{
					DockAt(taskbar);
				}
				else
				{
					AppbarRemove();
				}
			}

			// Changed feeds are fetched anew and FeedChanged is raised. Otherwise the labels are
			// only laid out again with the new settings.
			if (ts.feedschanged)
			{
				tickerPanel1.updateTimer_Tick(null, null);
				OnFeedChanged(EventArgs.Empty);
			}
			else
			{
				tickerPanel1.update();
			}
			// SettingsChanged is raised after every confirmed dialog. WordsChanged follows only
			// when alert search is on, and it does not ask for a restart.
			OnSettingsChanged(EventArgs.Empty);
			if (useAlertSearch)
			{
				OnWordsChanged(new WordsEventArgs(false, false));
			}
		}

		private void mnuTicker_Popup(object sender, EventArgs e)
		{
			mnuStartSearch.Visible = useAlertSearch;
			mnuStopSearch.Visible = useAlertSearch;
			mnuShowHits.Visible = useAlertSearch;
		}

		private void mnuStartSearch_Click(object sender, EventArgs e)
		{
			OnWordsChanged(new WordsEventArgs(true, false));
		}

		private void mnuStopSearch_Click(object sender, EventArgs e)
		{
			if (StopSearchClicked != null) StopSearchClicked(this, e);
		}

		private void mnuShowHits_Click(object sender, EventArgs e)
		{
			if (ShowHitsClicked != null) ShowHitsClicked(this, e);
		}

		private void mnuTop_Click(object sender, EventArgs e)
		{
			DockAt(AppBarEdges.Top);
		}

		private void mnuBottom_Click(object sender, EventArgs e)
		{
			DockAt(AppBarEdges.Bottom);
		}

		/// <summary>
		/// Docks the desktop bar at the top or bottom edge of the working area, borderless and on
		/// top of other windows.
		/// </summary>
		private void DockAt(AppBarEdges edge)
		{
			// Only the vertical place is set. With a working area bottom of 1040 and a height of
			// 22, Bottom gives Top = 1018; Left and Width stay as they are.
			taskbar = edge;
			appbar = true;
			FormBorderStyle = FormBorderStyle.None;
			TopMost = true;
			Rectangle wa = Screen.PrimaryScreen.WorkingArea;
			Top = edge == AppBarEdges.Top ? wa.Top : wa.Bottom - Height;
		}

		/// <summary>
		/// The border and position are left as they are; only the docked state and TopMost are
		/// dropped.
		/// </summary>
		public void AppbarRemove()
		{
			appbar = false;
			TopMost = false;
		}

		/// <summary>
		/// Frees the desktop bar from its edge and gives it a frame to move and size it; a second
		/// click takes the frame away again.
		/// </summary>
		private void mnuSizePosition_Click(object sender, EventArgs e)
		{
			AppbarRemove();
			// The form starts with the Form default border, Sizable, so the first click sets None.
			// After that, clicks switch between None and SizableToolWindow. Each click also takes
			// the bar off its edge.
			FormBorderStyle = FormBorderStyle == FormBorderStyle.None ? FormBorderStyle.SizableToolWindow : FormBorderStyle.None;
		}

		private void Ticker_VisibleChanged(object sender, EventArgs e)
		{
			pnlSearch.Visible = useAlertSearch;
		}

		private void tickerPanel1_ControlAdded(object sender, ControlEventArgs e)
		{
			// Labels that TickerPanel adds later get the same menu, so a right-click works
			// anywhere on the ticker.
			e.Control.ContextMenu = mnuTicker;
		}

		/// <summary>
		/// A headline with an alert word that runs into the visible ticker is shown in a pop-up,
		/// unless the user ticked "skip" on an earlier pop-up for it.
		/// </summary>
		private void tickerPanel1_TPositionChanged(object sender, EventArgs e)
		{
			// Only even positions are checked, and position p maps to myList[p / 2]. For example,
			// position 6 checks entry 3, while position 7 returns at once. Nothing happens when
			// alert search is off or the panel is hidden.
			if (!useAlertSearch || !tickerPanel1.Visible || tickerPanel1.PosAnzeige % 2 != 0)
			{
				return;
			}
			TickerPanel.Eintrag eintrag = (TickerPanel.Eintrag)tickerPanel1.myList[tickerPanel1.PosAnzeige / 2];
			// skip is keyed on text plus tooltip. topNews_Closed stores the pop-up's title plus
			// descr, and the pop-up is built from these two.
			string key = eintrag.text + eintrag.tooltip;
			if (skip.ContainsKey(key))
			{
				return;
			}
			foreach (string word in alertWords)
			{
				// This is a substring match that ignores case by the current culture, so "rate"
				// matches "Interest Rates". With deepScan the tooltip is searched too. The first
				// matching word opens one pop-up and ends the loop. A headline that is not skipped
				// is tested again each time it comes back.
				if ((deepScan ? key : eintrag.text).IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0)
				{
					TopNews topNews = new TopNews(eintrag.text, eintrag.tooltip, eintrag.link, true);
					topNews.lbTop.Text = myRM.GetString("TickerPanel.AlertTitle2");
					topNews.lbClose.Text = myRM.GetString("TickerPanel.AlertClose");
					topNews.TitleClicked += new TopNews.TitleClickedHandler(topNews_TitleClicked);
					topNews.Closed += new EventHandler(topNews_Closed);
					break;
				}
			}
		}

		private void topNews_TitleClicked(object sender, EventArgs e)
		{
			openInBrowser(((TopNews)sender).link);
		}

		private void topNews_Closed(object sender, EventArgs e)
		{
			TopNews topNews = (TopNews)sender;
			if (topNews.chkSkip.Checked)
			{
				// Only the key counts. The indexer adds it, or replaces it when the same headline
				// was already skipped, without an error.
				skip[topNews.title + topNews.descr] = null;
			}
		}

		/// <summary>
		/// Shows the hits overview: a page of the headlines with their links and descriptions,
		/// opened with the browser. The title comes HTML-encoded.
		/// </summary>
		public void showAll(ArrayList liste, string title)
		{
			// The entries' link, text and tooltip are escaped with SecurityElement.Escape. The
			// page is written as UTF-8 to the same TickerHits.html in the temp folder, so each
			// call replaces the last one.
			StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h3>" + title + "</h3>\n");
			foreach (TickerPanel.Eintrag eintrag in liste)
			{
				html.Append("<p><a href=\"" + SecurityElement.Escape(eintrag.link) + "\">" + SecurityElement.Escape(eintrag.text) + "</a><br>" + SecurityElement.Escape(eintrag.tooltip) + "</p>\n");
			}
			html.Append("</body></html>");
			string file = Path.Combine(Path.GetTempPath(), "TickerHits.html");
			File.WriteAllText(file, html.ToString(), Encoding.UTF8);
			openInBrowser(file);
		}

		private void openInBrowser(string link)
		{
			try
			{
				// The link is passed in quotes as one argument. If the configured browser fails,
				// iexplore.exe is tried, and a second failure is swallowed.
				Process.Start(browser, "\"" + link + "\"");
			}
			catch
			{
				try { Process.Start("iexplore.exe", "\"" + link + "\""); } catch { }
			}
		}
	}
}
