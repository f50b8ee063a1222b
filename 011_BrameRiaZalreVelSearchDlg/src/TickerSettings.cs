/*
 * Settings dialog for a scrolling news ticker. The constructor loads a feed definition XML, merges
 * the user's own sources and alert words from a per-user XML file, and builds one tab with a grid
 * of feed check boxes for each tab group. The Load handler then fills every control from the
 * ticker panel's current state, matching feed links to tick the right boxes. On OK, the check box
 * states go into TickerChannels, the custom feeds are synced, feedschanged is worked out by
 * comparing links with the panel's feed list, and the colors, font, speed, direction, interval and
 * sorting are written onto the ticker panel. The update flag, feedschanged, both channel lists,
 * the alert word tree and several check boxes are public, so their values stay readable after the
 * form closes.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Xml;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;

using Data_Search_Technologies.SearchServer;


using BrameRia.MivaBex;

namespace BrameRia.ZalreVel.SearchDlg
{
	public class TickerSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resource lookup for every localized caption. It is assigned in the constructor before
		/// the title, the custom-tab name and LocalizeForm need GetString.
		/// </summary>
		private BrameRia.MivaBex.ResManagement _myRM;
		/// <summary>
		/// The Load handler and Cancel set it false, and only OK sets it true, so after the form
		/// closes it tells whether the ticker panel was updated.
		/// </summary>
		public bool update;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Ticker whose tickerPanel1 supplies the initial values in the Load handler and receives
		/// the new ones in the OK handler.
		/// </summary>
		Ticker ticker;
		private System.Windows.Forms.Button btnFontColor;
		private System.Windows.Forms.Label lbFontColorSample;
		private System.Windows.Forms.Label lbFontColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Label lbBackColor;
		private System.Windows.Forms.Label lbBackColorSample;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.GroupBox grpboxDesign;
		private System.Windows.Forms.Label lbFont;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Label lbFontSample;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.GroupBox grpboxMisc;
		private System.Windows.Forms.Label lbSpeed;
		private System.Windows.Forms.NumericUpDown txtSpeed;
		public System.Windows.Forms.CheckBox chkAlwaysTop;
		public System.Windows.Forms.CheckBox chkTaskbar;
		/// <summary>
		/// Copied in the constructor. The Load handler shows taskbar in chkTaskbar; when isExtern
		/// is false, it disables the taskbar and always-on-top boxes and switches the title.
		/// </summary>
		bool taskbar;
		bool isExtern;

		/// <summary>
		/// Computed in the OK handler. It is true when the active feed links, the chkFeedEVVAREL
		/// state, the active count or the sorting mode differ from the panel's current state.
		/// </summary>
		public bool feedschanged;

		private System.Windows.Forms.Button btnDirection;

		private System.Windows.Forms.Label lbDirection;

		private System.Windows.Forms.Panel panel1;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageGes;
		private System.Windows.Forms.Label lblResults;
		public System.Windows.Forms.TextBox txtWebResults;
		public System.Windows.Forms.CheckBox chkWWWToBrowser;
		public System.Windows.Forms.CheckBox chkShowError;
		private Crownwood.DotNetMagic.Controls.TabControl tabControlWeb;
		/// <summary>
		/// Tab page and its scrolling panel for each tab group, indexed by the group's position in
		/// the definition. The arrays are sized for at most 10 groups.
		/// </summary>
		Crownwood.DotNetMagic.Controls.TabPage[] WebTabPage = new Crownwood.DotNetMagic.Controls.TabPage[10];
		private System.Windows.Forms.Panel[] tabPanels = new System.Windows.Forms.Panel[10];
		/// <summary>
		/// Check box grid indexed [tab group, ticker within group], so at most 10 groups of 150
		/// tickers fit. Slots not filled by BuildTabGroup stay null and are skipped in the OK
		/// handler.
		/// </summary>
		public System.Windows.Forms.CheckBox[,] chkTickerChannels = new System.Windows.Forms.CheckBox[10, 150]; 
		private string _WebRulesPath;
		/// <summary>
		/// Merged feed definition: the file from the startup folder, plus the user's own sources as
		/// the first Tabgroup. BuildTabGroup reads its /Ticker/Tabgroup elements.
		/// </summary>
		public G10XmlDocument XmlWebrules;
		private System.Windows.Forms.CheckBox chkFeedEVVAREL;

		/// <summary>
		/// One OneTickerChannel per generated check box, in creation order. Each box's Tag holds
		/// its index in this list, and each entry's x,y hold the box's grid position, so either one
		/// can find the other.
		/// </summary>
		public ArrayList TickerChannels = new ArrayList();

		/// <summary>
		/// Feeds objects for the user's own sources, read from the per-user file and replaced after
		/// the AddSource dialog. Their active flags are synced from TickerChannels in the OK
		/// handler.
		/// </summary>
		public ArrayList CustomTickerChannels = new ArrayList();

		private System.Windows.Forms.NumericUpDown txtUpdateTimer;
		private System.Windows.Forms.Label lbUpdateTimer;
		private System.Windows.Forms.GroupBox grpBoxFeeds;

		private System.Windows.Forms.Button btnUncheckAll;
		private System.Windows.Forms.Button btnAddSource;
		private System.Windows.Forms.Label lbSorting;
		private System.Windows.Forms.Button btnSorting;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl2;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageSettings;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageAlert;
		private System.Windows.Forms.TextBox txtAlertWord;
		private System.Windows.Forms.Button btnAddAlertWord;
		private System.Windows.Forms.Panel pnlAlertWords;
		private System.Windows.Forms.Label lbAlertWort;
		private System.Windows.Forms.Label lbAlertWordList;
		private System.Windows.Forms.Button btnDeleteAlertWord;
		private System.Windows.Forms.Label lbAlertWordDescr;
		public System.Windows.Forms.CheckBox chkRSSSearch;
		private System.Windows.Forms.Label lbRSSSearch;
		public System.Windows.Forms.CheckBox chkEachAlert;
		public System.Windows.Forms.CheckBox chkSearchAll;
		private System.Windows.Forms.GroupBox grpBoxWords;
		private System.Windows.Forms.GroupBox grpBoxRSSSearch;
		public System.Windows.Forms.CheckBox chkDeepScan;
		private System.Windows.Forms.Label lbAlertWordLogic;
		/// <summary>
		/// Copied in the constructor; when false, the Load handler removes the alert word tab page.
		/// </summary>
		private bool useAlertSearch = true;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Alert word list, built in the constructor because InitializeComponent does not create
		/// it. Each node's text is a word, and its check box marks the word as active.
		/// </summary>
		public Crownwood.DotNetMagic.Controls.TreeControl tcWords;

		/// <summary>
		/// Loads the definition with XmlResolver set to null, so DTDs or external entities named in
		/// the file are not fetched. A missing or malformed file is reported in a message box and
		/// not rethrown, so the constructor carries on with the document created here.
		/// </summary>
		public void LoadRules(string WebRulesPath)
		{
			try
			{
				XmlWebrules = new G10XmlDocument();
				XmlWebrules.XmlResolver = null;

				XmlWebrules.Load(WebRulesPath);
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Die Datei mit den Abarbeitungsbedingungen\n" + WebRulesPath + "\nist defekt!\n\n" + ex.Message
					,"XML Error",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
	
		}

		/// <summary>
		/// Rebuilds TickerChannels and the check box grid from XmlWebrules. Each Tabgroup becomes a
		/// tab page with a white, auto-scrolling panel, and each SingleTicker in it becomes a check
		/// box labelled with Descr when that is non-empty and with Channel otherwise. Boxes start
		/// unchecked, so every new OneTickerChannel starts inactive until the Load handler ticks
		/// it. This method only adds tab pages, so callers rebuilding must clear tabControlWeb
		/// first.
		/// </summary>
		private void BuildTabGroup()
		{
			XmlElement root = XmlWebrules.DocumentElement;

			// Both are cleared so a rebuild leaves no stale entries. With the grid nulled, the OK
			// handler's null check only visits boxes made in this pass.
			TickerChannels.Clear();
			Array.Clear(chkTickerChannels, 0, chkTickerChannels.Length);

			//zuerst die TabGroups

			string xPath = "";
			{
				xPath = "/Ticker/Tabgroup";
			}
			XmlNodeList Tabgroups = root.SelectNodes(xPath);
			
			// With a single group there is nothing to switch between, so the tab strip is hidden.
			if(Tabgroups.Count == 1 )
			{
				tabControlWeb.HideTabsMode = HideTabsModes.HideAlways;
			}
			else
			{
				tabControlWeb.HideTabsMode = HideTabsModes.ShowAlways;
			}

			tabControlWeb.Enabled = true;
			
			//for every tabgroup create a TabPage and a Panel
			for (int i = 0; i < Tabgroups.Count; i++)
			{
				WebTabPage[i] = new Crownwood.DotNetMagic.Controls.TabPage();
				WebTabPage[i].BackColor = System.Drawing.SystemColors.Window;
				WebTabPage[i].InactiveBackColor = System.Drawing.Color.Empty;
				WebTabPage[i].InactiveTextBackColor = System.Drawing.Color.Empty;
				WebTabPage[i].InactiveTextColor = System.Drawing.Color.Empty;
				WebTabPage[i].Location = new System.Drawing.Point(1, 24);
				WebTabPage[i].Name = "tabPage1";
				WebTabPage[i].SelectBackColor = System.Drawing.Color.Empty;
				WebTabPage[i].SelectTextBackColor = System.Drawing.Color.Empty;
				WebTabPage[i].SelectTextColor = System.Drawing.Color.Empty;
				WebTabPage[i].Size = new System.Drawing.Size(139, 207);
				WebTabPage[i].TabIndex = 3;
				// Every Tabgroup needs a Tabname child; without it SelectSingleNode returns null
				// and reading InnerText throws.
				WebTabPage[i].Title = ((XmlElement)((XmlNode)Tabgroups[i])).SelectSingleNode("Tabname").InnerText;
				WebTabPage[i].ToolTip = "Page";
				WebTabPage[i].Enabled = true;
				
				try
				{
					WebTabPage[i].Visible = true;
					WebTabPage[i].Enabled = true;
				}
				catch
				{}

				tabControlWeb.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[]{WebTabPage[i]});

				tabPanels[i] = new System.Windows.Forms.Panel();
				tabPanels[i].Name = "panTimeMain";				
				tabPanels[i].Dock = System.Windows.Forms.DockStyle.Fill;
				tabPanels[i].Top = 0;
				tabPanels[i].Left = 0;
				tabPanels[i].BackColor= System.Drawing.Color.White;
				tabPanels[i].AutoScroll=true;
				tabPanels[i].Enabled = true;
				WebTabPage[i].Controls.Add(tabPanels[i]);

				//for every element create a checkbox
				xPath = "SingleTicker";
				{
					XmlNodeList SingleTicker = ((XmlNode)Tabgroups[i]).SelectNodes(xPath);
					for (int j=0; j< SingleTicker.Count; j++)
					{
						chkTickerChannels[i,j] = new System.Windows.Forms.CheckBox();
						chkTickerChannels[i,j].FlatStyle = System.Windows.Forms.FlatStyle.System;
						chkTickerChannels[i,j].ImeMode = System.Windows.Forms.ImeMode.NoControl;
						// Boxes stack 22 pixels apart at y = 4 + j*22, so j = 3 sits at y = 70;
						// long groups rely on the panel's AutoScroll.
						chkTickerChannels[i,j].Location = new System.Drawing.Point(4, 4 + j * 22);
						chkTickerChannels[i,j].Name = i.ToString() + "und" + j.ToString();
						chkTickerChannels[i,j].Size = new System.Drawing.Size(200, 16);
						chkTickerChannels[i,j].TabIndex = 13;
						chkTickerChannels[i,j].Enabled = true;
						chkTickerChannels[i,j].Tag =  SingleTicker[j];
						if (SingleTicker[j].SelectSingleNode("Descr")!= null && SingleTicker[j].SelectSingleNode("Descr").InnerText!= "" )
						{
							chkTickerChannels[i,j].Text = SingleTicker[j].SelectSingleNode("Descr").InnerText;
						}
						else
						{
							chkTickerChannels[i,j].Text = SingleTicker[j].SelectSingleNode("Channel").InnerText;
						}
						// This replaces the XmlNode tag set above. The final Tag is the index this
						// channel is about to get in TickerChannels, so the first box built gets
						// 0.
						chkTickerChannels[i,j].Tag = TickerChannels.Count;
						
						// Channel and Link children are required. The Link text is decoded with
						// XML_Decoding before it is stored, and these stored links are what the
						// Load and OK handlers compare with the panel's feed links.
						OneTickerChannel OTC = new OneTickerChannel(SingleTicker[j].SelectSingleNode("Channel").InnerText);
						OTC.Link = XML_Decoding(SingleTicker[j].SelectSingleNode("Link").InnerText);
						OTC.x = (short)i;
						OTC.y = (short)j;
						OTC.Aktive = chkTickerChannels[i,j].Checked;
						TickerChannels.Add(OTC);

						this.tabPanels[i].Controls.Add(chkTickerChannels[i,j]);
					}
				}

			}
				
		}

		/// <summary>
		/// Replaces a fixed set of HTML entities one after another. &amp;amp; is handled before the
		/// others, so a doubly encoded entity is decoded twice: "a&amp;amp;lt;b" becomes
		/// "a&amp;lt;b" and then "a&lt;b". &amp;raquo; and &amp;middot; are removed rather than
		/// replaced, and any entity not in the list is left as it is.
		/// </summary>
		public string XML_Decoding(string OrgData)
		{
			string readData = OrgData;

			//nbsp entfernen
			readData = readData.Replace("&nbsp;"," ");

			readData = readData.Replace("&amp;","&"); 

			//umlaute korrigieren
			readData = readData.Replace("&apos;","'");
			readData = readData.Replace("&quot;","\"");
			readData = readData.Replace("&auml;","ä");
			readData = readData.Replace("&uuml;","ü");
			readData = readData.Replace("&ouml;","ö");
			readData = readData.Replace("&Auml;","Ä");
			readData = readData.Replace("&Uuml;","Ü");
			readData = readData.Replace("&Ouml;","Ö");
			readData = readData.Replace("&szlig;","ß");
			readData = readData.Replace("&euro;","€");
			readData = readData.Replace("&copy;","©");
			readData = readData.Replace("&raquo;","");
			readData = readData.Replace("&middot;","");
			readData = readData.Replace("&lt;","<");
			readData = readData.Replace("&gt;",">");

			return readData;

		}


		/// <summary>
		/// The order of steps matters. InitializeComponent must create pnlAlertWords before tcWords
		/// is added to it. _myRM must be set before the title and the custom-tab name are looked
		/// up. The custom sources must be merged into XmlWebrules before BuildTabGroup so their tab
		/// is built with the rest.
		/// </summary>
		public TickerSettings(Ticker _ticker, bool _taskbar, bool _isExtern, BrameRia.MivaBex.ResManagement RM, bool useAlertSearch)
		{
			this.useAlertSearch = useAlertSearch;

			isExtern = _isExtern;
			taskbar = _taskbar;
			ticker = _ticker;
			InitializeComponent();

			#region Alarmwords suche
			//-------------------------------------------
			this.tcWords = new Crownwood.DotNetMagic.Controls.TreeControl();
			// 
			// tcWords
			// 
			this.tcWords.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.Checkbox;
			this.tcWords.FocusNode = null;
			this.tcWords.GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.tcWords.HotBackColor = System.Drawing.Color.Empty;
			this.tcWords.HotForeColor = System.Drawing.Color.Empty;
			this.tcWords.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.HideAll;
			this.tcWords.Location = new System.Drawing.Point(0, 0);
			this.tcWords.SelectedNode = null;
			this.tcWords.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			this.tcWords.Size = new System.Drawing.Size(216, 200);
			this.tcWords.Dock = DockStyle.Fill;
			this.tcWords.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.None;
			this.tcWords.VerticalNodeGap = 2;
			this.tcWords.BorderIndent.Top = 10;
			this.tcWords.AutoEdit = false;

			this.pnlAlertWords.Controls.Add(tcWords);
		
			//--------------------------------------------
			#endregion
			// Resourcenmanagement brauchts glaub ich überall
			_myRM = RM;

			this.Text = _myRM.GetString("TickerPanel.SettingsTitleExtern");





			// die liste für das tag-Menü wird aus dem xml gelesen
			LoadRules(System.Windows.Forms.Application.StartupPath + "\\TickerDefinition.xml");
			
			
			#region restore of custom entries

			// Per-user file holding OneSource entries, whose children by position are link,
			// channel, description and active flag, and OneWord entries, whose first child is the
			// word and last child its checked flag.
			string filename = GlbSettings.glb_UserSettings + "CustomTickerDefinition.xml";

			try
			{
				if (global::System.IO.File.Exists(filename))
				{

					// The file is read as text and parsed with LoadXml, with external resolution
					// off. Any failure in this region is swallowed by the empty catch, which keeps
					// whatever was merged before the failure.
					StreamReader sr = File.OpenText(filename);
					string cfgData = sr.ReadToEnd();
					sr.Close();
					
					G10XmlDocument XmlAdd = new G10XmlDocument();
					XmlAdd.XmlResolver = null;

					XmlAdd.LoadXml(cfgData);



					#region Ticker-Liste

					if(XmlAdd.GetElementsByTagName("OneSource").Count > 0)
					{
					
			
						// Custom sources become a new Tabgroup carrying the localized own-sources
						// name. It is inserted before the first child of the Ticker root, so it
						// becomes the first tab.
						XmlNode root1 = XmlWebrules.GetElementsByTagName("Ticker")[0];
						//ticker, name, descr
						XmlNode node_tabGroup = XmlWebrules.CreateNode(XmlNodeType.Element, "Tabgroup", "");
						XmlNode node_tabName = XmlWebrules.CreateNode(XmlNodeType.Element, "Tabname", "");
						node_tabName = node_tabGroup.AppendChild(node_tabName);

						node_tabName.InnerText = _myRM.GetString("TickerPanel.EigeneReiter");
			
						XmlNodeList sources = XmlAdd.GetElementsByTagName("OneSource");
						for (int i = 0; i < sources.Count; i++)
						{
							XmlNode node_single = XmlWebrules.CreateNode(XmlNodeType.Element, "SingleTicker", "");
							XmlNode node_tag = XmlWebrules.CreateNode(XmlNodeType.Element, "Channel", "");
							node_tag = node_single.AppendChild(node_tag);
							node_tag.InnerText = sources[i].ChildNodes[1].InnerText;
							XmlNode node_descr = XmlWebrules.CreateNode(XmlNodeType.Element, "Descr", "");
							node_descr = node_single.AppendChild(node_descr);
							node_descr.InnerText = sources[i].ChildNodes[2].InnerText;
							XmlNode node_link= XmlWebrules.CreateNode(XmlNodeType.Element, "Link", "");
							node_link = node_single.InsertAfter(node_link, node_tag);
							node_link.InnerText = sources[i].ChildNodes[0].InnerText;
			
							// Each entry is inserted right after Tabname, which reverses the
							// order: sources A, B, C end up as Tabname, C, B, A. Inside each
							// SingleTicker the order is Channel, Link, Descr, because Link is
							// inserted after Channel.
							node_single = node_tabGroup.InsertAfter(node_single, node_tabName);
						}

						root1.InsertBefore(node_tabGroup,root1.ChildNodes[0]);
			

						// A second pass builds the Feeds list from the same OneSource children.
						// The fourth child must parse with Convert.ToBoolean ("True" or "False");
						// otherwise the exception ends the rest of the restore.
						for (int i=0;i<sources.Count;i++)
						{
							Feeds feed 
								= new Feeds(sources[i].ChildNodes[0].InnerText,
								Convert.ToBoolean(sources[i].ChildNodes[3].InnerText), 
								sources[i].ChildNodes[1].InnerText);
							feed.descr = sources[i].ChildNodes[2].InnerText;

							
							CustomTickerChannels.Add(feed);
						}

					}

					#endregion

					#region Word-Suche

					XmlNodeList words = XmlAdd.GetElementsByTagName("OneWord");
					for (int i = 0; i < words.Count; i++)
					{
						Node newWordNode = new Node();
						// Alert words are restored as they appear in the file, so duplicates
						// become duplicate nodes.
						newWordNode.Text = words[i].FirstChild.InnerText;
						newWordNode.Checked = Convert.ToBoolean(words[i].LastChild.InnerText);

						tcWords.Nodes.Add(newWordNode);
					}
			
					#endregion
				}

			}

			catch
			{
			}

			#endregion

			BuildTabGroup();
			

			// LocalizeForm overwrites the designer's German captions, so it must follow
			// InitializeComponent and the assignment of _myRM.
			LocalizeForm();
			tabPageGes.Show();
			tabControlWeb.Refresh();
			Refresh();
		}
		
		/// <summary>
		/// Sets captions and tab titles from resource keys; the chkFeedEVVAREL caption is a fixed
		/// string, not a resource.
		/// </summary>
		private void LocalizeForm()
		{
			grpboxDesign.Text = _myRM.GetString("TickerPanel.grpboxDesign");
			lbFontColor.Text = _myRM.GetString("TickerPanel.lbFontColor");
			lbBackColor.Text = _myRM.GetString("TickerPanel.lbBackColor");
			lbFont.Text = _myRM.GetString("TickerPanel.lbFont");
			btnFontColor.Text = _myRM.GetString("TickerPanel.btnFontColor");
			btnBackColor.Text = _myRM.GetString("TickerPanel.btnFontColor");
			btnFont.Text = _myRM.GetString("TickerPanel.btnFontColor");
			grpboxMisc.Text = _myRM.GetString("TickerPanel.grpboxMisc");
			lbSpeed.Text = _myRM.GetString("TickerPanel.lbSpeed");
			lbDirection.Text = _myRM.GetString("TickerPanel.lbDirection");
			btnDirection.Text = _myRM.GetString("TickerPanel.RightToLeft");
			chkAlwaysTop.Text = _myRM.GetString("TickerPanel.chkAlwaysTop");
			chkTaskbar.Text = _myRM.GetString("TickerPanel.chkTaskbar");
			grpBoxFeeds.Text = _myRM.GetString("TickerPanel.grpboxQuellen");
			btnReset.Text = _myRM.GetString("TickerPanel.btnReset");
			btnCancel.Text = _myRM.GetString("TickerPanel.btnCancel");
			btnOK.Text = _myRM.GetString("TickerPanel.btnOK");
			lbUpdateTimer.Text = _myRM.GetString("TickerPanel.UpdateTimer");
			btnUncheckAll.Text = _myRM.GetString("TickerPanel.btnUncheckAll");
			btnAddSource.Text = _myRM.GetString("TickerPanel.btnAddSource");
			lbSorting.Text = _myRM.GetString("TickerPanel.lbSorting");

			tabPageSettings.Title = _myRM.GetString("TickerPanel.tabPageSettings");
			tabPageAlert.Title= _myRM.GetString("TickerPanel.tabPageAlert");
			lbAlertWort.Text = _myRM.GetString("TickerPanel.lbAlertWort");
			lbAlertWordList.Text= _myRM.GetString("TickerPanel.lbAlertWordList");
			lbAlertWordDescr.Text = _myRM.GetString("TickerPanel.lbAlertWordDescr");
			btnAddAlertWord.Text = _myRM.GetString("TickerPanel.btnAddAlertWord");
			btnDeleteAlertWord.Text = _myRM.GetString("TickerPanel.btnDeleteAlertWord");
			chkRSSSearch.Text = _myRM.GetString("TickerPanel.chkRSSSearch");
			lbRSSSearch.Text = _myRM.GetString("TickerPanel.lbRSSSearch");
			chkEachAlert.Text = _myRM.GetString("TickerPanel.chkEachAlert");
			chkSearchAll.Text = _myRM.GetString("TickerPanel.chkSearchAll");
			grpBoxRSSSearch.Text = _myRM.GetString("TickerPanel.grpBoxRSSSearch");
			grpBoxWords.Text = _myRM.GetString("TickerPanel.grpBoxWords");
			lbAlertWordLogic.Text = _myRM.GetString("TickerPanel.lbAlertWordLogic");
			chkFeedEVVAREL.Text = "Elvavio News";
		}

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region WindowsFormDesigner Komponenten

		/// <summary>
		/// Designer layout. The handlers rely on these values: txtUpdateTimer runs from 5 to 600 in
		/// steps of 10 with a default of 60, and txtSpeed runs from 0 to 10 with a default of 5.
		/// btnDirection starts with Tag "rnl" and btnSorting with Tag "random"; these Tags, not the
		/// captions, decide what the OK handler applies.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpboxDesign = new System.Windows.Forms.GroupBox();
			this.lbFontSample = new System.Windows.Forms.Label();
			this.lbFont = new System.Windows.Forms.Label();
			this.btnFont = new System.Windows.Forms.Button();
			this.lbBackColor = new System.Windows.Forms.Label();
			this.lbBackColorSample = new System.Windows.Forms.Label();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.lbFontColor = new System.Windows.Forms.Label();
			this.lbFontColorSample = new System.Windows.Forms.Label();
			this.btnFontColor = new System.Windows.Forms.Button();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.btnReset = new System.Windows.Forms.Button();
			this.grpboxMisc = new System.Windows.Forms.GroupBox();
			this.btnSorting = new System.Windows.Forms.Button();
			this.lbSorting = new System.Windows.Forms.Label();
			this.lbUpdateTimer = new System.Windows.Forms.Label();
			this.txtUpdateTimer = new System.Windows.Forms.NumericUpDown();
			this.lbDirection = new System.Windows.Forms.Label();
			this.btnDirection = new System.Windows.Forms.Button();
			this.chkTaskbar = new System.Windows.Forms.CheckBox();
			this.chkAlwaysTop = new System.Windows.Forms.CheckBox();
			this.txtSpeed = new System.Windows.Forms.NumericUpDown();
			this.lbSpeed = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
			this.tabPageGes = new Crownwood.DotNetMagic.Controls.TabPage();
			this.lblResults = new System.Windows.Forms.Label();
			this.txtWebResults = new System.Windows.Forms.TextBox();
			this.chkWWWToBrowser = new System.Windows.Forms.CheckBox();
			this.chkShowError = new System.Windows.Forms.CheckBox();
			this.tabControlWeb = new Crownwood.DotNetMagic.Controls.TabControl();
			this.chkFeedEVVAREL = new System.Windows.Forms.CheckBox();
			this.grpBoxFeeds = new System.Windows.Forms.GroupBox();
			this.btnAddSource = new System.Windows.Forms.Button();
			this.btnUncheckAll = new System.Windows.Forms.Button();
			this.tabControl2 = new Crownwood.DotNetMagic.Controls.TabControl();
			this.tabPageSettings = new Crownwood.DotNetMagic.Controls.TabPage();
			this.tabPageAlert = new Crownwood.DotNetMagic.Controls.TabPage();
			this.grpBoxRSSSearch = new System.Windows.Forms.GroupBox();
			this.chkDeepScan = new System.Windows.Forms.CheckBox();
			this.chkSearchAll = new System.Windows.Forms.CheckBox();
			this.chkEachAlert = new System.Windows.Forms.CheckBox();
			this.chkRSSSearch = new System.Windows.Forms.CheckBox();
			this.grpBoxWords = new System.Windows.Forms.GroupBox();
			this.lbAlertWordLogic = new System.Windows.Forms.Label();
			this.lbAlertWort = new System.Windows.Forms.Label();
			this.txtAlertWord = new System.Windows.Forms.TextBox();
			this.btnAddAlertWord = new System.Windows.Forms.Button();
			this.lbAlertWordList = new System.Windows.Forms.Label();
			this.btnDeleteAlertWord = new System.Windows.Forms.Button();
			this.pnlAlertWords = new System.Windows.Forms.Panel();
			this.lbAlertWordDescr = new System.Windows.Forms.Label();
			this.lbRSSSearch = new System.Windows.Forms.Label();
			this.grpboxDesign.SuspendLayout();
			this.grpboxMisc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUpdateTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeed)).BeginInit();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageGes.SuspendLayout();
			this.grpBoxFeeds.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPageSettings.SuspendLayout();
			this.tabPageAlert.SuspendLayout();
			this.grpBoxRSSSearch.SuspendLayout();
			this.grpBoxWords.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(288, 504);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Übernehmen";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(176, 504);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpboxDesign
			// 
			this.grpboxDesign.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.lbFontSample,
																					   this.lbFont,
																					   this.btnFont,
																					   this.lbBackColor,
																					   this.lbBackColorSample,
																					   this.btnBackColor,
																					   this.lbFontColor,
																					   this.lbFontColorSample,
																					   this.btnFontColor});
			this.grpboxDesign.Location = new System.Drawing.Point(8, 232);
			this.grpboxDesign.Name = "grpboxDesign";
			this.grpboxDesign.Size = new System.Drawing.Size(384, 96);
			this.grpboxDesign.TabIndex = 3;
			this.grpboxDesign.TabStop = false;
			this.grpboxDesign.Text = "Design";
			// 
			// lbFontSample
			// 
			this.lbFontSample.Location = new System.Drawing.Point(120, 66);
			this.lbFontSample.Name = "lbFontSample";
			this.lbFontSample.Size = new System.Drawing.Size(144, 23);
			this.lbFontSample.TabIndex = 9;
			this.lbFontSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbFont
			// 
			this.lbFont.Location = new System.Drawing.Point(8, 64);
			this.lbFont.Name = "lbFont";
			this.lbFont.Size = new System.Drawing.Size(96, 23);
			this.lbFont.TabIndex = 8;
			this.lbFont.Text = "Schriftart:";
			this.lbFont.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnFont
			// 
			this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFont.Location = new System.Drawing.Point(272, 64);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(104, 23);
			this.btnFont.TabIndex = 6;
			this.btnFont.Text = "Ändern";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// lbBackColor
			// 
			this.lbBackColor.Location = new System.Drawing.Point(8, 40);
			this.lbBackColor.Name = "lbBackColor";
			this.lbBackColor.Size = new System.Drawing.Size(96, 23);
			this.lbBackColor.TabIndex = 5;
			this.lbBackColor.Text = "Hintergrundfarbe:";
			this.lbBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbBackColorSample
			// 
			this.lbBackColorSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbBackColorSample.Location = new System.Drawing.Point(120, 44);
			this.lbBackColorSample.Name = "lbBackColorSample";
			this.lbBackColorSample.Size = new System.Drawing.Size(56, 16);
			this.lbBackColorSample.TabIndex = 4;
			// 
			// btnBackColor
			// 
			this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBackColor.Location = new System.Drawing.Point(272, 40);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(104, 23);
			this.btnBackColor.TabIndex = 3;
			this.btnBackColor.Text = "Ändern";
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// lbFontColor
			// 
			this.lbFontColor.Location = new System.Drawing.Point(8, 16);
			this.lbFontColor.Name = "lbFontColor";
			this.lbFontColor.Size = new System.Drawing.Size(96, 23);
			this.lbFontColor.TabIndex = 2;
			this.lbFontColor.Text = "Schriftfarbe:";
			this.lbFontColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbFontColorSample
			// 
			this.lbFontColorSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbFontColorSample.Location = new System.Drawing.Point(120, 20);
			this.lbFontColorSample.Name = "lbFontColorSample";
			this.lbFontColorSample.Size = new System.Drawing.Size(56, 16);
			this.lbFontColorSample.TabIndex = 1;
			// 
			// btnFontColor
			// 
			this.btnFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFontColor.Location = new System.Drawing.Point(272, 16);
			this.btnFontColor.Name = "btnFontColor";
			this.btnFontColor.Size = new System.Drawing.Size(104, 23);
			this.btnFontColor.TabIndex = 0;
			this.btnFontColor.Text = "Ändern";
			this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.Location = new System.Drawing.Point(16, 504);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(104, 23);
			this.btnReset.TabIndex = 4;
			this.btnReset.Text = "Defaults";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// grpboxMisc
			// 
			this.grpboxMisc.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.btnSorting,
																					 this.lbSorting,
																					 this.lbUpdateTimer,
																					 this.txtUpdateTimer,
																					 this.lbDirection,
																					 this.btnDirection,
																					 this.chkTaskbar,
																					 this.chkAlwaysTop,
																					 this.txtSpeed,
																					 this.lbSpeed});
			this.grpboxMisc.Location = new System.Drawing.Point(8, 336);
			this.grpboxMisc.Name = "grpboxMisc";
			this.grpboxMisc.Size = new System.Drawing.Size(384, 128);
			this.grpboxMisc.TabIndex = 5;
			this.grpboxMisc.TabStop = false;
			this.grpboxMisc.Text = "Verhalten";
			// 
			// btnSorting
			// 
			this.btnSorting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSorting.Location = new System.Drawing.Point(272, 48);
			this.btnSorting.Name = "btnSorting";
			this.btnSorting.Size = new System.Drawing.Size(104, 23);
			this.btnSorting.TabIndex = 9;
			this.btnSorting.Tag = "random";
			this.btnSorting.Text = "Zufällig";
			this.btnSorting.Click += new System.EventHandler(this.btnSorting_Click);
			// 
			// lbSorting
			// 
			this.lbSorting.Location = new System.Drawing.Point(192, 48);
			this.lbSorting.Name = "lbSorting";
			this.lbSorting.Size = new System.Drawing.Size(64, 23);
			this.lbSorting.TabIndex = 8;
			this.lbSorting.Text = "Sortierung:";
			this.lbSorting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbUpdateTimer
			// 
			this.lbUpdateTimer.Location = new System.Drawing.Point(8, 88);
			this.lbUpdateTimer.Name = "lbUpdateTimer";
			this.lbUpdateTimer.Size = new System.Drawing.Size(104, 32);
			this.lbUpdateTimer.TabIndex = 7;
			this.lbUpdateTimer.Text = "Anzahl Minuten zwischen Updates:";
			this.lbUpdateTimer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUpdateTimer
			// 
			this.txtUpdateTimer.Increment = new System.Decimal(new int[] {
																			 10,
																			 0,
																			 0,
																			 0});
			this.txtUpdateTimer.Location = new System.Drawing.Point(120, 96);
			this.txtUpdateTimer.Maximum = new System.Decimal(new int[] {
																		   600,
																		   0,
																		   0,
																		   0});
			this.txtUpdateTimer.Minimum = new System.Decimal(new int[] {
																		   5,
																		   0,
																		   0,
																		   0});
			this.txtUpdateTimer.Name = "txtUpdateTimer";
			this.txtUpdateTimer.Size = new System.Drawing.Size(104, 21);
			this.txtUpdateTimer.TabIndex = 6;
			this.txtUpdateTimer.Value = new System.Decimal(new int[] {
																		 60,
																		 0,
																		 0,
																		 0});
			this.txtUpdateTimer.Leave += new System.EventHandler(this.txtUpdateTimer_Leave);
			// 
			// lbDirection
			// 
			this.lbDirection.Location = new System.Drawing.Point(192, 16);
			this.lbDirection.Name = "lbDirection";
			this.lbDirection.Size = new System.Drawing.Size(72, 23);
			this.lbDirection.TabIndex = 5;
			this.lbDirection.Text = "Laufrichtung:";
			this.lbDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnDirection
			// 
			this.btnDirection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDirection.Location = new System.Drawing.Point(272, 16);
			this.btnDirection.Name = "btnDirection";
			this.btnDirection.Size = new System.Drawing.Size(104, 23);
			this.btnDirection.TabIndex = 4;
			this.btnDirection.Tag = "rnl";
			this.btnDirection.Text = "Rechts nach Links";
			this.btnDirection.Click += new System.EventHandler(this.btnDirection_Click);
			// 
			// chkTaskbar
			// 
			this.chkTaskbar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTaskbar.Location = new System.Drawing.Point(8, 64);
			this.chkTaskbar.Name = "chkTaskbar";
			this.chkTaskbar.Size = new System.Drawing.Size(120, 24);
			this.chkTaskbar.TabIndex = 3;
			this.chkTaskbar.Text = "Taskbar Verhalten";
			// 
			// chkAlwaysTop
			// 
			this.chkAlwaysTop.Checked = true;
			this.chkAlwaysTop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAlwaysTop.Enabled = false;
			this.chkAlwaysTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAlwaysTop.Location = new System.Drawing.Point(8, 40);
			this.chkAlwaysTop.Name = "chkAlwaysTop";
			this.chkAlwaysTop.TabIndex = 2;
			this.chkAlwaysTop.Text = "Always on Top";
			// 
			// txtSpeed
			// 
			this.txtSpeed.Location = new System.Drawing.Point(120, 18);
			this.txtSpeed.Maximum = new System.Decimal(new int[] {
																	 10,
																	 0,
																	 0,
																	 0});
			this.txtSpeed.Name = "txtSpeed";
			this.txtSpeed.Size = new System.Drawing.Size(56, 21);
			this.txtSpeed.TabIndex = 1;
			this.txtSpeed.Value = new System.Decimal(new int[] {
																   5,
																   0,
																   0,
																   0});
			// 
			// lbSpeed
			// 
			this.lbSpeed.Location = new System.Drawing.Point(8, 16);
			this.lbSpeed.Name = "lbSpeed";
			this.lbSpeed.Size = new System.Drawing.Size(96, 23);
			this.lbSpeed.TabIndex = 0;
			this.lbSpeed.Text = "Geschwindigkeit:";
			this.lbSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl1});
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(368, 160);
			this.panel1.TabIndex = 6;
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideAlways;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.OfficeDockSides = false;
			this.tabControl1.OfficePixelBorder = false;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.ShowArrows = false;
			this.tabControl1.ShowClose = false;
			this.tabControl1.Size = new System.Drawing.Size(368, 160);
			this.tabControl1.TabIndex = 13;
			this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
																								this.tabPageGes});
			this.tabControl1.TextTips = true;
			// 
			// tabPageGes
			// 
			this.tabPageGes.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageGes.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblResults,
																					 this.txtWebResults,
																					 this.chkWWWToBrowser,
																					 this.chkShowError,
																					 this.tabControlWeb});
			this.tabPageGes.InactiveBackColor = System.Drawing.Color.Empty;
			this.tabPageGes.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.tabPageGes.InactiveTextColor = System.Drawing.Color.Empty;
			this.tabPageGes.Location = new System.Drawing.Point(0, 0);
			this.tabPageGes.Name = "tabPageGes";
			this.tabPageGes.SelectBackColor = System.Drawing.Color.Empty;
			this.tabPageGes.SelectTextBackColor = System.Drawing.Color.Empty;
			this.tabPageGes.SelectTextColor = System.Drawing.Color.Empty;
			this.tabPageGes.Size = new System.Drawing.Size(368, 160);
			this.tabPageGes.TabIndex = 3;
			this.tabPageGes.ToolTip = "Page";
			this.tabPageGes.Visible = false;
			// 
			// lblResults
			// 
			this.lblResults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblResults.Location = new System.Drawing.Point(56, 307);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(72, 16);
			this.lblResults.TabIndex = 15;
			// 
			// txtWebResults
			// 
			this.txtWebResults.Location = new System.Drawing.Point(16, 304);
			this.txtWebResults.Name = "txtWebResults";
			this.txtWebResults.Size = new System.Drawing.Size(32, 21);
			this.txtWebResults.TabIndex = 14;
			this.txtWebResults.Text = "100";
			this.txtWebResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkWWWToBrowser
			// 
			this.chkWWWToBrowser.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWWWToBrowser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkWWWToBrowser.Location = new System.Drawing.Point(16, 280);
			this.chkWWWToBrowser.Name = "chkWWWToBrowser";
			this.chkWWWToBrowser.Size = new System.Drawing.Size(120, 16);
			this.chkWWWToBrowser.TabIndex = 13;
			// 
			// chkShowError
			// 
			this.chkShowError.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkShowError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkShowError.Location = new System.Drawing.Point(16, 332);
			this.chkShowError.Name = "chkShowError";
			this.chkShowError.Size = new System.Drawing.Size(120, 16);
			this.chkShowError.TabIndex = 13;
			// 
			// tabControlWeb
			// 
			this.tabControlWeb.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			this.tabControlWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlWeb.Location = new System.Drawing.Point(0, 0);
			this.tabControlWeb.Name = "tabControlWeb";
			this.tabControlWeb.OfficeDockSides = false;
			this.tabControlWeb.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.NoTabs;
			this.tabControlWeb.ShowArrows = false;
			this.tabControlWeb.ShowClose = false;
			this.tabControlWeb.Size = new System.Drawing.Size(368, 160);
			this.tabControlWeb.TabIndex = 12;
			this.tabControlWeb.TextTips = true;
			// 
			// chkFeedEVVAREL
			// 
			this.chkFeedEVVAREL.BackColor = System.Drawing.SystemColors.Control;
			this.chkFeedEVVAREL.Checked = true;
			this.chkFeedEVVAREL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFeedEVVAREL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFeedEVVAREL.Location = new System.Drawing.Point(8, 186);
			this.chkFeedEVVAREL.Name = "chkFeedEVVAREL";
			this.chkFeedEVVAREL.Size = new System.Drawing.Size(96, 16);
			this.chkFeedEVVAREL.TabIndex = 2;
			this.chkFeedEVVAREL.Text = "  EVVAREL  News";
			// 
			// grpBoxFeeds
			// 
			this.grpBoxFeeds.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.btnAddSource,
																					  this.btnUncheckAll,
																					  this.panel1,
																					  this.chkFeedEVVAREL});
			this.grpBoxFeeds.Location = new System.Drawing.Point(8, 8);
			this.grpBoxFeeds.Name = "grpBoxFeeds";
			this.grpBoxFeeds.Size = new System.Drawing.Size(384, 216);
			this.grpBoxFeeds.TabIndex = 7;
			this.grpBoxFeeds.TabStop = false;
			this.grpBoxFeeds.Text = "Quellen";
			// 
			// btnAddSource
			// 
			this.btnAddSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddSource.Location = new System.Drawing.Point(160, 184);
			this.btnAddSource.Name = "btnAddSource";
			this.btnAddSource.Size = new System.Drawing.Size(104, 23);
			this.btnAddSource.TabIndex = 8;
			this.btnAddSource.Text = "Eigene Quellen";
			this.btnAddSource.Click += new System.EventHandler(this.btnAddSource_Click);
			// 
			// btnUncheckAll
			// 
			this.btnUncheckAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUncheckAll.Location = new System.Drawing.Point(272, 184);
			this.btnUncheckAll.Name = "btnUncheckAll";
			this.btnUncheckAll.Size = new System.Drawing.Size(104, 23);
			this.btnUncheckAll.TabIndex = 7;
			this.btnUncheckAll.Text = "Alle deaktivieren";
			this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
			// 
			// tabControl2
			// 
			this.tabControl2.Location = new System.Drawing.Point(2, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.OfficeDockSides = false;
			this.tabControl2.PositionTop = true;
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(400, 496);
			this.tabControl2.TabIndex = 8;
			this.tabControl2.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
																								this.tabPageSettings,
																								this.tabPageAlert});
			this.tabControl2.TextTips = true;
			// 
			// tabPageSettings
			// 
			this.tabPageSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.grpboxMisc,
																						  this.grpBoxFeeds,
																						  this.grpboxDesign});
			this.tabPageSettings.InactiveBackColor = System.Drawing.Color.Empty;
			this.tabPageSettings.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.tabPageSettings.InactiveTextColor = System.Drawing.Color.Empty;
			this.tabPageSettings.Location = new System.Drawing.Point(1, 24);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.SelectBackColor = System.Drawing.Color.Empty;
			this.tabPageSettings.SelectTextBackColor = System.Drawing.Color.Empty;
			this.tabPageSettings.SelectTextColor = System.Drawing.Color.Empty;
			this.tabPageSettings.Size = new System.Drawing.Size(398, 471);
			this.tabPageSettings.TabIndex = 3;
			this.tabPageSettings.Title = "Quellen, Design, Verhalten";
			this.tabPageSettings.ToolTip = "";
			this.tabPageSettings.Visible = false;
			// 
			// tabPageAlert
			// 
			this.tabPageAlert.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.grpBoxRSSSearch,
																					   this.grpBoxWords,						 
																					   this.lbRSSSearch});

			this.tabPageAlert.InactiveBackColor = System.Drawing.Color.Empty;
			this.tabPageAlert.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.tabPageAlert.InactiveTextColor = System.Drawing.Color.Empty;
			this.tabPageAlert.Location = new System.Drawing.Point(1, 24);
			this.tabPageAlert.Name = "tabPageAlert";
			this.tabPageAlert.SelectBackColor = System.Drawing.Color.Empty;
			this.tabPageAlert.Selected = false;
			this.tabPageAlert.SelectTextBackColor = System.Drawing.Color.Empty;
			this.tabPageAlert.SelectTextColor = System.Drawing.Color.Empty;
			this.tabPageAlert.Size = new System.Drawing.Size(398, 471);
			this.tabPageAlert.TabIndex = 4;
			this.tabPageAlert.Title = "Alarmwörter";
			this.tabPageAlert.ToolTip = "";
			this.tabPageAlert.Visible = false;
			// 
			// grpBoxRSSSearch
			// 
			this.grpBoxRSSSearch.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.chkDeepScan,
																						  this.chkSearchAll,
																						  this.chkEachAlert,
																						  this.chkRSSSearch});
			this.grpBoxRSSSearch.Location = new System.Drawing.Point(8, 368);
			this.grpBoxRSSSearch.Name = "grpBoxRSSSearch";
			this.grpBoxRSSSearch.Size = new System.Drawing.Size(384, 96);
			this.grpBoxRSSSearch.TabIndex = 12;
			this.grpBoxRSSSearch.TabStop = false;
			this.grpBoxRSSSearch.Text = "Alarmwort Suche";
			// 
			// chkDeepScan
			// 
			this.chkDeepScan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDeepScan.Location = new System.Drawing.Point(272, 16);
			this.chkDeepScan.Name = "chkDeepScan";
			this.chkDeepScan.TabIndex = 11;
			this.chkDeepScan.Text = "Deep Scan";
			// 
			// chkSearchAll
			// 
			this.chkSearchAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSearchAll.Location = new System.Drawing.Point(8, 64);
			this.chkSearchAll.Name = "chkSearchAll";
			this.chkSearchAll.Size = new System.Drawing.Size(240, 24);
			this.chkSearchAll.TabIndex = 10;
			this.chkSearchAll.Text = "Suche nur in aktivierten Quellen";
			// 
			// chkEachAlert
			// 
			this.chkEachAlert.Checked = true;
			this.chkEachAlert.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEachAlert.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEachAlert.Location = new System.Drawing.Point(8, 40);
			this.chkEachAlert.Name = "chkEachAlert";
			this.chkEachAlert.Size = new System.Drawing.Size(240, 24);
			this.chkEachAlert.TabIndex = 9;
			this.chkEachAlert.Text = "Benachichtigung bei jeder Quelle mit Treffern";
			// 
			// chkRSSSearch
			// 
			this.chkRSSSearch.Checked = true;
			this.chkRSSSearch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRSSSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkRSSSearch.Location = new System.Drawing.Point(8, 16);
			this.chkRSSSearch.Name = "chkRSSSearch";
			this.chkRSSSearch.Size = new System.Drawing.Size(240, 24);
			this.chkRSSSearch.TabIndex = 7;
			this.chkRSSSearch.Text = "Alarmwort Suche automatisch starten";
			// 
			// grpBoxWords
			// 
			this.grpBoxWords.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lbAlertWordLogic,
																					  this.lbAlertWort,
																					  this.txtAlertWord,
																					  this.btnAddAlertWord,
																					  this.lbAlertWordList,
																					  this.btnDeleteAlertWord,
																					  this.pnlAlertWords,
																					  this.lbAlertWordDescr});
			this.grpBoxWords.Location = new System.Drawing.Point(8, 64);
			this.grpBoxWords.Name = "grpBoxWords";
			this.grpBoxWords.Size = new System.Drawing.Size(384, 296);
			this.grpBoxWords.TabIndex = 11;
			this.grpBoxWords.TabStop = false;
			this.grpBoxWords.Text = "Alarmwörter";
			// 
			// lbAlertWordLogic
			// 
			this.lbAlertWordLogic.Location = new System.Drawing.Point(232, 72);
			this.lbAlertWordLogic.Name = "lbAlertWordLogic";			
			this.lbAlertWordLogic.Size = new System.Drawing.Size(144, 96);
			this.lbAlertWordLogic.TabIndex = 7;
			this.lbAlertWordLogic.Text = "Logik...";
			this.lbAlertWordLogic.UseMnemonic = false;
			// 
			// lbAlertWort
			// 
			this.lbAlertWort.Location = new System.Drawing.Point(8, 24);
			this.lbAlertWort.Name = "lbAlertWort";
			this.lbAlertWort.Size = new System.Drawing.Size(232, 16);
			this.lbAlertWort.TabIndex = 4;
			this.lbAlertWort.Text = "Neues Alarmwort:";
			// 
			// txtAlertWord
			// 
			this.txtAlertWord.Location = new System.Drawing.Point(8, 40);
			this.txtAlertWord.Name = "txtAlertWord";
			this.txtAlertWord.Size = new System.Drawing.Size(216, 21);
			this.txtAlertWord.TabIndex = 0;
			this.txtAlertWord.Text = "";
			// 
			// btnAddAlertWord
			// 
			this.btnAddAlertWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddAlertWord.Location = new System.Drawing.Point(232, 40);
			this.btnAddAlertWord.Name = "btnAddAlertWord";
			this.btnAddAlertWord.Size = new System.Drawing.Size(144, 23);
			this.btnAddAlertWord.TabIndex = 1;
			this.btnAddAlertWord.Text = "Hinzufügen";
			this.btnAddAlertWord.Click += new System.EventHandler(this.btnAddAlertWord_Click);
			// 
			// lbAlertWordList
			// 
			this.lbAlertWordList.Location = new System.Drawing.Point(8, 72);
			this.lbAlertWordList.Name = "lbAlertWordList";
			this.lbAlertWordList.Size = new System.Drawing.Size(200, 16);
			this.lbAlertWordList.TabIndex = 5;
			this.lbAlertWordList.Text = "Liste aller Alarmwörter:";
			// 
			// btnDeleteAlertWord
			// 
			this.btnDeleteAlertWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDeleteAlertWord.Location = new System.Drawing.Point(232, 264);
			this.btnDeleteAlertWord.Name = "btnDeleteAlertWord";
			this.btnDeleteAlertWord.Size = new System.Drawing.Size(144, 23);
			this.btnDeleteAlertWord.TabIndex = 3;
			this.btnDeleteAlertWord.Text = "Auswahl löschen";
			this.btnDeleteAlertWord.Click += new System.EventHandler(this.btnDeleteAlertWord_Click);
			// 
			// pnlAlertWords
			// 
			this.pnlAlertWords.BackColor = System.Drawing.Color.White;
			this.pnlAlertWords.Location = new System.Drawing.Point(8, 88);
			this.pnlAlertWords.Name = "pnlAlertWords";
			this.pnlAlertWords.Size = new System.Drawing.Size(216, 200);
			this.pnlAlertWords.TabIndex = 2;
			this.pnlAlertWords.AutoScroll=true;
			// 
			// lbAlertWordDescr
			// 
			this.lbAlertWordDescr.Location = new System.Drawing.Point(232, 184);
			this.lbAlertWordDescr.Name = "lbAlertWordDescr";
			this.lbAlertWordDescr.Size = new System.Drawing.Size(144, 72);
			this.lbAlertWordDescr.TabIndex = 6;
			this.lbAlertWordDescr.Text = "Mit der Checkbox aktivieren Sie ein Wort. Um es zu löschen, markieren Sie das Wor" +
				"t selbst und drücken \"Auswahl löschen\".";
			// 
			// lbRSSSearch
			// 
			this.lbRSSSearch.Location = new System.Drawing.Point(8, 8);
			this.lbRSSSearch.Name = "lbRSSSearch";
			this.lbRSSSearch.Size = new System.Drawing.Size(384, 56);
			this.lbRSSSearch.TabIndex = 8;
			this.lbRSSSearch.Text = "Wenn eine Meldung, die ein aktiviertes Alarmwort enthält, in den Ticker läuft, ers" +
				"cheint ein Alarmfenster. Ausserdem können mit der Alarmwort Suche alle Quellen n" +
				"ach Meldungen mit Alarmwörtern durchsucht werden. Diese können im Popup-Menü de" +
				"s Tickers abgefragt werden.";
			// 
			// TickerSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(402, 530);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl2,
																		  this.btnOK,
																		  this.btnCancel,
																		  this.btnReset});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TickerSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ticker Settings (Externer Ticker)";
			this.Load += new System.EventHandler(this.TickerSettings_Load);
			this.grpboxDesign.ResumeLayout(false);
			this.grpboxMisc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtUpdateTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeed)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageGes.ResumeLayout(false);
			this.grpBoxFeeds.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPageSettings.ResumeLayout(false);
			this.tabPageAlert.ResumeLayout(false);
			this.grpBoxRSSSearch.ResumeLayout(false);
			this.grpBoxWords.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Leaves the ticker untouched; only update is cleared.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			update = false;
			this.Close();
		}

		/// <summary>
		/// Writes the dialog into the ticker panel. It first copies each box's checked state into
		/// the TickerChannels entry its Tag points at, then works out feedschanged and syncs the
		/// custom feeds. Last, it applies the design, speed, direction, interval and sorting, then
		/// closes the form.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			update = true;


			for (int i=0;i<=chkTickerChannels.GetUpperBound(0);i++)
			{
				for (int j=0;j<=chkTickerChannels.GetUpperBound(1);j++)
				{
					if (chkTickerChannels[i,j] != null)
					{
						// BuildTabGroup always gives a box a non-negative index as its Tag, so
						// every non-null box passes this test.
						if ((int)chkTickerChannels[i,j].Tag > -1)
						{
							OneTickerChannel OTC = (OneTickerChannel)TickerChannels[(int)chkTickerChannels[i,j].Tag];
							OTC.Aktive = chkTickerChannels[i,j].Checked;
							TickerChannels[(int)chkTickerChannels[i,j].Tag] = OTC;
						}
					}				
				}

			}
			
			#region feedschanged ermitteln
			// warning beim updaten nicht erkannt, deshalb zusätzlich die folgende prüfung
			
			feedschanged = true;

			// Scans the channels in order and stops at the first difference it meets. An active
			// channel counts as unchanged when its link is in the panel's FeedList or in an active
			// custom feed; otherwise the loop breaks. An inactive channel whose link is still in
			// FeedList, or in an active custom feed, breaks the loop with true. The value the loop
			// ends with is whatever the last assignment set; with no channels it stays true.
			for (int i=0;i<TickerChannels.Count;i++)
			{	
				OneTickerChannel ONT = (OneTickerChannel)TickerChannels[i];
				if (ONT.Aktive)
				{	
					for (int j=0;j<ticker.tickerPanel1.FeedList.Count;j++)
					{
						Feeds f = (Feeds)ticker.tickerPanel1.FeedList[j];
						if (f.link == ((OneTickerChannel)TickerChannels[i]).Link)
						{
							feedschanged = false;
							break;
						}
						else
						{
							feedschanged = true;
						}

					}

					if (!feedschanged)
					{
						continue;
					}

					for (int k=0;k<CustomTickerChannels.Count;k++)
					{
						Feeds f = (Feeds)CustomTickerChannels[k];
						if (f.active)
						{
							f = (Feeds)CustomTickerChannels[k];
							if (f.link == ((OneTickerChannel)TickerChannels[i]).Link)
							{
								feedschanged = false;
								break;
							}
						}
						else
						{
							feedschanged = true;
						}
					}

					if (!feedschanged)
					{
						continue;
					}

					break;


				}
				else
				{
					for (int j=0;j<ticker.tickerPanel1.FeedList.Count;j++)
					{
						Feeds f = (Feeds)ticker.tickerPanel1.FeedList[j];
						if ( f.link == ((OneTickerChannel)TickerChannels[i]).Link)
						{
							feedschanged = true;
							break;
						}
						else
						{
							feedschanged = false;
						}

					}

					if (feedschanged)
					{
						break;
					}

					for (int k=0;k<CustomTickerChannels.Count;k++)
					{
						Feeds f = (Feeds)CustomTickerChannels[k];
						if (f.active)
						{
							f = (Feeds)CustomTickerChannels[k];
							if (f.link == ((OneTickerChannel)TickerChannels[i]).Link)
							{
								feedschanged = true;
								break;
							}
						}
					}

					if (feedschanged)
					{
						break;
					}

				}

			}

			// Rebuilds each custom feed whose link matches a channel, taking that channel's Aktive
			// as the new active flag and keeping the old link, tag and descr. Only the first
			// matching channel counts, and the new Feeds object replaces the list entry.
			for (int i=0;i<CustomTickerChannels.Count;i++)
			{
				for (int j=0;j<TickerChannels.Count;j++)
				{
					Feeds f = (Feeds)CustomTickerChannels[i];
					if (f.link == ((OneTickerChannel)TickerChannels[j]).Link)
					{
						f = (Feeds)CustomTickerChannels[i];
						string link = f.link;
						bool aktive = ((OneTickerChannel)TickerChannels[j]).Aktive;
						f = (Feeds)CustomTickerChannels[i];
						string tag = f.tag;

						f = (Feeds)CustomTickerChannels[i];
						Feeds newFeed = new Feeds(link, aktive, tag);

						f = (Feeds)CustomTickerChannels[i];
						newFeed.descr = f.descr;


						CustomTickerChannels[i] = newFeed;
						break;
					
					}
				}

			}


			// Toggling chkFeedEVVAREL on its own also counts as a change.
			if (!feedschanged)
			{
				if (ticker.tickerPanel1.g10Feed != chkFeedEVVAREL.Checked)
				{
					feedschanged= true;

				}
		
			}
			
			ticker.tickerPanel1.g10Feed = chkFeedEVVAREL.Checked;


			// Last check, by count. For example, 3 active channels against 4 panel feeds makes
			// feedschanged true.
			if (!feedschanged)
			{
				int counter = 0;
				for (int i=0;i<TickerChannels.Count;i++) 
				{	
					OneTickerChannel ONT = (OneTickerChannel)TickerChannels[i];
					if (ONT.Aktive)
					{	
						counter++;
					} 
				}

				if (counter != ticker.tickerPanel1.FeedList.Count)
				{
					feedschanged = true;
				}

			}

			#endregion

			// Font and colors come from the sample labels and from fontDialog1, which the Load
			// handler and the design buttons keep in step.
			ticker.tickerPanel1.FontColor = lbFontColorSample.BackColor;
			ticker.tickerPanel1.TickerBackColor = lbBackColorSample.BackColor;
			ticker.tickerPanel1.TickerFont = fontDialog1.Font;
			// Speed levels 0 to 10 each map to a step, a Speed and a fadeSpeed, and the Load
			// handler maps Speed and step back to a level. For example, level 7 sets step 3, Speed
			// 40 and fadeSpeed 2000, and reopening the dialog turns Speed 40 with step 3 back into
			// 7.
			switch (txtSpeed.Value.ToString())
			{
				case "0":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 1000;
					ticker.tickerPanel1.fadeSpeed = 30000;
					break;

				case "1":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 100;
					ticker.tickerPanel1.fadeSpeed = 7000;
					break;

				case "2":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 60;
					ticker.tickerPanel1.fadeSpeed = 6000;
					break;

				case "3":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 40;
					ticker.tickerPanel1.fadeSpeed = 5000;
					break;

				case "4":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 30;
					ticker.tickerPanel1.fadeSpeed = 4000;
					break;

				case "5":
					ticker.tickerPanel1.step = 1;
					ticker.tickerPanel1.Speed = 20;
					ticker.tickerPanel1.fadeSpeed = 3000;
					break;

				case "6":
					ticker.tickerPanel1.step = 2;
					ticker.tickerPanel1.Speed = 30;
					ticker.tickerPanel1.fadeSpeed = 2500;
					break;

				case "7":
					ticker.tickerPanel1.step = 3;
					ticker.tickerPanel1.Speed = 40;
					ticker.tickerPanel1.fadeSpeed = 2000;
					break;

				case "8":
					ticker.tickerPanel1.step = 4;
					ticker.tickerPanel1.Speed = 40;
					ticker.tickerPanel1.fadeSpeed = 1500;
					break;

				case "9":
					ticker.tickerPanel1.step = 5;
					ticker.tickerPanel1.Speed = 30;
					ticker.tickerPanel1.fadeSpeed = 1000;
					break;

				case "10":
					ticker.tickerPanel1.step = 6;
					ticker.tickerPanel1.Speed = 20;
					ticker.tickerPanel1.fadeSpeed = 500;
					break;

				default:
					break;

			}

			// The direction comes from the button Tag: "rnl" sets rechtsnachlinks true, and any
			// other Tag sets it false.
			if ((string)btnDirection.Tag == "rnl") 
			{
				ticker.tickerPanel1.rechtsnachlinks = true;
			}
			else
			{
				ticker.tickerPanel1.rechtsnachlinks = false;
			}		

			// The 5 to 600 range of txtUpdateTimer keeps the value inside Int16.
			ticker.tickerPanel1.UpdateInterval = Convert.ToInt16(txtUpdateTimer.Value);

			// The sorting Tag maps "time" to sortingMode 0, "alpha" to 1 and anything else to 2. A
			// mode different from the panel's also sets feedschanged.
			if ((string)btnSorting.Tag == "time")
			{
				if (!feedschanged)
				{
					if (ticker.tickerPanel1.sortingMode != 0)
					{
						feedschanged= true;
					}
				}
				ticker.tickerPanel1.sortingMode = 0;

			} 
			else if ((string)btnSorting.Tag == "alpha")
			{

				if (!feedschanged)
				{
					if (ticker.tickerPanel1.sortingMode != 1)
					{
						feedschanged= true;
					}
				}
				ticker.tickerPanel1.sortingMode = 1;

			}
			else
			{
				if (!feedschanged)
				{
					if (ticker.tickerPanel1.sortingMode != 2)
					{
						feedschanged= true;
					}
				}
				ticker.tickerPanel1.sortingMode = 2;
			}
			this.Close();
			
		}

		/// <summary>
		/// Fills every control from the ticker's current state. It is also called from btnAddSource
		/// after the grid is rebuilt, so it must work with null arguments, and it replaces values
		/// edited in the dialog but not yet confirmed.
		/// </summary>
		private void TickerSettings_Load(object sender, System.EventArgs e)
		{
			if (!useAlertSearch)
				tabControl2.TabPages.Remove(tabPageAlert);
		
			#region ColorHelper
			ThemeColorHelper TCH = new ThemeColorHelper();
			
			this.BackColor = TCH.CaptionColor1();

			tabPageAlert.BackColor = TCH.CaptionColor1();
			tabPageSettings.BackColor= TCH.CaptionColor1();
		
			chkFeedEVVAREL.BackColor = TCH.CaptionColor1();
			#endregion

			#region checkboxen korrekt ausfüllen
			try
			{
				// Ticks the box at each channel's x,y when its link is in the panel's FeedList or
				// in an active custom feed; boxes are never unticked here. Any exception in this
				// region is swallowed, so the rest of the form still loads.
				for (int i=0;i<ticker.tickerPanel1.FeedList.Count;i++)
				{
					for (int j=0;j<TickerChannels.Count;j++)
					{
						if (((Feeds)ticker.tickerPanel1.FeedList[i]).link == ((OneTickerChannel)TickerChannels[j]).Link)
						{
							chkTickerChannels[ ((OneTickerChannel)TickerChannels[j]).x , ((OneTickerChannel)TickerChannels[j]).y ].Checked = true;
						}							
					}
				}

				for (int i=0;i<CustomTickerChannels.Count;i++)
				{
					for (int j=0;j<TickerChannels.Count;j++)
					{
						if (((Feeds)CustomTickerChannels[i]).active)
						{
							if ( ( (Feeds)CustomTickerChannels[i]).link == ((OneTickerChannel)TickerChannels[j]).Link)
							{
								chkTickerChannels[ ((OneTickerChannel)TickerChannels[j]).x , ((OneTickerChannel)TickerChannels[j]).y ].Checked = true;
							}	
						}
					}
				}


			}
			catch
			{}

			#endregion

			chkFeedEVVAREL.Checked = ticker.tickerPanel1.g10Feed;

			chkRSSSearch.Checked =  ticker.autoSearch;
			chkEachAlert.Checked = ticker.eachAlert;
			// Inverted: the box, whose designer caption reads search in activated sources only, is
			// checked when ticker.searchAll is false.
			chkSearchAll.Checked = !ticker.searchAll;
			chkDeepScan.Checked = ticker.deepScan;

			update = false;
			lbFontColorSample.BackColor = ticker.tickerPanel1.FontColor;
			lbBackColorSample.BackColor = ticker.tickerPanel1.TickerBackColor;
			lbFontSample.Font = ticker.tickerPanel1.TickerFont;
			lbFontSample.Text = ticker.tickerPanel1.TickerFont.Name;
			fontDialog1.Font = ticker.tickerPanel1.TickerFont;
			
			// Inverse of the OK handler's table, keyed by Speed and then by step. For example,
			// Speed 30 with step 2 gives 6, Speed 20 with step 6 gives 10, and any pair missing
			// from the table gives 5.
			switch (ticker.tickerPanel1.Speed)
			{
				case 1000:
					txtSpeed.Value = 0;
					break;
				case 100:
					txtSpeed.Value = 1;
					break;
				case 60:
					txtSpeed.Value = 2;
					break;
				case 40:
					if (ticker.tickerPanel1.step == 1)
					{
						txtSpeed.Value = 3;
					}
					else if (ticker.tickerPanel1.step == 3)
					{
						txtSpeed.Value = 7;
					}
					else if (ticker.tickerPanel1.step == 4)
					{
						txtSpeed.Value = 8;
					}
					else
					{
						txtSpeed.Value = 5;
					}

					break;
				case 30:
					if (ticker.tickerPanel1.step == 1)
					{
						txtSpeed.Value = 4;
					}
					else if (ticker.tickerPanel1.step == 2)
					{
						txtSpeed.Value = 6;
					}
					else if (ticker.tickerPanel1.step == 5)
					{
						txtSpeed.Value = 9;
					}
					else if (ticker.tickerPanel1.step == 1)
					{
						txtSpeed.Value = 3;
					}
					else 
					{
						txtSpeed.Value = 5;
					}

					break;
				case 20:
					if (ticker.tickerPanel1.step == 1)
					{
						txtSpeed.Value = 5;
					}
					else if (ticker.tickerPanel1.step == 6)
					{
						txtSpeed.Value = 10;
					}
					else
					{
						txtSpeed.Value = 5;
					}
					break;
				default:
					txtSpeed.Value = 5;
					break;

			}

			chkTaskbar.Checked = taskbar;
			// Always-on-top is shown checked whatever the ticker's state.
			chkAlwaysTop.Checked = true;
			// Only left to right is set here; otherwise the button keeps its current Tag, which is
			// "rnl" from the designer on first load.
			if (ticker.tickerPanel1.rechtsnachlinks == false)
			{
				btnDirection.Text = _myRM.GetString("TickerPanel.LeftToRight");
				btnDirection.Tag = "lnr";
			}

			if (!isExtern)
			{
				chkAlwaysTop.Enabled=false;
				chkTaskbar.Enabled=false;
				this.Text = _myRM.GetString("TickerPanel.SettingsTitleIntern");
			}

			// Setting NumericUpDown.Value outside its 5 to 600 limits throws, so a stored interval
			// out of range falls back to 60.
			try
			{
				txtUpdateTimer.Value = (decimal)ticker.tickerPanel1.UpdateInterval;
			}
			catch
			{
				txtUpdateTimer.Value = 60;
			}


			if (ticker.tickerPanel1.sortingMode == 0)
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingTime");
				btnSorting.Tag = "time";
				
			}
			else if (ticker.tickerPanel1.sortingMode == 1)
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingAlpha");
				btnSorting.Tag = "alpha";
			}
			else
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingRand");
				btnSorting.Tag = "random";
			}
		}

		/// <summary>
		/// The sample label's BackColor holds the chosen color until OK copies it to the panel;
		/// both color buttons share colorDialog1.
		/// </summary>
		private void btnFontColor_Click(object sender, System.EventArgs e)
		{
			if (colorDialog1.ShowDialog()== DialogResult.OK)
			{
				lbFontColorSample.BackColor = colorDialog1.Color;
			}

		}

		private void btnBackColor_Click(object sender, System.EventArgs e)
		{
			if (colorDialog1.ShowDialog()== DialogResult.OK)
			{
				lbBackColorSample.BackColor = colorDialog1.Color;
			}
		}

		/// <summary>
		/// fontDialog1.Font is what OK applies; the sample label only previews it.
		/// </summary>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			if (fontDialog1.ShowDialog()== DialogResult.OK)
			{
				lbFontSample.Font = fontDialog1.Font;
				lbFontSample.Text = fontDialog1.Font.Name;
			}
		}

		/// <summary>
		/// Restores defaults in the controls only: black on white Arial 10, speed 5, right to left,
		/// 60 minutes, random sorting and the default alert search boxes. It also deactivates every
		/// channel. Nothing reaches the ticker until OK, and the alert word list and custom sources
		/// are left as they are.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			chkFeedEVVAREL.Checked = true;
			lbFontColorSample.BackColor = Color.Black;
			lbBackColorSample.BackColor = Color.White;
			lbFontSample.Font = new Font("Arial", 10);
			fontDialog1.Font = new Font("Arial", 10);
			lbFontSample.Text = "Arial";

			txtSpeed.Value = 5;
			chkAlwaysTop.Checked = true;
			chkTaskbar.Checked = false;

			btnDirection.Text = _myRM.GetString("TickerPanel.RightToLeft");
			btnDirection.Tag = "rnl";

			for (int i=0;i<TickerChannels.Count;i++)
			{
				OneTickerChannel OTC = (OneTickerChannel)TickerChannels[i];
				OTC.Aktive = false;
				chkTickerChannels[OTC.x , OTC.y].Checked = false;
				TickerChannels[i] = OTC;
			}

			txtUpdateTimer.Value = 60;

			btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingRand");
			btnSorting.Tag = "random";

			chkRSSSearch.Checked = true;
			chkEachAlert.Checked = true;
			chkSearchAll.Checked = false;
			chkDeepScan.Checked = false;
		}

		private void btnDirection_Click(object sender, System.EventArgs e)
		{
			if ((string)btnDirection.Tag == "rnl")
			{
				btnDirection.Text = _myRM.GetString("TickerPanel.LeftToRight");
				btnDirection.Tag = "lnr";
			}
			else
			{
				btnDirection.Text = _myRM.GetString("TickerPanel.RightToLeft");
				btnDirection.Tag = "rnl";
			}
		}

		/// <summary>
		/// When focus leaves the control, clamps the value to the same 5 to 600 range set as its
		/// limits.
		/// </summary>
		private void txtUpdateTimer_Leave(object sender, System.EventArgs e)
		{
			if (txtUpdateTimer.Value > 600)
			{
				txtUpdateTimer.Value = 600;
			}
			else if (txtUpdateTimer.Value < 5)
			{
				txtUpdateTimer.Value = 5;
			}
		}

		/// <summary>
		/// Clears both the check box and the Aktive flag of every channel, finding each box through
		/// the entry's x,y; chkFeedEVVAREL is not touched.
		/// </summary>
		private void btnUncheckAll_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<TickerChannels.Count;i++)
			{
				OneTickerChannel OTC = (OneTickerChannel)TickerChannels[i];
				OTC.Aktive = false;
				chkTickerChannels[OTC.x , OTC.y].Checked = false;
				TickerChannels[i] = OTC;
			}

		}

		/// <summary>
		/// Opens AddSource modally on the current custom list. If it reports update, the
		/// own-sources Tabgroup is found or created as the first group, emptied down to its Tabname
		/// and refilled from the dialog's list, and the whole tab set is rebuilt and refilled from
		/// the ticker. CustomTickerChannels is replaced by a shallow copy of the dialog's list only
		/// after TickerSettings_Load, so that call still matches against the previous custom list.
		/// </summary>
		private void btnAddSource_Click(object sender, System.EventArgs e)
		{
			AddSource asource = new AddSource(CustomTickerChannels, _myRM);

			asource.ShowDialog();

			if (asource.update)
			{
				XmlNode root1 = XmlWebrules.GetElementsByTagName("Ticker")[0];

				//Das update muss nur erfolgen,wenn es das aber reiter nicht gibt.
				XmlNode node_tabGroup;

				// The first Tabgroup is treated as the own-sources group only if its first child's
				// text equals the localized own-sources name; otherwise a new group is inserted in
				// front.
				if(XmlWebrules.GetElementsByTagName("Tabgroup")[0].FirstChild.InnerText == _myRM.GetString("TickerPanel.EigeneReiter"))
				{
					node_tabGroup = XmlWebrules.GetElementsByTagName("Tabgroup")[0];
				}
				else
				{
					node_tabGroup = XmlWebrules.CreateNode(XmlNodeType.Element, "Tabgroup", "");
					XmlNode node_tabName = XmlWebrules.CreateNode(XmlNodeType.Element, "Tabname", "");
					node_tabName = node_tabGroup.AppendChild(node_tabName);

					node_tabName.InnerText = _myRM.GetString("TickerPanel.EigeneReiter");

					root1.InsertBefore(node_tabGroup,root1.ChildNodes[0]);
				}

			
				// Child 0 is Tabname and every later child is removed, so a group with Tabname and
				// three tickers loses three children.
				while (node_tabGroup.ChildNodes.Count>1)
				{
					//node muss alles außer dem tabbnamen gelöscht werden
					node_tabGroup.RemoveChild(node_tabGroup.ChildNodes[1]); 
				}


				for (int i=0;i<asource.CustomTickerChannels.Count;i++)
				{
					XmlNode node_single = XmlWebrules.CreateNode(XmlNodeType.Element, "SingleTicker", "");
					XmlNode node_tag = XmlWebrules.CreateNode(XmlNodeType.Element, "Channel", "");
					node_tag = node_single.AppendChild(node_tag);
					node_tag.InnerText = ((Feeds)asource.CustomTickerChannels[i]).tag;
					XmlNode node_descr = XmlWebrules.CreateNode(XmlNodeType.Element, "Descr", "");
					node_descr = node_single.AppendChild(node_descr);
					node_descr.InnerText = ((Feeds)asource.CustomTickerChannels[i]).descr;
					XmlNode node_link= XmlWebrules.CreateNode(XmlNodeType.Element, "Link", "");
					node_link = node_single.InsertAfter(node_link, node_tag);
					node_link.InnerText = ((Feeds)asource.CustomTickerChannels[i]).link;
					

					// Inserting after child i keeps the dialog's order: entry 0 goes after
					// Tabname, entry 1 after entry 0, and so on.
					node_tabGroup.InsertAfter(node_single, node_tabGroup.ChildNodes[i]);
				}
					
				// BuildTabGroup only adds pages, so the old ones are removed first.
				tabControlWeb.TabPages.Clear();

				BuildTabGroup();

				TickerSettings_Load(null, null);
				
				CustomTickerChannels = (ArrayList)asource.CustomTickerChannels.Clone();
			}
		}

		private void btnSorting_Click(object sender, System.EventArgs e)
		{
			if ((string)btnSorting.Tag == "random")
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingTime");
				btnSorting.Tag = "time";
			}
			else if ((string)btnSorting.Tag == "time")
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingAlpha");
				btnSorting.Tag = "alpha";
			}
			else 
			{
				btnSorting.Text = _myRM.GetString("TickerPanel.btnSortingRand");
				btnSorting.Tag = "random";
			}			
		}

		/// <summary>
		/// Empty text is ignored; any other text, duplicates included, is added as a checked node.
		/// The text box is not cleared.
		/// </summary>
		private void btnAddAlertWord_Click(object sender, System.EventArgs e)
		{
			if (txtAlertWord.Text != "")
			{
				Node newWordNode = new Node();
				newWordNode.Text = txtAlertWord.Text;
				newWordNode.Checked = true;

				tcWords.Nodes.Add(newWordNode);
			}
		}

		/// <summary>
		/// Removes every node selected in tcWords; nodes that are checked but not selected stay.
		/// </summary>
		private void btnDeleteAlertWord_Click(object sender, System.EventArgs e)
		{
			foreach(Crownwood.DotNetMagic.Controls.Node node in tcWords.SelectedNodes)
			{
				tcWords.Nodes.Remove(node);
			}
		}
	}
}
