using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using BrameRia.MivaBex;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using System.Threading;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;

namespace BrameRia.GalbeRia
{
	public class SvizzShare : System.Windows.Forms.Form
	{
		/// <summary>
		/// Carries a contact's name, address, ports, password and session id from a Chat to
		/// subscribers of QueryReceived and QueryStopReceived; the constructor sets query to an
		/// empty string and no argument fills it.
		/// </summary>
		public class QueryEventArgs : EventArgs
		{
			public readonly string name;
			public readonly string ip;
			public readonly int    wwwport;
			public readonly int    ftpport;
			public readonly string query;
			public readonly string Password;
			public readonly string SessionID;
			
			public QueryEventArgs(string name, string ip, int wwwport, int ftpport, string Password, string SessionID)
			{
				this.name    = name;
				this.ip      = ip;
				this.wwwport = wwwport;
				this.query   = "";
				this.ftpport = ftpport;
				this.Password = Password;
				this.SessionID = SessionID;
			}
		}

		// Handler für Enter request
		public delegate void QueryReceivedHandler(object sender, QueryEventArgs e);
		/// <summary>
		/// Backing delegate for QueryReceived; the accessors add and remove handlers under
		/// lock(this), so subscriptions made from different threads do not overwrite each other.
		/// </summary>
		private QueryReceivedHandler queryReceived;
		public event QueryReceivedHandler QueryReceived 
		{
			add
			{
				lock(this)
				{
					queryReceived += value; 
				}
			}
			remove
			{
				lock(this)
				{
					queryReceived -= value; 
				}
			}
		}

		/// <summary>
		/// Raises QueryReceived with this form as sender and does nothing when nobody subscribed;
		/// tempchat_QueryReceived calls it before updating the tree.
		/// </summary>
		protected virtual  void OnQueryReceived(QueryEventArgs e)
		{
			if (queryReceived != null)
			{
				queryReceived(this, e);
			}
		}

        // Handler für Exit request

		public delegate void QueryStopReceivedHandler(object sender, QueryEventArgs e);
		private QueryStopReceivedHandler queryStopReceived;
		public event QueryStopReceivedHandler QueryStopReceived 
		{
			add
			{
				lock(this)
				{
					queryStopReceived += value; 
				}
			}
			remove
			{
				lock(this)
				{
					queryStopReceived -= value; 
				}
			}
		}

		protected virtual  void OnQueryStopReceived(QueryEventArgs e)
		{
			if (queryStopReceived != null)
			{
				queryStopReceived(this, e);
			}
		}

		/// <summary>
		/// Event data for ReleaseActivated and ReleaseStopped, adding the Chat's tree control tc to
		/// the contact fields; unlike the other fields, SessionID can be reassigned after
		/// construction.
		/// </summary>
		public class ReleaseEventArgs : EventArgs
		{
			public readonly Crownwood.DotNetMagic.Controls.TreeControl tc;
			public readonly string name;
			public readonly string ip;
			public readonly int    wwwport;
			public readonly int    ftpport;
			public readonly string Password;
			public string SessionID;
			
			public ReleaseEventArgs(string name, string ip, Crownwood.DotNetMagic.Controls.TreeControl tc, int wwwport, int ftpport, string Password, string SessionID)
			{
				this.name    = name;
				this.ip      = ip;
				this.wwwport = wwwport;
				this.ftpport = ftpport;
				this.tc      = tc;
				this.Password = Password;
				this.SessionID = SessionID;
			}
		}

		// Handler für Enter request

		public delegate void ReleaseActivatedHandler(object sender, ReleaseEventArgs e);
		/// <summary>
		/// Backing delegate for ReleaseActivated, guarded by the same lock as queryReceived.
		/// </summary>
		private ReleaseActivatedHandler releaseActivated;
		public event ReleaseActivatedHandler ReleaseActivated 
		{
			add
			{
				lock(this)
				{
					releaseActivated += value; 
				}
			}
			remove
			{
				lock(this)
				{
					releaseActivated -= value; 
				}
			}
		}

		/// <summary>
		/// Called from tempchat_ReleaseActivated, so subscribers of this form hear about a release
		/// from any Chat the form created.
		/// </summary>
		protected virtual  void OnReleaseActivated(ReleaseEventArgs e)
		{
			if (releaseActivated != null)
			{
				releaseActivated(this, e);
			}
		}

		// Handler für Exit request

		public delegate void ReleaseStoppedHandler(object sender, ReleaseEventArgs e);
		private ReleaseStoppedHandler releaseStopped;
		public event ReleaseStoppedHandler ReleaseStopped 
		{
			add
			{
				lock(this)
				{
					releaseStopped += value; 
				}
			}
			remove
			{
				lock(this)
				{
					releaseStopped -= value; 
				}
			}
		}

		/// <summary>
		/// Called from tempchat_ReleaseStopped before the red marker node is removed.
		/// </summary>
		protected virtual  void OnReleaseStopped(ReleaseEventArgs e)
		{
			if (releaseStopped != null)
			{
				releaseStopped(this, e);
			}
		}

        /// <summary>
        /// Resource lookup for the chosen language; the user-visible strings come from it, and it
        /// is handed to each dialog and Chat.
        /// </summary>
        private ResManagement myRM = null;

		/// <summary>
		/// Created at each login on the first local address and serverPort and stopped at logout;
		/// mainRun blocks on it.
		/// </summary>
		private MyTcpListener listener = null;
		/// <summary>
		/// Keeps mainRun accepting; btnLogin_Click sets it true before starting the thread, and
		/// btnLogout_Click sets it false before stopping the listener so the loop exits once
		/// AcceptSocket fails.
		/// </summary>
		private bool loop = true;

		/// <summary>
		/// Logon server address, replaced by loadSettings on startup and by the server dialog;
		/// every login, ping, logout, contact and removal message goes to it.
		/// </summary>
		public string serverAddress = "192.168.0.212";
		/// <summary>
		/// Port of the logon server; the same number is also the local port the listener binds at
		/// login.
		/// </summary>
		private int serverPort = 5555;
		/// <summary>
		/// Relay server addresses as strings, replaced at login by the list the Login dialog
		/// returns; they are tried in order when a contact cannot be reached directly.
		/// </summary>
		private ArrayList router = new ArrayList();
		/// <summary>
		/// Port each relay is first contacted on; the relay answers with the port for the actual
		/// chat connection.
		/// </summary>
		private int routerPort = 5556;
		private Crownwood.DotNetMagic.Menus.MenuControl menuControl1;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuOptions;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuHelp;
		private Crownwood.DotNetMagic.Controls.ToolControl toolControl1;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnLogin;
        private Crownwood.DotNetMagic.Controls.TreeControl treeControl1;
		private Node nodeOnline;
		private Node nodeOffline;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnLogout;
		private System.Windows.Forms.Timer timerCheck;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnAddContact;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuUserdetails;
		Crownwood.DotNetMagic.Controls.TreeControl tcPath;
		/// <summary>
		/// Set in the constructor when ZalreVel.xml enables the feature; only then does the
		/// constructor load saved settings.
		/// </summary>
		public bool check = false;
		private string language = "de";

		public string WWWPort = "";
		public string FTPPort = "";
		public string SessionID = "";

		/// <summary>
		/// When true, loadSettings(true) presses login by itself; set from the Login dialog's
		/// checkbox and cleared on logout.
		/// </summary>
		private bool autologin = false;
		/// <summary>
		/// True between a successful login and logout; most menu commands and the ping timer do
		/// nothing or show an error while it is false.
		/// </summary>
		public bool online = false;
		private string user = "";
		private string pwd = "";
		/// <summary>
		/// Connected contacts by name, each a contact with its endpoint (null for those opened
		/// through a ping relay); the status menu commands walk its keys to reach chatWindows.
		/// </summary>
		private Hashtable onUsers = new Hashtable();
		/// <summary>
		/// Chat window per contact name; this table, onUsers and the Online nodes are updated
		/// together when a contact connects or leaves.
		/// </summary>
		private Hashtable chatWindows = new Hashtable();
		/// <summary>
		/// Names whose contact requests are refused without asking; saved and loaded with the user
		/// settings and listed under nodeBanned.
		/// </summary>
		private ArrayList blacklist = new ArrayList();
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuServer;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonWithStyle2;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonWithStyle1;
        /// <summary>
        /// Queue of accepted or freshly dialled sockets, filled by mainRun and btnAddContact_Click
        /// and drained by timerCheck_Tick so each Chat window is built on the UI thread.
        /// </summary>
        private ArrayList toDoList = new ArrayList();
		private XPPanel.XPPanel xpPanContact;
		private XPPanel.XPPanel xpPanRights;
		private System.Windows.Forms.Label groupContacts;
		private System.Windows.Forms.Label lbPath;
		private Crownwood.DotNetMagic.Controls.TabControl tabStructur;
		private Crownwood.DotNetMagic.Controls.TabPage tabPage1;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnHide;
		private Crownwood.DotNetMagic.Controls.StatusBarControl statusBar1;
		private Crownwood.DotNetMagic.Controls.StatusPanel statusPanel1;
		private Crownwood.DotNetMagic.Controls.StatusPanel statusPanel2;
		private System.Windows.Forms.Panel panRightsMain;
		private System.Windows.Forms.Panel panRightsMainFill;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panContactsMain;
		private System.Windows.Forms.Panel panContactsMainFill;
		private bool _bRightsVisible = true;
		/// <summary>
		/// A queued connection: name is empty for sockets accepted by the listener and holds the
		/// contact for sockets dialled from the add-contact dialog; IsRunning marks an item
		/// timerCheck has already begun.
		/// </summary>
		public struct toDoItem
		{
			public Socket connection;
			public string name;
			public string text;
			public bool   IsRunning;
			public bool   hidden;

			public toDoItem(string name, string text)
			{
				this.name   = name;
				this.text   = text;
				IsRunning   = false;
				hidden      = false;
				connection  = null;
			}
		}
		public struct toFireEvent
		{
			public string contactname;
			public string ip;
			public int wwwport;
			public int ftpport;
			public string SessionID;
			public string password;
			public bool start;
			public bool IsRunning;

			public toFireEvent(string contactname, 
							   string ip,
							   int wwwport, int ftpport, string SessionID, string password,
							   bool start)
			{
				this.contactname = contactname;
				this.ip = ip;
				this.wwwport = wwwport;
				this.ftpport = ftpport;
                this.SessionID = SessionID;
				this.password = password;
				this.start = start;
				IsRunning       = false;
			}
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuStatus;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuStatusOnline;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuStatusBusy;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuStatusAway;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuStatusOffline;
		private ImageList imgStatus;
		private System.Windows.Forms.Timer timerPing;
		private Node nodeBanned;
		private Crownwood.DotNetMagic.Menus.MenuCommand mnuBanned;
		/// <summary>
		/// Callback from the creator, called with a "contact|endpoint" string as sender when a
		/// contact's search rights must be closed locally.
		/// </summary>
		EventHandler CloseLokal;
		
		/// <summary>
		/// Stores the ports, session and callback that every Chat receives, picks the UI culture,
		/// reads the feature switch, builds the controls and localizes them.
		/// </summary>
		public SvizzShare(string language, string _WWWPort, string _FTPPort, string _SessionID, EventHandler _CloseLokal)
		{
			this.language   = language.ToLower();
			this.WWWPort    = _WWWPort;
			this.FTPPort    = _FTPPort;
			this.SessionID  = _SessionID;
			this.CloseLokal = _CloseLokal;

            // The "Share" argument selects the resource set; myRM.TheLanguage then drives the
            // culture below, and an unknown culture name is swallowed by the empty catch.
            myRM = new ResManagement(language,"Share");

            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(myRM.TheLanguage.ToLower());
            }
            catch
            {

            }

			// The switch file sits next to the executable; a missing file, unreadable XML or a
			// missing SvizzShare element all leave check false.
			string filename = System.Windows.Forms.Application.StartupPath + "\\ZalreVel.xml";
			try
			{
				if (File.Exists(filename))
				{
					StreamReader r = File.OpenText(filename);
					string allLines = r.ReadToEnd();
					r.Close();
					G10XmlDocument doc = new G10XmlDocument();
					doc.LoadXml(allLines);

					// Only the exact text "enabled" in the first SvizzShare element turns the
					// feature on; any other text, including a different case, leaves it off.
					if (doc.GetElementsByTagName("SvizzShare")[0].InnerText == "enabled")
					{
						check = true;
					}
				}
			}
			catch
			{
			}

			InitializeComponent();
			// the status images (0 online, 1 offline, 2 away, 3 busy), as the image stream is not read under Mono
			for (int i = 0; i < 4; i++)
				imgStatus.Images.Add((Image)new System.Resources.ResourceManager(typeof(SvizzShare)).GetObject("imgStatus" + i));

			LocalizeForm();
			// The saved settings check the shared folders and may sign in, so they load once the controls exist.
			if (check)
				this.loadSettings(true);
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Logging out first lets contacts and the server be told while the controls still
			// exist; DoEvents lets pending messages from that run before the components are
			// disposed.
			if (online)
			{
				btnLogout_Click(null,null);

				System.Windows.Forms.Application.DoEvents();
			}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SvizzShare));
			this.buttonWithStyle2 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.buttonWithStyle1 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.tcPath = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.treeControl1 = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.nodeOnline = new Crownwood.DotNetMagic.Controls.Node();
			this.nodeOffline = new Crownwood.DotNetMagic.Controls.Node();
			this.nodeBanned = new Crownwood.DotNetMagic.Controls.Node();
			this.menuControl1 = new Crownwood.DotNetMagic.Menus.MenuControl();
			this.mnuStatus = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuStatusOffline = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuStatusOnline = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuStatusBusy = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuStatusAway = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuOptions = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuUserdetails = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuServer = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuBanned = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.mnuHelp = new Crownwood.DotNetMagic.Menus.MenuCommand();
			this.toolControl1 = new Crownwood.DotNetMagic.Controls.ToolControl();
			this.btnLogin = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.btnLogout = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.btnAddContact = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.timerCheck = new System.Windows.Forms.Timer(this.components);
			this.xpPanContact = new XPPanel.XPPanel();
			this.btnHide = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.groupContacts = new System.Windows.Forms.Label();
			this.xpPanRights = new XPPanel.XPPanel();
			this.lbPath = new System.Windows.Forms.Label();
			this.tabStructur = new Crownwood.DotNetMagic.Controls.TabControl();
			this.tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage();
			this.statusBar1 = new Crownwood.DotNetMagic.Controls.StatusBarControl();
			this.statusPanel1 = new Crownwood.DotNetMagic.Controls.StatusPanel();
			this.statusPanel2 = new Crownwood.DotNetMagic.Controls.StatusPanel();
			this.panRightsMain = new System.Windows.Forms.Panel();
			this.panRightsMainFill = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panContactsMain = new System.Windows.Forms.Panel();
			this.panContactsMainFill = new System.Windows.Forms.Panel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.imgStatus = new System.Windows.Forms.ImageList(this.components);
			this.timerPing = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.toolControl1)).BeginInit();
            this.xpPanContact.SuspendLayout();
            this.xpPanRights.SuspendLayout();
            this.tabStructur.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panRightsMain.SuspendLayout();
            this.panRightsMainFill.SuspendLayout();
            this.panContactsMain.SuspendLayout();
            this.panContactsMainFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonWithStyle2
            // 
            this.buttonWithStyle2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.buttonWithStyle2.BackColor = System.Drawing.Color.Transparent;
            this.buttonWithStyle2.Image = ((System.Drawing.Image)(resources.GetObject("buttonWithStyle2.Image")));
            this.buttonWithStyle2.Location = new System.Drawing.Point(32, 2);
            this.buttonWithStyle2.Name = "buttonWithStyle2";
            this.buttonWithStyle2.Size = new System.Drawing.Size(20, 20);
            this.buttonWithStyle2.TabIndex = 11;
            this.buttonWithStyle2.Click += new System.EventHandler(this.buttonWithStyle2_Click);
            // 
            // buttonWithStyle1
            // 
            this.buttonWithStyle1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.buttonWithStyle1.BackColor = System.Drawing.Color.Transparent;
            this.buttonWithStyle1.Image = ((System.Drawing.Image)(resources.GetObject("buttonWithStyle1.Image")));
            this.buttonWithStyle1.Location = new System.Drawing.Point(8, 2);
            this.buttonWithStyle1.Name = "buttonWithStyle1";
            this.buttonWithStyle1.Size = new System.Drawing.Size(20, 20);
            this.buttonWithStyle1.TabIndex = 10;
            this.buttonWithStyle1.Click += new System.EventHandler(this.buttonWithStyle1_Click);
            // 
            // tcPath
            // 
            this.tcPath.AutoEdit = false;
            this.tcPath.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.Check;
            this.tcPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPath.FocusNode = null;
            this.tcPath.GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.tcPath.HotBackColor = System.Drawing.Color.Empty;
            this.tcPath.HotForeColor = System.Drawing.Color.Empty;
            this.tcPath.LabelEdit = false;
            this.tcPath.Location = new System.Drawing.Point(0, 0);
            this.tcPath.Name = "tcPath";
            this.tcPath.SelectedNode = null;
            this.tcPath.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.tcPath.Size = new System.Drawing.Size(54, 276);
            this.tcPath.TabIndex = 0;
            this.tcPath.Text = "treeControl2";
            // 
            // treeControl1
            // 
            this.treeControl1.AllowDrop = true;
            this.treeControl1.AutoEdit = false;
            this.treeControl1.BoxVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.HideAll;
            this.treeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeControl1.FocusNode = null;
            this.treeControl1.GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.treeControl1.HotBackColor = System.Drawing.Color.Empty;
            this.treeControl1.HotForeColor = System.Drawing.Color.Empty;
            this.treeControl1.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.HideChild;
            this.treeControl1.Location = new System.Drawing.Point(0, 0);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.Nodes.AddRange(new Crownwood.DotNetMagic.Controls.Node[] {
            this.nodeOnline,
            this.nodeOffline,
            this.nodeBanned});
            this.treeControl1.SelectedNode = null;
            this.treeControl1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.treeControl1.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.NodeOnly;
            this.treeControl1.Size = new System.Drawing.Size(285, 301);
            this.treeControl1.TabIndex = 0;
            this.treeControl1.Text = "treeControl1";
            this.treeControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeControl1_MouseDown);
            this.treeControl1.NodeDragEnter += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.treeControl1_NodeDragEnter);
            this.treeControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeControl1_DragEnter);
            this.treeControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeControl1_DragEnter);
            this.treeControl1.DoubleClick += new System.EventHandler(this.treeControl1_DoubleClick);
            this.treeControl1.NodeDragOver += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.treeControl1_NodeDragEnter);
            this.treeControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeControl1_KeyDown);
            this.treeControl1.NodeDragDrop += new Crownwood.DotNetMagic.Controls.NodeDragDropEventHandler(this.treeControl1_NodeDragDrop);
            // 
            // nodeOnline
            // 
            this.nodeOnline.Checked = false;
            this.nodeOnline.Image = ((System.Drawing.Image)(resources.GetObject("nodeOnline.Image")));
            this.nodeOnline.NodeFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nodeOnline.Text = "Online";
            // 
            // nodeOffline
            // 
            this.nodeOffline.Checked = false;
            this.nodeOffline.Image = ((System.Drawing.Image)(resources.GetObject("nodeOffline.Image")));
            this.nodeOffline.NodeFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nodeOffline.Text = "Offline";
            // 
            // nodeBanned
            // 
            this.nodeBanned.Checked = false;
            this.nodeBanned.Image = ((System.Drawing.Image)(resources.GetObject("nodeBanned.Image")));
            this.nodeBanned.NodeFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nodeBanned.Text = "Banned";
            // 
            // menuControl1
            // 
            this.menuControl1.AllowLayered = true;
            this.menuControl1.AnimateStyle = Crownwood.DotNetMagic.Menus.Animation.SystemDefault;
            this.menuControl1.AnimateTime = 100;
            this.menuControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.menuControl1.Direction = Crownwood.DotNetMagic.Common.LayoutDirection.Horizontal;
            this.menuControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuControl1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
            this.menuControl1.HighlightTextColor = System.Drawing.SystemColors.MenuText;
            this.menuControl1.IgnoreF10 = false;
            this.menuControl1.Location = new System.Drawing.Point(0, 0);
            this.menuControl1.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
            this.mnuStatus,
            this.mnuOptions,
            this.mnuHelp});
            this.menuControl1.Name = "menuControl1";
            this.menuControl1.Size = new System.Drawing.Size(344, 25);
            this.menuControl1.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
            this.menuControl1.TabIndex = 2;
            this.menuControl1.TabStop = false;
            this.menuControl1.Text = "menuControl1";
            // 
            // mnuStatus
            // 
            this.mnuStatus.Description = "Menu";
            this.mnuStatus.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
            this.mnuStatusOffline,
            this.mnuStatusOnline,
            this.mnuStatusBusy,
            this.mnuStatusAway});
            this.mnuStatus.Text = "Status";
            // 
            // mnuStatusOffline
            // 
            this.mnuStatusOffline.Checked = true;
            this.mnuStatusOffline.Description = "Menu";
            this.mnuStatusOffline.Text = "Offline";
            this.mnuStatusOffline.Click += new System.EventHandler(this.mnuStatusOffline_Click);
            // 
            // mnuStatusOnline
            // 
            this.mnuStatusOnline.Description = "Menu";
            this.mnuStatusOnline.Text = "Online";
            this.mnuStatusOnline.Click += new System.EventHandler(this.mnuStatusOnline_Click);
            // 
            // mnuStatusBusy
            // 
            this.mnuStatusBusy.Description = "Menu";
            this.mnuStatusBusy.Text = "Beschäftigt";
            this.mnuStatusBusy.Click += new System.EventHandler(this.mnuStatusBusy_Click);
            // 
            // mnuStatusAway
            // 
            this.mnuStatusAway.Description = "Menu";
            this.mnuStatusAway.Text = "Abwesend";
            this.mnuStatusAway.Click += new System.EventHandler(this.mnuStatusAway_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Description = "Menu";
            this.mnuOptions.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
            this.mnuUserdetails,
            this.mnuServer,
            this.mnuBanned});
            this.mnuOptions.Text = "Optionen";
            // 
            // mnuUserdetails
            // 
            this.mnuUserdetails.Description = "Menu";
            this.mnuUserdetails.Text = "Benutzerdaten";
            this.mnuUserdetails.Click += new System.EventHandler(this.mnuUserdetails_Click);
            // 
            // mnuServer
            // 
            this.mnuServer.Description = "Menu";
            this.mnuServer.Text = "Server";
            this.mnuServer.Click += new System.EventHandler(this.mnuServer_Click);
            // 
            // mnuBanned
            // 
            this.mnuBanned.Checked = true;
            this.mnuBanned.Description = "Menu";
            this.mnuBanned.Text = "Gesperrte zeigen";
            this.mnuBanned.Click += new System.EventHandler(this.mnuBanned_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Description = "Menu";
            this.mnuHelp.Text = "Hilfe";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // toolControl1
            // 
            this.toolControl1.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.btnLogin,
            this.btnLogout,
            this.btnAddContact});
            this.toolControl1.Location = new System.Drawing.Point(0, 25);
            this.toolControl1.Name = "toolControl1";
            this.toolControl1.Size = new System.Drawing.Size(344, 26);
            this.toolControl1.TabIndex = 3;
            // 
            // btnLogin
            // 
            this.btnLogin.Image = ((System.Drawing.Image)(resources.GetObject("btnLogin.Image")));
            this.btnLogin.Tag = null;
            this.btnLogin.Text = "Anmelden";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Image = ((System.Drawing.Image)(resources.GetObject("btnLogout.Image")));
            this.btnLogout.Tag = null;
            this.btnLogout.Text = "Abmelden";
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnAddContact
            // 
            this.btnAddContact.Image = ((System.Drawing.Image)(resources.GetObject("btnAddContact.Image")));
            this.btnAddContact.Tag = null;
            this.btnAddContact.Text = "Kontakt hinzufügen";
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // timerCheck
            // 
            this.timerCheck.Interval = 500;
            this.timerCheck.Tick += new System.EventHandler(this.timerCheck_Tick);
            // 
            // xpPanContact
            // 
            this.xpPanContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("xpPanContact.BackgroundImage")));
            this.xpPanContact.Controls.Add(this.btnHide);
            this.xpPanContact.Controls.Add(this.groupContacts);
            this.xpPanContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpPanContact.Farbe1 = System.Drawing.SystemColors.ControlDarkDark;
            this.xpPanContact.Farbe2 = System.Drawing.SystemColors.ControlLight;
            this.xpPanContact.is3Dimensional = true;
            this.xpPanContact.isHorizontal = false;
            this.xpPanContact.Location = new System.Drawing.Point(0, 0);
            this.xpPanContact.Name = "xpPanContact";
            this.xpPanContact.Size = new System.Drawing.Size(285, 24);
            this.xpPanContact.TabIndex = 0;
            this.xpPanContact.XPStyle = true;
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.btnHide.BackColor = System.Drawing.Color.Transparent;
            this.btnHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnHide.Location = new System.Drawing.Point(260, 2);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(20, 20);
            this.btnHide.TabIndex = 11;
            this.btnHide.Text = ">>";
            this.btnHide.Visible = false;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // groupContacts
            // 
            this.groupContacts.BackColor = System.Drawing.Color.Transparent;
            this.groupContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupContacts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupContacts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupContacts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupContacts.Location = new System.Drawing.Point(0, 0);
            this.groupContacts.Name = "groupContacts";
            this.groupContacts.Size = new System.Drawing.Size(285, 24);
            this.groupContacts.TabIndex = 1;
            this.groupContacts.Text = " Kontakte";
            this.groupContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpPanRights
            // 
            this.xpPanRights.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("xpPanRights.BackgroundImage")));
            this.xpPanRights.Controls.Add(this.buttonWithStyle2);
            this.xpPanRights.Controls.Add(this.buttonWithStyle1);
            this.xpPanRights.Controls.Add(this.lbPath);
            this.xpPanRights.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpPanRights.Farbe1 = System.Drawing.SystemColors.ControlDarkDark;
            this.xpPanRights.Farbe2 = System.Drawing.SystemColors.ControlLight;
            this.xpPanRights.is3Dimensional = true;
            this.xpPanRights.isHorizontal = false;
            this.xpPanRights.Location = new System.Drawing.Point(0, 0);
            this.xpPanRights.Name = "xpPanRights";
            this.xpPanRights.Size = new System.Drawing.Size(56, 24);
            this.xpPanRights.TabIndex = 1;
            this.xpPanRights.XPStyle = true;
            // 
            // lbPath
            // 
            this.lbPath.BackColor = System.Drawing.Color.Transparent;
            this.lbPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbPath.Location = new System.Drawing.Point(0, 0);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(56, 24);
            this.lbPath.TabIndex = 1;
            this.lbPath.Text = " Allg.Berechtigung:";
            this.lbPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabStructur
            // 
            this.tabStructur.AllowDragReorder = false;
            this.tabStructur.AllowDrop = false;
            this.tabStructur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStructur.Location = new System.Drawing.Point(0, 0);
            this.tabStructur.Name = "tabStructur";
            this.tabStructur.OfficeDockSides = false;
            this.tabStructur.PositionTop = true;
            this.tabStructur.SelectedIndex = 0;
            this.tabStructur.Size = new System.Drawing.Size(56, 301);
            this.tabStructur.TabIndex = 35;
            this.tabStructur.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPage1});
            this.tabStructur.TextTips = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tcPath);
            this.tabPage1.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Location = new System.Drawing.Point(1, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPage1.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPage1.Size = new System.Drawing.Size(54, 276);
            this.tabPage1.TabIndex = 12;
            this.tabPage1.Title = "My structure";
            this.tabPage1.ToolTip = "My structure";
            this.tabPage1.Visible = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 376);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.StatusPanels.AddRange(new Crownwood.DotNetMagic.Controls.StatusPanel[] {
            this.statusPanel1,
            this.statusPanel2});
            this.statusBar1.Size = new System.Drawing.Size(344, 22);
            this.statusBar1.TabIndex = 13;
            // 
            // statusPanel1
            // 
            this.statusPanel1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.statusPanel1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.statusPanel1.AutoSizing = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusPanel1.Location = new System.Drawing.Point(2, 2);
            this.statusPanel1.Name = "statusPanel1";
            this.statusPanel1.RequestedWidth = 350;
            this.statusPanel1.Size = new System.Drawing.Size(186, 16);
            this.statusPanel1.TabIndex = 0;
            this.statusPanel1.Text = "Status: Disconnected";
            // 
            // statusPanel2
            // 
            this.statusPanel2.Alignment = System.Drawing.StringAlignment.Far;
            this.statusPanel2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.statusPanel2.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.statusPanel2.Location = new System.Drawing.Point(2, 2);
            this.statusPanel2.Name = "statusPanel2";
            this.statusPanel2.RequestedWidth = 130;
            this.statusPanel2.Size = new System.Drawing.Size(130, 16);
            this.statusPanel2.TabIndex = 0;
            this.statusPanel2.Text = "(c) BrameRia";
            // 
            // panRightsMain
            // 
            this.panRightsMain.Controls.Add(this.panRightsMainFill);
            this.panRightsMain.Controls.Add(this.xpPanRights);
            this.panRightsMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRightsMain.Location = new System.Drawing.Point(288, 51);
            this.panRightsMain.Name = "panRightsMain";
            this.panRightsMain.Size = new System.Drawing.Size(56, 325);
            this.panRightsMain.TabIndex = 14;
            this.panRightsMain.Visible = false;
            // 
            // panRightsMainFill
            // 
            this.panRightsMainFill.Controls.Add(this.tabStructur);
            this.panRightsMainFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRightsMainFill.Location = new System.Drawing.Point(0, 24);
            this.panRightsMainFill.Name = "panRightsMainFill";
            this.panRightsMainFill.Size = new System.Drawing.Size(56, 301);
            this.panRightsMainFill.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(285, 51);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 325);
            this.splitter1.TabIndex = 15;
            this.splitter1.TabStop = false;
            this.splitter1.Visible = false;
            // 
            // panContactsMain
            // 
            this.panContactsMain.Controls.Add(this.panContactsMainFill);
            this.panContactsMain.Controls.Add(this.xpPanContact);
            this.panContactsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContactsMain.Location = new System.Drawing.Point(0, 51);
            this.panContactsMain.Name = "panContactsMain";
            this.panContactsMain.Size = new System.Drawing.Size(285, 325);
            this.panContactsMain.TabIndex = 16;
            // 
            // panContactsMainFill
            // 
            this.panContactsMainFill.Controls.Add(this.treeControl1);
            this.panContactsMainFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContactsMainFill.Location = new System.Drawing.Point(0, 24);
            this.panContactsMainFill.Name = "panContactsMainFill";
            this.panContactsMainFill.Size = new System.Drawing.Size(285, 301);
            this.panContactsMainFill.TabIndex = 1;
            // 
            // imgStatus
            // 
            this.imgStatus.ImageSize = new System.Drawing.Size(17, 17);
            this.imgStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgStatus.ImageStream")));
            this.imgStatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerPing
            // 
            this.timerPing.Interval = 60000;
            this.timerPing.Tick += new System.EventHandler(this.timerPing_Tick);
            // 
            // SvizzShare
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(344, 398);
            this.Controls.Add(this.panContactsMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panRightsMain);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolControl1);
            this.Controls.Add(this.menuControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SvizzShare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EVVAREL Share Center";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SvizzShare_Closing);
            this.Load += new System.EventHandler(this.SvizzShare_Load);
            ((System.ComponentModel.ISupportInitialize)(this.toolControl1)).EndInit();
            this.xpPanContact.ResumeLayout(false);
            this.xpPanRights.ResumeLayout(false);
            this.tabStructur.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panRightsMain.ResumeLayout(false);
            this.panRightsMainFill.ResumeLayout(false);
            this.panContactsMain.ResumeLayout(false);
            this.panContactsMainFill.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region local variables for Tcp Listener & connection pool
		/// <summary>
		/// NetworkStream that also exposes the remote end point of its socket.
		/// </summary>
		public class MyNetworkStream : NetworkStream
		{
			public MyNetworkStream(Socket socket) : base(socket)
			{
			}

			public MyNetworkStream(Socket socket, bool ownsSocket) : base(socket, ownsSocket) 
			{
			}

			public MyNetworkStream(Socket socket, FileAccess access) : base (socket, access)
			{
			}

			public MyNetworkStream(Socket socket, FileAccess access, bool ownsSocket) : base (socket, access, ownsSocket) 
			{
			}

			/// <summary>
			/// Casts the socket's remote end point, which for a TCP socket is an IPEndPoint.
			/// </summary>
			public IPEndPoint getIPEndPoint()
			{
				return (IPEndPoint) Socket.RemoteEndPoint;
			}
		}
		/// <summary>
		/// TcpListener whose socket allows address reuse, so a new listener can bind the local port
		/// again after a logout and a new login.
		/// </summary>
		private class MyTcpListener : TcpListener
		{
			public MyTcpListener(IPEndPoint ep) : base(ep)
			{
				this.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
			}
		}
		#endregion

		#region click handler
		/// <summary>
		/// Shows the Login dialog and, when it succeeds, fills the contact tree, opens a hidden
		/// Chat to each contact the server reports online, restores the per-user settings and
		/// starts the listener thread and both timers. Each online contact is tried directly first
		/// and through the relay list when that fails; an exception for one contact skips only that
		/// contact.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{				
			if (!online)
			{
				// The saved user, password and autologin flag prefill the dialog; it returns the
				// contact list, the online contacts with their endpoints and the relay list.
				Login login = new Login(serverAddress, serverPort, myRM, user, pwd, autologin);
				login.ShowDialog();
				if (login.ok)
				{
					this.user = login.user;
					this.pwd  = login.pwd;
					this.router = login.router;

					// write contacts from server
					nodeOffline.Nodes.Clear();
					// Every contact starts under Offline with the offline image; contacts found
					// online below are moved out of here.
					foreach (string contact in login.contacts)
					{
						Node tempnode = new Node();
						tempnode.Text = contact;
                        tempnode.Image = imgStatus.Images[1];
						nodeOffline.Nodes.Add(tempnode);
					}

					// write users currently online from response message of the server
					onUsers.Clear();

					// The first address of this host becomes the listener's endpoint; on a machine
					// with several addresses only that one accepts chats.
					IPHostEntry H = Dns.Resolve (Dns.GetHostName ());

					// create local endpoint for accepting conversations
					IPEndPoint lep = new IPEndPoint(H.AddressList[0], serverPort);

					// loop over all users currently online
					foreach (contact activeUser in login.online)
					{
						// if there is an active user, start socket to contact other user
						try
						{
							// create a temporary socket
							Socket tempsoc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
							// Receive and send timeouts are in milliseconds, so 10000000 is
							// roughly 2.8 hours, and both buffers are 5000 bytes; every chat
							// socket in this class gets the same settings.
							tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
							tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
							tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
							tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
							tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
							// Stays null only if both the direct and the relayed attempt throw, in
							// which case the outer catch skips this contact.
							Chat tempchat = null;
							try
							{
								// connect to remote user
								tempsoc.Connect(activeUser.endpoint);
								// The direct connection succeeded, so the chat runs over this
								// socket with no relay involved.
								tempchat = new Chat(tempsoc, activeUser.name, user, this.tcPath, myRM, this.WWWPort, this.FTPPort, this.SessionID);
							}
							catch
							{
								// A fresh socket is created for the relay instead of reusing the
								// one whose Connect failed.
								tempsoc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
								// loop over all root servers until a successfull connection can be established
								int ii = 0;
								// ii ends at the index of the first relay that accepted the
								// connection; that same relay is used for the second connection
								// below.
								bool isOK = false;
								// Relays are tried in list order; an empty list goes straight to
								// the check below.
								while ((!isOK) && (ii < router.Count))
								{
									try
									{
										tempsoc.Connect(new IPEndPoint(IPAddress.Parse((string)router[ii]), routerPort));
										isOK = true;
									}
									catch
									{
										ii++;
									}
								}
								// maybe the connection could't be established
								if (!isOK)
								{
									// No relay was reachable, so this contact stays offline and
									// the loop moves to the next one.
									continue;
								}

								// send routing request
								byte[] wbytes = getCryptBytes("ROUTINGREQUEST" + "#" + this.user + "#" + activeUser.name);
								// The relay is told who asks for whom, as one CRLF-terminated line
								// from getCryptBytes.
								tempsoc.Send(wbytes);
								MyNetworkStream   tempstream = new MyNetworkStream(tempsoc);
								// The first line read here is cut after its eighth character and
								// the rest parsed as the chat port, so a reply whose text after
								// the eighth character is 7000 gives port 7000; a missing or
								// non-numeric reply throws and the contact is skipped.
								StreamReader      tempreader = new StreamReader(tempstream);

								// read router-like response and extract port
								int port = Convert.ToInt32(tempreader.ReadLine().Substring(8));
								// The reader, stream and socket of the port query are closed
								// before the chat connection is opened.
								tempreader.Close();
								tempstream.Close();
								tempsoc.Close();

								// establish acceptance connection
								tempsoc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
								tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
								// The second connection goes to the same relay at the port it
								// handed out, and the Chat below runs over it.
								tempsoc.Connect(new IPEndPoint(IPAddress.Parse((string)router[ii]), port));

								tempchat = new Chat(tempsoc, activeUser.name, user, this.tcPath, myRM, this.WWWPort, this.FTPPort, this.SessionID);
								tempchat.txtChat.AppendText("\n" + myRM.GetString("G10SvizzShare.ChatConnecting") + "\n");
								tempchat.btnSend.Enabled = false;
								

								// send back stop message to the router
								IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
								// The logon server gets the same routing request followed by
								// STOP#, which closes every exchange with that server in this
								// class.
								Socket sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
								sendSocket.Connect(ep);
								tempstream = new MyNetworkStream(sendSocket);
								wbytes = getCryptBytes("ROUTINGREQUEST" + "#" + this.user + "#" + activeUser.name);
								tempstream.Write(wbytes, 0, wbytes.Length);
								wbytes = getCryptBytes("STOP#");
								tempstream.Write(wbytes, 0, wbytes.Length);
				  				sendSocket.Close();
							}
							// Every Chat the form creates gets these six handlers, so its events
							// update this form's tree and tables.
							tempchat.ReleaseActivated += new Chat.ReleaseActivatedHandler(tempchat_ReleaseActivated);
							tempchat.ReleaseStopped   += new Chat.ReleaseStoppedHandler(tempchat_ReleaseStopped);
							tempchat.QueryReceived    += new Chat.QueryReceivedHandler(tempchat_QueryReceived);
							tempchat.QueryStopReceived += new Chat.QueryStopReceivedHandler(tempchat_QueryStopReceived);
							tempchat.LogoutReceived    += new Chat.LogoutReceivedHandler(tempchat_LogoutReceived);
							tempchat.StatusChanged     += new Chat.StatusChangedHandler(tempchat_StatusChanged);
							// CreateControl builds the window handle without showing the window;
							// it stays hidden until the contact is opened from the tree.
							tempchat.CreateControl();
							tempchat.Visible = false;

							// written stays true only when the contact is not in the Offline list,
							// marking a stranger who must be confirmed; a known contact is just
							// moved to Online.
							bool written = true;
							foreach (Node templocalNode in nodeOffline.Nodes)
							{
								if (templocalNode.Text == activeUser.name)
								{
									nodeOffline.Nodes.Remove(templocalNode);
									
									written = false;
									break;
								}
							}
			
							// is user in the blacklist?
							if (written)
							{
								// connect to logon server
								IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
								Socket sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
								sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
								sendSocket.Connect(ep);
								MyNetworkStream tempstream = new MyNetworkStream(sendSocket);
								byte[] wbytes;
								// accept is cleared by a refusal, whether chosen in the prompt or
								// forced by the blacklist, and the new Chat is then shut down.
								bool accept = true;

								// if user is not blocked
								if (!blacklist.Contains(activeUser.name))
								{
									// The prompt blocks until answered; the logon server gets
									// CONTACTACK# or CONTACTREFUSED# with the other name first and
									// this user second.
									if (MessageBox.Show(activeUser.name + myRM.GetString("G10SvizzShare.contactRequest1"),myRM.GetString("G10SvizzShare.contactRequest2"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
									{
										wbytes = getCryptBytes("CONTACTACK#" + activeUser.name + "#" + this.user);
										tempstream.Write(wbytes, 0, wbytes.Length);
									}
									else
									{
										wbytes = getCryptBytes("CONTACTREFUSED#" + activeUser.name + "#" + this.user);
										tempstream.Write(wbytes, 0, wbytes.Length);
										accept = false;
									}
								}
								else
								{
									wbytes = getCryptBytes("CONTACTREFUSED#" + activeUser.name + "#" + this.user);
									tempstream.Write(wbytes, 0, wbytes.Length);
									accept = false;
								}

								// no chatting is wanted
								if (!accept)
								{
									// Shutdown follows the logout sequence: close local search
									// rights, clear the release box, pump messages and wait one
									// second, then send LOGOUT# and close; any failure is ignored.
									try
									{
										if (tempchat._bHasSearchRight)
										{
											Object data = (Object)(tempchat.contactname + "|" + tempchat.connection.RemoteEndPoint.ToString()); 
											CloseLokal(data, null); 
										}
										if (tempchat.chkRelease.Checked)
										{
											tempchat.chkRelease.Checked = false;
										}
										System.Windows.Forms.Application.DoEvents();
										System.Threading.Thread.Sleep(1000);
										System.Windows.Forms.Application.DoEvents();
										wbytes = getCryptBytes("LOGOUT#");
										tempchat.stream.Write(wbytes, 0, wbytes.Length);
										tempchat.connection.Close();
										tempchat.Close();
										tempchat.Dispose();
									}
									catch (Exception)
									{
									}
								}
								else
								{
									// add to list
									chatWindows.Add(activeUser.name, tempchat);
									// Both tables are keyed by name and Hashtable.Add throws on a
									// duplicate key; such a throw lands in the outer catch and no
									// Online node is added.
									onUsers.Add(activeUser.name, activeUser);
									// update list
									Node tempnode = new Node();
									tempnode.Text = activeUser.name;
									tempnode.Image = imgStatus.Images[0];
									nodeOnline.Nodes.Add(tempnode);
								}

								// send back stop message to the router
								wbytes = getCryptBytes("STOP#");
								// STOP# ends the exchange with the logon server whether the
								// contact was accepted or refused.
								tempstream.Write(wbytes, 0, wbytes.Length);
								tempstream.Close();
							}
							else
							{
								// A known contact needs no confirmation and goes straight into the
								// tables and the Online list.
								chatWindows.Add(activeUser.name, tempchat);
								onUsers.Add(activeUser.name, activeUser);
								// update list
								Node tempnode = new Node();
								// write user in the tree as online user
								tempnode.Text = activeUser.name;
								tempnode.Image = imgStatus.Images[0];
								nodeOnline.Nodes.Add(tempnode);
							}
						}
						catch
						{
						}
					}	
					// This part runs once after the loop, even if every online contact failed.
					treeControl1.ExpandAll();
					statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1on") + login.user;
						mnuStatusOffline.Checked = false;
						mnuStatusOnline.Checked = true;
						// online and loop are set before the listener thread starts, since mainRun
						// leaves its loop at once when loop is false.
						online = true;
						loop = true;
						autologin = login.chkAutologin.Checked;
						// The share tree is cleared of checks and colours before loadSettings
						// applies the saved paths again.
						tcPath.CollapseAll();
						for (int i=0; i < tcPath.Nodes.Count; i++)
						{
							resetBranch(tcPath.Nodes[i]);
						}
					// With false, loadSettings keeps the server, port and autologin chosen in the
					// dialog and reads only the password, blacklist and checked paths of the user
					// just signed in.
					loadSettings(false);

					// Names from the loaded blacklist are listed under Banned.
					foreach (string toBan in blacklist)
					{
						Node tempnode = new Node(toBan);
						nodeBanned.Nodes.Add(tempnode);
					}

					// start tcp listener
					listener = new MyTcpListener(lep);
					// The accept loop needs its own thread because AcceptSocket blocks; the
					// half-second timerCheck turns what it queues into Chat windows and the
					// one-minute timerPing polls the server.
					Thread thread = new Thread(new ThreadStart(mainRun));
					thread.Start();
					timerCheck.Start();
					timerPing.Start();
				}
			}
		}

		/// <summary>
		/// Background accept loop: each accepted socket gets the chat socket options and is queued
		/// with an empty name; errors, including the one AcceptSocket throws when btnLogout_Click
		/// stops the listener, are swallowed and the loop flag is checked again.
		/// </summary>
		public void mainRun()
		{
			listener.Start();
			// main loop
			while (loop)
			{
				try
				{
					// blocking method
					Socket tempsock = listener.AcceptSocket();
					tempsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					tempsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
					tempsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
					tempsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
					tempsock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
					// add the accepted request to the end of a queue in the form of toDoItem to
					// handle the accepted request threadsafe
					toDoItem temptodo = new toDoItem("", "");
					temptodo.connection = tempsock;
					toDoList.Add(temptodo);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Ends the session: saves settings, stops accepting, tells each contact and the logon
		/// server, then empties the tables and tree. Dispose, mnuStatusOffline_Click and
		/// mnuServer_Click (through PerformClick) also call it; while offline it does nothing.
		/// </summary>
		public void btnLogout_Click(object sender, System.EventArgs e)
		{
			if (online)
			{
				// Saving comes first, while user, password, blacklist and the checked paths still
				// hold this session's values.
				saveSettings();
				// last part of finishing
				loop = false;
				// Stopping the listener makes the blocked AcceptSocket in mainRun throw, and with
				// loop already false the thread ends.
				listener.Stop();

				// tell all users about logout intention
                try
				{
					// loop over all users
					foreach(Chat chat in chatWindows.Values)
					{
						try
						{
							// Contacts that had search rights are closed locally through
							// CloseLokal with "name|endpoint" before their connection goes away.
							if (chat._bHasSearchRight)
							{
								Object data = (Object)(chat.contactname + "|" + chat.connection.RemoteEndPoint.ToString()); 
								CloseLokal(data, null); 
							}
							if (chat.chkRelease.Checked)
							{
								chat.chkRelease.Checked = false;
							}
							// DoEvents and the one-second pause let whatever the unchecked release
							// box sets off run before LOGOUT# is written; the pause costs one
							// second per open chat.
							System.Windows.Forms.Application.DoEvents();
							System.Threading.Thread.Sleep(1000);
							System.Windows.Forms.Application.DoEvents();
							byte[] wbytes = getCryptBytes("LOGOUT#");
							chat.stream.Write(wbytes, 0, wbytes.Length);
							chat.connection.Close();
							chat.Close();
							chat.Dispose();
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception)
				{
				}

				// free resources
				chatWindows.Clear();

				// do the final logout
				try
				{
					// The logon server gets LOGOUT# with the user name and then STOP#; an
					// unreachable server is ignored and the local logout still completes.
					IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
					Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					socket.Connect(ep);                
					NetworkStream ns = new NetworkStream(socket);
					StreamReader reader = new StreamReader(ns);
					byte[] wbytes = getCryptBytes("LOGOUT#" + user);
					ns.Write(wbytes, 0, wbytes.Length);
					wbytes = getCryptBytes("STOP#");
					ns.Write(wbytes, 0, wbytes.Length);
					try
					{
						reader.Close();
						ns.Close();
						socket.Close();
					}
					catch
					{
					}
				}
				catch
				{
				}
				statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1off");

				// free resources
				onUsers.Clear();
				// Queued sockets not yet turned into chats are dropped from the queue.
				toDoList.Clear();

				// set online flag to false
				online = false;
				
				// set status to offline
				mnuStatusOffline.Checked = true;
				mnuStatusOnline.Checked = false;
				mnuStatusBusy.Checked = false;
				mnuStatusAway.Checked = false;

				// made all users offline
				while (nodeOnline.Nodes.Count > 0)
				{
					// Taking the first node until none remain empties the list without iterating
					// over a collection that is being changed.
					Node tempnode = nodeOnline.Nodes.GetFirstNode();
					nodeOnline.Nodes.Remove(tempnode);
				}

				// removed all contacts from list
				while (nodeOffline.Nodes.Count > 0)
				{
					Node tempnode = nodeOffline.Nodes.GetFirstNode();
					nodeOffline.Nodes.Remove(tempnode);
				}

				autologin = false;
				// Both timers stop, so no queued sockets are handled and no pings are sent while
				// offline.
				timerCheck.Stop();
				timerPing.Stop();
			}
		}

		/// <summary>
		/// Shows and activates the hidden Chat of the selected online contact; a selection outside
		/// Online does nothing, and any failure, such as no selection, is swallowed.
		/// </summary>
		private void treeControl1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// double click on user
				if (treeControl1.SelectedNode.Parent == nodeOnline)
				{
					string user = treeControl1.SelectedNode.Text;
					// chatWindows is keyed by contact name, so the node text must match that name
					// exactly.
					Chat tempchat = (Chat) chatWindows[user];
					tempchat.Visible = true;
					tempchat.Activate();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs every 500 ms on the UI thread and turns each queued socket into a Chat: an empty
		/// name means the contact name is learned from the Chat, strangers must be accepted, and a
		/// contact already listed replaces any earlier chat and endpoint. Each item is marked
		/// running, processed and removed before the next one is taken.
		/// </summary>
		private void timerCheck_Tick(object sender, System.EventArgs e)
		{
			lock(toDoList)
			{
				while (toDoList.Count > 0)
				{
					// Items are taken from the front, so sockets are handled in arrival order.
					toDoItem temptodoAll = (toDoItem) toDoList[0];
					string user = temptodoAll.name;
					if (!temptodoAll.IsRunning)
					{
						temptodoAll.IsRunning = true;
						toDoList[0] = temptodoAll;
						try
						{
							Chat tempchat;
							// An empty name marks a socket accepted by the listener; the Chat
							// constructor without a contact name is used and the name is read from
							// the Chat afterwards.
							if (user == "")
							{
								tempchat = new Chat(temptodoAll.connection, this.user, this.tcPath, myRM, this.WWWPort, this.FTPPort, this.SessionID);
								user = tempchat.contactname;
							}
							else
							{
								// A named item came from btnAddContact_Click, so the contact name
								// is already known.
								tempchat = new Chat(temptodoAll.connection, user, this.user, this.tcPath, myRM, this.WWWPort, this.FTPPort, this.SessionID);
							}
							
							tempchat.ReleaseActivated += new Chat.ReleaseActivatedHandler(tempchat_ReleaseActivated);
							tempchat.ReleaseStopped   += new Chat.ReleaseStoppedHandler(tempchat_ReleaseStopped);
							tempchat.QueryReceived    += new Chat.QueryReceivedHandler(tempchat_QueryReceived);
							tempchat.QueryStopReceived += new Chat.QueryStopReceivedHandler(tempchat_QueryStopReceived);
							tempchat.LogoutReceived    += new Chat.LogoutReceivedHandler(tempchat_LogoutReceived);
							tempchat.StatusChanged     += new Chat.StatusChangedHandler(tempchat_StatusChanged);
							tempchat.CreateControl();
							tempchat.Visible = false;

							// written stays true only when the name is in neither the Offline nor
							// the Online list; a known contact's old node is removed here and a
							// fresh one added below.
							bool written = true;
							
							// is user offline?
							foreach (Node templocalNode in nodeOffline.Nodes)
							{
								if (templocalNode.Text == user)
								{
									// remove from offline list
									nodeOffline.Nodes.Remove(templocalNode);

									// write to list
									written = false;
									break;
								}
							}

							// is user also online
							foreach (Node templocalNode in nodeOnline.Nodes)
							{
								if (templocalNode.Text == user)
								{
									nodeOnline.Nodes.Remove(templocalNode);
									
									// write to list
									written = false;
									break;
								}
							}
			
							// is user in the blacklist?
							if (written)
							{
								// connect to logon server
								IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
								// Strangers are checked against the blacklist and otherwise
								// confirmed by the user; the logon server hears the answer as
								// CONTACTACK# or CONTACTREFUSED#, followed by STOP#.
								Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
								socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
								socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
								socket.Connect(ep);
								MyNetworkStream tempstream = new MyNetworkStream(socket);
								byte[] wbytes;
								bool accept = true;

								// if user is not blocked
								if (!blacklist.Contains(user))
								{
									if (MessageBox.Show(user + myRM.GetString("G10SvizzShare.contactRequest1"),myRM.GetString("G10SvizzShare.contactRequest2"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
									{
										wbytes = getCryptBytes("CONTACTACK#" + user + "#" + this.user);
										tempstream.Write(wbytes, 0, wbytes.Length);
									}
									else
									{
										wbytes = getCryptBytes("CONTACTREFUSED#" + user + "#" + this.user);
										tempstream.Write(wbytes, 0, wbytes.Length);
										accept = false;
									}
								}
								else
								{
									wbytes = getCryptBytes("CONTACTREFUSED#" + user + "#" + this.user);
									tempstream.Write(wbytes, 0, wbytes.Length);
									accept = false;
								}

								// no chatting is wanted
								if (!accept)
								{
									try
									{
										if (tempchat._bHasSearchRight)
										{
											Object data = (Object)(tempchat.contactname + "|" + tempchat.connection.RemoteEndPoint.ToString()); 
											CloseLokal(data, null); 
										}
										if (tempchat.chkRelease.Checked)
										{
											tempchat.chkRelease.Checked = false;
										}
										System.Windows.Forms.Application.DoEvents();
										System.Threading.Thread.Sleep(1000);
										System.Windows.Forms.Application.DoEvents();
										wbytes = getCryptBytes("LOGOUT#");
										tempchat.stream.Write(wbytes, 0, wbytes.Length);
										tempchat.connection.Close();
										tempchat.Close();
										tempchat.Dispose();
									}
									catch (Exception)
									{
									}
								}
								else
								{
									// add to list
									chatWindows.Add(user, tempchat);
									// The contact keeps the accepted socket's remote endpoint.
									contact tempContact = new contact(user,(IPEndPoint) temptodoAll.connection.RemoteEndPoint);
									onUsers.Add(user, tempContact);
									// update list
									Node tempnode = new Node();
									tempnode.Text = tempContact.name;
									tempnode.Image = imgStatus.Images[0];
									nodeOnline.Nodes.Add(tempnode);

									// if has status is not wanted to be online
									if (mnuStatusOnline.Checked)
									{
										// A newly accepted contact is told this user's current
										// status with NEWSTATUS#, while later status changes use
										// CHANGESTATUS#.
										wbytes = getCryptBytes("NEWSTATUS#ONLINE");
									}
									else
									{
										if (mnuStatusBusy.Checked)
										{
											wbytes = getCryptBytes("NEWSTATUS#BUSY");
										}
										else
										{
											if (mnuStatusAway.Checked)
											{
												wbytes = getCryptBytes("NEWSTATUS#AWAY");
											}
										}
									}
									tempchat.stream.Write(wbytes, 0, wbytes.Length);
								}

								// send back stop message to the router
								wbytes = getCryptBytes("STOP#");
								tempstream.Write(wbytes, 0, wbytes.Length);
								tempstream.Close();
							}
							else
							{
								// remote site is already in the list of active chats
								if (chatWindows.Contains(user))
								{
									// remove the old chat connection
									chatWindows.Remove(user);
								}

								// re-add the chat and clients connection
								chatWindows.Add(user, tempchat);
								// For a known contact, any earlier chat and endpoint are replaced
								// by this connection, and a fresh node is added at the end of the
								// Online list.
								contact tempContact = new contact(user,(IPEndPoint) temptodoAll.connection.RemoteEndPoint);

								// remove the old contact connection
								if (onUsers.Contains(user))
								{
									onUsers.Remove(user);
								}

								// re-add the clients endpoint
								onUsers.Add(user, tempContact);
								// update list
								Node tempnode = new Node();
								tempnode.Text = tempContact.name;
								tempnode.Image = imgStatus.Images[0];

								// first remove client from online list
								foreach (Node n in nodeOnline.Nodes)
								{
									if (n.Text == tempContact.name)
									{
										nodeOnline.Nodes.Remove(n);
										break;
									}
								}
								// second add client to online list

								nodeOnline.Nodes.Add(tempnode);

								// if has status is not wanted to be online
								byte[] wbytes;
								// With neither Online nor Busy checked, Away is sent.
								if (mnuStatusOnline.Checked)
								{
									wbytes = getCryptBytes("NEWSTATUS#ONLINE");
								}
								else
								{
									if (mnuStatusBusy.Checked)
									{
										wbytes = getCryptBytes("NEWSTATUS#BUSY");
									}
									else
									{
										wbytes = getCryptBytes("NEWSTATUS#AWAY");
									}
								}
								tempchat.stream.Write(wbytes, 0, wbytes.Length);
							}
						}
						catch (Exception ex)
						{
							// A failure for this item is shown to the user, and the item is still
							// removed below.
							System.Windows.Forms.MessageBox.Show(ex.Message);
						}
					}
					try
					{
						// ArrayList.Remove compares the struct field by field, matching the item
						// written back above; a throw here is ignored.
						toDoList.Remove(temptodoAll);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Adds a contact through the server dialog: the new name is listed as offline, and when
		/// the dialog also returns an endpoint a socket is dialled and queued with the name so
		/// timerCheck_Tick builds the Chat. While offline an error is shown instead.
		/// </summary>
		private void btnAddContact_Click(object sender, System.EventArgs e)
		{
			if (online)
			{
				AddContact addCon = new AddContact(user, serverAddress, serverPort, myRM);
				addCon.ShowDialog();
				if (addCon.ok)
				{
					string newUser = addCon.contactname;

					// pack new contact in the offline list
					Node newNode = new Node(newUser);
					newNode.Image = imgStatus.Images[1];
					nodeOffline.Nodes.Add(newNode);

					// A null endpoint means no connection is tried and the contact stays offline;
					// a failed connect is ignored with the same result.
					if (addCon.contactEP != null)
					{
						try
						{
							// send instruction to establish a connection
							IPEndPoint endP = addCon.contactEP;
							Socket newSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
							newSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
							newSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
							newSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
							newSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
							newSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
							newSocket.Connect(endP);
							toDoItem temptodoAdd = new toDoItem(addCon.contactname, "");
							temptodoAdd.connection = newSocket;
							toDoList.Add(temptodoAdd);
						}
						catch
						{
						}
					}
				}
			}
			else
			{
				MessageBox.Show(myRM.GetString("G10SvizzShare.errorLogin"),"Error!",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Accepts any drag over the tree control as a whole; the per-node check is in
		/// treeControl1_NodeDragEnter.
		/// </summary>
		private void treeControl1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}

		/// <summary>
		/// Sends a file request for the first dropped file to the contact whose node received the
		/// drop; further files in the same drop are ignored, and any failure, such as a drop that
		/// holds no files, is swallowed.
		/// </summary>
		private void treeControl1_NodeDragDrop(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.Node n, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				Object objData = e.Data.GetData(DataFormats.FileDrop);
				string[] pfade = (string[]) objData;
				string pfad = pfade[0]; 

				byte[] wbytes = getCryptBytes("FILEREQUEST#" + pfad);
				Chat tempchat = (Chat) chatWindows[n.Text];
				tempchat.stream.Write(wbytes, 0, wbytes.Length);
				tempchat.txtChat.AppendText("\n" + myRM.GetString("Chat.FileSendStart") + "\n");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Allows dropping only onto nodes under Online; group nodes and offline or banned contacts
		/// refuse it.
		/// </summary>
		private void treeControl1_NodeDragEnter(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.Node n, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if (n.Parent == nodeOnline)
				{
					e.Effect = DragDropEffects.All;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			catch
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Opens the details dialog for the signed-in user; while offline an error is shown.
		/// </summary>
		private void mnuUserdetails_Click(object sender, System.EventArgs e)
		{
			if (online)
			{
				Userdetails ud = new Userdetails(serverAddress,user,serverPort, myRM);
				ud.ShowDialog();
			}
			else
			{
				MessageBox.Show(myRM.GetString("G10SvizzShare.errorLogin"),"Error!",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		
		}

		#endregion

		#region	dialog handler
		/// <summary>
		/// A confirmed change logs out first, so the logout still goes to the old server, and then
		/// stores the new address and port for the next login.
		/// </summary>
		private void mnuServer_Click(object sender, System.EventArgs e)
		{
			ChangeServer cs = new ChangeServer(serverAddress, serverPort, myRM);
			cs.ShowDialog();
			if (cs.ok)
			{
				btnLogout.PerformClick();
				this.serverAddress = cs.serverAddress;
				this.serverPort    = cs.serverPort;
			}
		}

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Builds a context menu on a right click: contacts get details, delete and ban, plus chat
		/// and send-file when online; banned names get unban; a red rights node gets a command to
		/// cancel rights. It acts on treeControl1.SelectedNode.
		/// </summary>
		private void treeControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Node mynode = treeControl1.SelectedNode;
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					if ((mynode.Parent == nodeOnline) || (mynode.Parent == nodeOffline))
					{
						PopupMenu pmnu = new PopupMenu();
						MenuCommand sep 				 = new MenuCommand("-");
						MenuCommand mnuShowDetails       = new MenuCommand(myRM.GetString("G10SvizzShare.mnuShowDetails"),new System.EventHandler(this.mnuShowDetails_Click));
						pmnu.MenuCommands.Add(mnuShowDetails);
						if (mynode.Parent == nodeOnline)
						{
							MenuCommand mnuOpenChat          = new MenuCommand(myRM.GetString("G10SvizzShare.mnuOpenChat"),new System.EventHandler(this.mnuOpenChat_Click));
							pmnu.MenuCommands.Add(mnuOpenChat);
							MenuCommand mnuSendFile          = new MenuCommand(myRM.GetString("G10SvizzShare.mnuSendFile"),new System.EventHandler(this.mnuSendFile_Click));
							pmnu.MenuCommands.Add(mnuSendFile);
						}
						pmnu.MenuCommands.Add(sep);
						MenuCommand mnuDeleteContact     = new MenuCommand(myRM.GetString("G10SvizzShare.mnuDeleteContact"),new System.EventHandler(this.mnuDeleteContact_Click));
						pmnu.MenuCommands.Add(mnuDeleteContact);
						MenuCommand mnuBannContact       = new MenuCommand(myRM.GetString("G10SvizzShare.mnuBannRequest"),new System.EventHandler(this.mnuBannContact_Click));
						pmnu.MenuCommands.Add(mnuBannContact);
						pmnu.TrackPopup(treeControl1.PointToScreen(new Point(e.X, e.Y)));
					}
					else if (mynode.Parent == nodeBanned)
					{
						PopupMenu pmnu = new PopupMenu();
						MenuCommand mnuCancelBann        = new MenuCommand(myRM.GetString("G10SvizzShare.mnuCancelBann"),new System.EventHandler(this.mnuCancelBann_Click));
						pmnu.MenuCommands.Add(mnuCancelBann);
						pmnu.TrackPopup(treeControl1.PointToScreen(new Point(e.X, e.Y)));
					}
					else if (mynode.ForeColor == System.Drawing.Color.Red)
					{
						// Red nodes are the markers tempchat_ReleaseActivated adds under a
						// contact.
						PopupMenu pmnu = new PopupMenu();
						MenuCommand mnuCancelRights      = new MenuCommand(myRM.GetString("G10SvizzShare.mnuCancelRights"),new System.EventHandler(this.mnuCancelRights_Click));
						pmnu.MenuCommands.Add(mnuCancelRights);
						pmnu.TrackPopup(treeControl1.PointToScreen(new Point(e.X, e.Y)));
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens a non-modal details window for the selected contact.
		/// </summary>
		private void mnuShowDetails_Click(object sender, System.EventArgs e)
		{
			ForeignDetails foreignDetails = new ForeignDetails(serverAddress, treeControl1.SelectedNode.Text, user, serverPort, myRM);
			foreignDetails.Show();
		}

		private void mnuOpenChat_Click(object sender, System.EventArgs e)
		{
			this.treeControl1_DoubleClick(this.treeControl1, e);
		}

		/// <summary>
		/// Sends a file request for a file picked in the dialog to the selected contact's Chat; the
		/// context menu offers this only for online contacts.
		/// </summary>
		private void mnuSendFile_Click(object sender, System.EventArgs e)
		{			
			string remoteuser = treeControl1.SelectedNode.Text;
			// open filebrowser and select file
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string pfad = openFileDialog1.FileName;

				byte[] wbytes = getCryptBytes("FILEREQUEST#" + pfad);
				Chat tempchat = (Chat) chatWindows[remoteuser];
				tempchat.stream.Write(wbytes, 0, wbytes.Length);
				tempchat.txtChat.AppendText("\n" + myRM.GetString("Chat.FileSendStart") + "\n");
			}
		}

		/// <summary>
		/// Reuses the Delete key path, including its confirmation prompt.
		/// </summary>
		private void mnuDeleteContact_Click(object sender, System.EventArgs e)
		{
            treeControl1_KeyDown(null, new KeyEventArgs(Keys.Delete));
		}

		private void mnuCancelRights_Click(object sender, System.EventArgs e)
		{
			// The selected node is a red rights marker, so its parent names the contact whose Chat
			// has its release box toggled.
			string contactToDelete = treeControl1.SelectedNode.Parent.Text;
			((Chat) chatWindows[contactToDelete]).chkRelease.Checked = !((Chat) chatWindows[contactToDelete]).chkRelease.Checked;
		}

		/// <summary>
		/// After confirmation, adds the name to the blacklist, removes the contact through the
		/// Delete key path and lists the name under Banned.
		/// </summary>
		private void mnuBannContact_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(myRM.GetString("G10SvizzShare.bannRequest"),myRM.GetString("G10SvizzShare.mnuBannRequest"),MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// The name is read before the delete path runs, since that path removes the
				// selected node.
				string bannUser = treeControl1.SelectedNode.Text;

				// first bann user local blacklist
				this.blacklist.Add(treeControl1.SelectedNode.Text);

				// second remote contact from server
				this.treeControl1_KeyDown(null, new KeyEventArgs(Keys.Delete));

				Node tempnode = new Node(bannUser);
				tempnode.Image = imgStatus.Images[1];
				nodeBanned.Nodes.Add(tempnode);
			}
		}

		private void mnuCancelBann_Click(object sender, System.EventArgs e)
		{
			// bann user from local blacklist
			blacklist.Remove(treeControl1.SelectedNode.Text);

			// delete from list
			this.nodeBanned.Nodes.Remove(treeControl1.SelectedNode);
		}

		// crypts stream bytes
		public static byte[] getCryptBytes(string input)
		{
			// Turns a protocol message into one line of UTF-8 bytes ending in CRLF, so the
			// receiver can read it with ReadLine; "STOP#" becomes the seven bytes of "STOP#\r\n".
			byte[] returnBytes = System.Text.Encoding.UTF8.GetBytes(input + "\r\n");
			return (returnBytes);
		}

		/// <summary>
		/// Returns its input as given; received lines pass through it before they are parsed.
		/// </summary>
		public static string getCryptString(string input)
		{
			string returnValue = input;
			return (returnValue);
		}

		/// <summary>
		/// Replaces the share tree with clones of the given tree's root nodes, clears their checks
		/// and colours, and re-applies the saved checked paths through loadSettings(true); while
		/// offline with autologin stored, that reload also starts a login.
		/// </summary>
		public void updatePath(Crownwood.DotNetMagic.Controls.TreeControl tc)
		{
			tcPath.Nodes.Clear();
			foreach (Node n in tc.Nodes)
			{
                Node tempNode = (Node) n.Clone();

                tcPath.Nodes.Add(tempNode);
			}
			tcPath.CollapseAll();
			for (int i=0; i < tcPath.Nodes.Count; i++)
			{
				resetBranch(tcPath.Nodes[i]);
			}
			this.loadSettings(true);
		}

		/// <summary>
		/// Clears the check and sets a white background on a node and, recursively, on all of its
		/// descendants.
		/// </summary>
		private void resetBranch(Node node)
		{
			node.Checked = false;
			node.BackColor = Color.White;
			for (int i=0; i < node.Nodes.Count; i++)
			{
				resetBranch(node.Nodes[i]);
			}
		}

		private void SvizzShare_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Delete or Backspace on a confirmed contact asks the logon server to remove it and, only
		/// if the server was reached, closes its Chat and removes the node; Enter, Return and
		/// Execute open the chat like a double click.
		/// </summary>
		private void treeControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
			{
                // A node with no parent is one of the three group nodes, so group nodes are never
                // deleted.
                if ((treeControl1.SelectedNode != null) && (treeControl1.SelectedNode.Parent != null) && (MessageBox.Show(myRM.GetString("G10SvizzShare.deleteRequest"),myRM.GetString("G10SvizzShare.mnuDeleteContact"),MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes))
				{
					// first remove contact from nodeOffline
					string contactToDelete = treeControl1.SelectedNode.Text;

					// second remove contact from nodeOnline if is in
					IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
					Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					byte[] wbytes;
					try
					{
						// REMOVECONTACT# names the contact first and this user second.
						socket.Connect(ep);                
						NetworkStream ns = new NetworkStream(socket);
						wbytes = getCryptBytes("REMOVECONTACT#" + contactToDelete + "#" + this.user);
						ns.Write(wbytes, 0, wbytes.Length);
						wbytes = getCryptBytes("STOP#");
						ns.Write(wbytes, 0, wbytes.Length);
						socket.Close();
					}
					catch
					{
						// the server was not reached and still lists the contact, so it stays
						socket.Close();
						return;
					}
					
					// Only online contacts have a Chat to close; an offline or banned node is
					// removed from the tree after the server message alone.
					if (treeControl1.SelectedNode.Parent == this.nodeOnline)
					{
						// terminate chat window
						try
						{
							Chat tempchat = (Chat) chatWindows[contactToDelete];
							if (tempchat._bHasSearchRight)
							{
								Object data = (Object)(tempchat.contactname + "|" + tempchat.connection.RemoteEndPoint.ToString()); 
								CloseLokal(data, null); 
							}
							if (tempchat.chkRelease.Checked)
							{
								tempchat.chkRelease.Checked = false;
							}
							System.Windows.Forms.Application.DoEvents();
							System.Threading.Thread.Sleep(1000);
							System.Windows.Forms.Application.DoEvents();
							wbytes = getCryptBytes("LOGOUT#");
							tempchat.stream.Write(wbytes, 0, wbytes.Length);
							tempchat.connection.Close();
							tempchat.Close();
							tempchat.Dispose();
							chatWindows.Remove(contactToDelete);
						}
						catch
						{
						}
					}

					// delete from list
					treeControl1.SelectedNode.Parent.Nodes.Remove(treeControl1.SelectedNode);
				}
			}

			// double click on user
			if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Execute))
			{
				if ((treeControl1.SelectedNode != null) && (treeControl1.SelectedNode.Parent == nodeOnline))
				{
					treeControl1_DoubleClick(treeControl1, null);
				}
			}
		}
		/// <summary>
		/// Replaces designer texts with resource strings for the chosen language; the constructor
		/// calls it once, after InitializeComponent.
		/// </summary>
		private void LocalizeForm()
		{
			groupContacts.Text = myRM.GetString("G10SvizzShare.groupContacts");
			lbPath.Text = myRM.GetString("G10SvizzShare.lbPath");
			
			mnuOptions.Text = myRM.GetString("G10SvizzShare.mnuOptions");
			mnuHelp.Text = myRM.GetString("G10SvizzShare.mnuHelp");
			btnLogin.Text = myRM.GetString("G10SvizzShare.btnLogin");
			btnLogout.Text = myRM.GetString("G10SvizzShare.btnLogout");
			btnAddContact.Text = myRM.GetString("G10SvizzShare.btnAddContact");
			statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1off");

			mnuUserdetails.Text = myRM.GetString("G10SvizzShare.mnuUserdetails");

			tabPage1.Title = myRM.GetString("G10SvizzShare.tabPage1");
			tabPage1.ToolTip = myRM.GetString("G10SvizzShare.tabPage1");

			mnuStatusBusy.Text = myRM.GetString("G10SvizzShare.mnuStatusBusy");
			mnuStatusAway.Text = myRM.GetString("G10SvizzShare.mnuStatusAway");

			mnuBanned.Text     = myRM.GetString("G10SvizzShare.mnuBanned");
			nodeBanned.Text    = myRM.GetString("G10SvizzShare.nodeBanned");
		}

		/// <summary>
		/// Re-raises the release to this form's subscribers, then adds a red marker node under the
		/// contact's Online node; tempchat_ReleaseStopped removes that marker and the context menu
		/// recognises it by its colour.
		/// </summary>
		private void tempchat_ReleaseActivated(object sender, ReleaseEventArgs e)
		{
			OnReleaseActivated(e);
			Node releaseNode = new Node();
			releaseNode.ForeColor = Color.Red;
			releaseNode.Text = myRM.GetString("G10SvizzShare.nodeHasRights");
			foreach (Node n in nodeOnline.Nodes)
			{
				if (n.Text == e.name)
				{
					n.Nodes.Add(releaseNode);
					n.Expand();
					break;
				}
			}
		}

		private void buttonWithStyle1_Click(object sender, System.EventArgs e)
		{
			tcPath.ExpandAll();
		}

		private void buttonWithStyle2_Click(object sender, System.EventArgs e)
		{
			tcPath.CollapseAll();
		}

		/// <summary>
		/// Re-raises the stop, then removes the first red child of the contact's node; when none
		/// exists, the removal is given a new, unattached node.
		/// </summary>
		private void tempchat_ReleaseStopped(object sender, ReleaseEventArgs e)
		{
			OnReleaseStopped(e);
			try
			{
				foreach (Node n in nodeOnline.Nodes)
				{
					if (n.Text == e.name)
					{
						Node tempnode = new Node();
						foreach (Node n2 in n.Nodes)
						{
							if (n2.ForeColor == Color.Red)
							{
								tempnode = n2;
								break;
							}
						}
						n.Nodes.Remove(tempnode);
						break;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rewrites the current user's entry in the settings file: an existing User element for the
		/// name is replaced by a new one at the end, and LastLoggedIn is set to this user. Errors
		/// of any kind are swallowed.
		/// </summary>
		private void saveSettings()
		{
            // The file name is appended directly to the global user settings folder, so that
            // setting is expected to end with a separator.
            string filename = Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings + "SvizzShareSettings.xml";
			try
			{
				G10XmlDocument doc = new G10XmlDocument();

				if (File.Exists(filename))
				{
					StreamReader r = File.OpenText(filename);
					string allLines = r.ReadToEnd();
					r.Close();
					doc.LoadXml(allLines);
				}
				else
				{
					// A new document gets the SvizzShareSettings root and an XML declaration for
					// UTF-8.
					XmlElement rootNotification = doc.CreateElement("SvizzShareSettings");
					doc.AppendChild(rootNotification);
					XmlDeclaration xmldecl;
					xmldecl = doc.CreateXmlDeclaration("1.0","utf-8", null);
					doc.InsertBefore(xmldecl, rootNotification);
				}

				// Only the first User whose Username matches is found, and it is removed through
				// its parent User element and the root.
				XmlNodeList userList = doc.GetElementsByTagName("Username");
				XmlNode    userNode = null;
				for (int i = 0; i < userList.Count; i++)
				{
					userNode = userList[i];
					if (userNode.InnerText == this.user)
					{
						break;
					}
					userNode = null;
				}

				// found user to delete
				if (userNode != null)
				{
					userNode.ParentNode.ParentNode.RemoveChild(userNode.ParentNode);
				}

				try
				{
					// Removes the first LastLoggedIn element; a missing one throws and is ignored.
					XmlNode node1 = doc.GetElementsByTagName("LastLoggedIn")[0];
					node1.ParentNode.RemoveChild(node1);
				}
				catch
				{
				}

				XmlNode node0 = doc.GetElementsByTagName("SvizzShareSettings")[0];
				XmlNode node2, node3;
				node2 = doc.CreateNode(XmlNodeType.Element, "User", "");

				node3 = doc.CreateNode(XmlNodeType.Element, "Username", "");
				node3.InnerText = this.user;
				node2.AppendChild(node3);

				// The password is stored as element text next to the name.
				node3 = doc.CreateNode(XmlNodeType.Element, "Password", "");
				node3.InnerText = this.pwd;
				node2.AppendChild(node3);

				node3 = doc.CreateNode(XmlNodeType.Element, "Autologin", "");
				node3.InnerText = this.autologin.ToString();
				node2.AppendChild(node3);

				node3 = doc.CreateNode(XmlNodeType.Element, "ServerAddress", "");
				node3.InnerText = this.serverAddress;
				node2.AppendChild(node3);

				node3 = doc.CreateNode(XmlNodeType.Element, "ServerPort", "");
				node3.InnerText = this.serverPort.ToString();
				node2.AppendChild(node3);

				XmlNode node4 = doc.CreateNode(XmlNodeType.Element, "Blacklist", "");
				foreach (string user in this.blacklist)
				{
					node3 = doc.CreateNode(XmlNodeType.Element, "OneBlack", "");
					node3.InnerText = user;
					node4.AppendChild(node3);
				}
				node2.AppendChild(node4);

				// Chat.BuildCheckedPaths fills the keys, and the SortedList keeps them ordered and
				// unique.
				SortedList checkedList = new SortedList();
				Chat.BuildCheckedPaths(ref checkedList, tcPath);

				XmlNode node5 = doc.CreateNode(XmlNodeType.Element, "CheckedPath", "");
				foreach (string path in checkedList.Keys)
				{
					node3 = doc.CreateNode(XmlNodeType.Element, "OneNode", "");
					node3.InnerText = path;
					node5.AppendChild(node3);
				}
				node2.AppendChild(node5);

				// The User element and one LastLoggedIn are appended to the root, so the most
				// recently saved user comes last.
				node0.AppendChild(node2);
				node3 = doc.CreateNode(XmlNodeType.Element, "LastLoggedIn", "");
				node3.InnerText = this.user;
				node0.AppendChild(node3);

				doc.Save(filename);
			}
			catch
			{
			}

		}

		/// <summary>
		/// Reads the settings file. With startup true the user comes from LastLoggedIn, server,
		/// port and autologin are read, and autologin starts a login; with false only the password,
		/// blacklist and checked paths of the current user are read. A user with no entry leaves
		/// userNode null, and the resulting exception ends loading silently.
		/// </summary>
		private void loadSettings(bool startup)
		{
            string filename = Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings + "SvizzShareSettings.xml";
			try
			{
				G10XmlDocument doc = new G10XmlDocument();
				if (File.Exists(filename))
				{
					StreamReader r = File.OpenText(filename);
					string allLines = r.ReadToEnd();
					r.Close();
					doc.LoadXml(allLines);
					
					if (startup)
					{
						user = doc.GetElementsByTagName("LastLoggedIn")[0].InnerText;
					}

					// Username elements are matched by exact text.
					XmlNodeList userList = doc.GetElementsByTagName("Username");
					XmlNode    userNode = null;
					for (int i = 0; i < userList.Count; i++)
					{
						userNode = userList[i];
						if (userNode.InnerText == this.user)
						{
							break;
						}
						userNode = null;
					}
					XmlNode node0 = userNode.ParentNode;
					XmlNodeList nodeList = node0.ChildNodes;
					foreach (XmlNode n in nodeList)
					{
						switch (n.Name)
						{
						// The element name picks the setting; other children such as Username are
						// passed over.
						case "Autologin":
							if (startup)
							{
								this.autologin = Convert.ToBoolean(n.InnerText);
							}
							break;
						case "ServerAddress":
							if (startup)
							{
								this.serverAddress = n.InnerText;
							}
							break;
						case "ServerPort":
							if (startup)
							{
								this.serverPort    = Convert.ToInt16(n.InnerText);
							}
							break;
						// The password is read in both modes, so the Login dialog is prefilled on
						// the next attempt.
						case "Password":
							this.pwd = n.InnerText;
							break;
						case "Blacklist":
							// The blacklist is replaced, not merged.
							this.blacklist.Clear();
							XmlNodeList users = n.ChildNodes;
							foreach (XmlNode n1 in users)
							{
								this.blacklist.Add(n1.InnerText);
							}
							break;
						case "CheckedPath":
							ArrayList temp = new ArrayList();
							XmlNodeList pathList = n.ChildNodes;
							foreach (XmlNode n1 in pathList)
							{
								string tempPath = n1.InnerText;
								// Stored paths are rewritten into the tree's tag form before
								// matching: a path starting with two backslashes loses them and
								// gains "1:", so \\host\share becomes 1:host\share; any other path
								// loses its first seven characters, has slashes turned into
								// backslashes and gains "2:".
								if (tempPath.StartsWith(@"\\"))
								{
									tempPath = tempPath.Substring(2);
									tempPath = tempPath.Insert(0,"1:");
								}
								else
								{
									tempPath = tempPath.Substring(7).Replace("/",@"\");
									tempPath = tempPath.Insert(0,"2:");
								}
								temp.Add(tempPath);
							}
							// Checks are only added and never cleared, which is why callers reset
							// the tree before loading.
							checkTreeFromList(temp, tcPath);
							break;
						}
					}
					// Only a startup load signs in, and btnLogin_Click itself does nothing when
					// already online.
					if (autologin)
					{
						if (startup)
						{
							btnLogin_Click(null,null);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Applies checkNodeFromList to each root node of the tree.
		/// </summary>
		public static void checkTreeFromList(ArrayList list, Crownwood.DotNetMagic.Controls.TreeControl tc)
		{
			foreach (Node n in tc.Nodes)
			{
				checkNodeFromList(list, n);
			}
		}

		/// <summary>
		/// Depth-first: a node is checked when its Tag equals one of the listed strings, then each
		/// child is visited; a node's check does not change its parent.
		/// </summary>
		public static void checkNodeFromList(ArrayList list, Node node)
		{
			if (list.Contains(node.Tag))
			{
				node.Checked = true;
			}
			foreach (Node n in node.Nodes)
			{
				checkNodeFromList(list, n);
			}
		}

		/// <summary>
		/// Sets the panel gradients and the splitter colour from the current theme once the form
		/// loads.
		/// </summary>
		private void SvizzShare_Load(object sender, System.EventArgs e)
		{
			this.xpPanContact.Farbe1 = XPPanel.XPPanel.ThemeColors.CaptionColor2();
			this.xpPanContact.Farbe2 = XPPanel.XPPanel.ThemeColors.CaptionColor1();
			this.xpPanRights.Farbe1  = XPPanel.XPPanel.ThemeColors.CaptionColor2();
			this.xpPanRights.Farbe2  = XPPanel.XPPanel.ThemeColors.CaptionColor1();
			this.splitter1.BackColor = XPPanel.XPPanel.ThemeColors.CaptionColor1();
		}

		/// <summary>
		/// Toggles the rights panel and its splitter together and flips the button text between
		/// "&lt;&lt;" and "&gt;&gt;".
		/// </summary>
		private void btnHide_Click(object sender, System.EventArgs e)
		{
			if (this._bRightsVisible)
			{
				panRightsMain.Visible = false;
				splitter1.Visible = false;
				this._bRightsVisible = false;
				this.btnHide.Text = "<<";
			}
			else
			{
				panRightsMain.Visible = true;
				splitter1.Visible = true;
				this._bRightsVisible = true;
				this.btnHide.Text = ">>";
			}
		}

		/// <summary>
		/// The contact logged out: its release is cleared with a one-second wait, its socket and
		/// window are closed, both tables drop the name, and its node moves from Online to Offline
		/// with the offline image.
		/// </summary>
		private void tempchat_LogoutReceived(object sender, System.EventArgs e)
		{
			Chat tempChat = (Chat) sender;
			string tempUser = tempChat.contactname;
			if (tempChat.chkRelease.Checked)
			{
				tempChat.chkRelease.Checked = false;
				System.Threading.Thread.Sleep(1000);
			}
			try
			{
				tempChat.connection.Close();
			}
			catch
			{
			}
			tempChat.Close();
			tempChat.Dispose();
			// Hashtable.Remove does nothing for a missing key, so a name absent from either table
			// raises no error here.
			chatWindows.Remove(tempUser);
			onUsers.Remove(tempUser);

			Node newNode = new Node();
			newNode.Text = tempUser;
			newNode.Image = imgStatus.Images[1];
			nodeOffline.Nodes.Add(newNode);

			foreach (Node n in nodeOnline.Nodes)
			{
				if (n.Text == tempUser)
				{
					nodeOnline.Nodes.Remove(n);
					break;
				}
			}
		}

		/// <summary>
		/// Re-raises the query to this form's subscribers, adds a green marker under the contact's
		/// node and reports the granted rights in the chat text and a message box; failures of each
		/// step are ignored separately.
		/// </summary>
		private void tempchat_QueryReceived(object sender, QueryEventArgs e)
		{
			OnQueryReceived(e);
			try
			{
				Node rightNode = new Node();
				rightNode.ForeColor = Color.Green;
				rightNode.Text = myRM.GetString("G10SvizzShare.nodeGaveRights");
				foreach (Node n in nodeOnline.Nodes)
				{
					if (n.Text == e.name)
					{
						n.Nodes.Add(rightNode);
						n.Expand();
						break;
					}
				}
			}
			catch
			{
			}
			try
			{
				((Chat) chatWindows[e.name]).txtChat.AppendText("\n" + e.name + myRM.GetString("G10SvizzShare.gotRights"));
				MessageBox.Show("\n" + e.name + myRM.GetString("G10SvizzShare.gotRights"),"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Passes "name|ip" to CloseLokal to close local access, removes the green marker and
		/// reports the lost rights; unlike the other Chat handlers it raises no event of this form.
		/// </summary>
		private void tempchat_QueryStopReceived(object sender, QueryEventArgs e)
		{
			// Casting name to object still makes this a string concatenation, giving the same
			// "name|address" shape as the other CloseLokal calls.
			Object data = (Object)e.name + "|" + e.ip; 
			CloseLokal(data, null);
			
			try
			{
				foreach (Node n in nodeOnline.Nodes)
				{
					if (n.Text == e.name)
					{
						Node tempnode = new Node();
						foreach (Node n2 in n.Nodes)
						{
							if (n2.ForeColor == Color.Green)
							{
								tempnode = n2;
								break;
							}
						}
						n.Nodes.Remove(tempnode);
						break;
					}
				}
				try
				{
					((Chat) chatWindows[e.name]).txtChat.AppendText("\n" + e.name + myRM.GetString("G10SvizzShare.lostRights"));
				}
				catch
				{
				}
				MessageBox.Show("\n" + e.name + myRM.GetString("G10SvizzShare.lostRights"),"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Choosing Offline while online is a full logout.
		/// </summary>
		private void mnuStatusOffline_Click(object sender, System.EventArgs e)
		{
			if (online)
			{
				btnLogout_Click(null,null);
			}
		}

		/// <summary>
		/// Sends CHANGESTATUS#ONLINE to every contact in onUsers and makes Online the only checked
		/// status; nothing happens when Online is already checked or while signed out, and a
		/// failure for one contact is skipped.
		/// </summary>
		private void mnuStatusOnline_Click(object sender, System.EventArgs e)
		{
			if ((!mnuStatusOnline.Checked) && (online))
			{
				// loop over all users
				foreach(string user in onUsers.Keys)
				{
					try
					{
						Chat chat = (Chat) chatWindows[user];
						byte[] wbytes = getCryptBytes("CHANGESTATUS#ONLINE");
						chat.stream.Write(wbytes, 0, wbytes.Length);
					}
					catch
					{
					}
				}
				mnuStatusBusy.Checked = false;
				mnuStatusAway.Checked = false;
				mnuStatusOnline.Checked = true;
				statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1on") + user;
			}
		}

		/// <summary>
		/// Same as mnuStatusOnline_Click, with BUSY.
		/// </summary>
		private void mnuStatusBusy_Click(object sender, System.EventArgs e)
		{
			if ((!mnuStatusBusy.Checked) && (online))
			{
				// loop over all users
				foreach(string user in onUsers.Keys)
				{
					try
					{
						Chat chat = (Chat) chatWindows[user];
						byte[] wbytes = getCryptBytes("CHANGESTATUS#BUSY");
						chat.stream.Write(wbytes, 0, wbytes.Length);
					}
					catch
					{
					}
				}
				mnuStatusBusy.Checked = true;
				mnuStatusAway.Checked = false;
				mnuStatusOnline.Checked = false;
				statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1busy") + user;
			}		
		}

		/// <summary>
		/// Same as mnuStatusOnline_Click, with AWAY.
		/// </summary>
		private void mnuStatusAway_Click(object sender, System.EventArgs e)
		{
			if ((!mnuStatusAway.Checked) && (online))
			{
				// loop over all users
				foreach(string user in onUsers.Keys)
				{
					try
					{
						Chat chat = (Chat) chatWindows[user];
						byte[] wbytes = getCryptBytes("CHANGESTATUS#AWAY");
						chat.stream.Write(wbytes, 0, wbytes.Length);
					}
					catch
					{
					}
				}
				mnuStatusBusy.Checked = false;
				mnuStatusAway.Checked = true;
				mnuStatusOnline.Checked = false;
				statusBar1.StatusPanels[0].Text = myRM.GetString("G10SvizzShare.statusBarPanel1away") + user;
			}		
		}

		/// <summary>
		/// Updates the contact's node image for the reported status, using image 0 for online, 3
		/// for busy and 2 for away; other values leave the image. When the Chat asks for a reply,
		/// this user's own status is sent back.
		/// </summary>
		private void tempchat_StatusChanged(object sender, Chat.StatusChangedEventArgs e)
		{
			Chat senderchat = (Chat) sender;
			string contact = senderchat.contactname;
			foreach (Node n in nodeOnline.Nodes)
			{
				if (n.Text == contact)
				{
					if (e.status == "ONLINE")
					{
						n.Image = this.imgStatus.Images[0];
					}
					else if (e.status == "BUSY")
					{
						n.Image = this.imgStatus.Images[3];
					}
					else if (e.status == "AWAY")
					{
						n.Image = this.imgStatus.Images[2];
					}
					break;
				}
			}
			if (e.reply)
			{
				try
				{
					byte[] wbytes;
					// Away is sent when neither Online nor Busy is checked.
					if (mnuStatusOnline.Checked)
					{
						wbytes = getCryptBytes("CHANGESTATUS#ONLINE");
					}
					else if (mnuStatusBusy.Checked)
					{
						wbytes = getCryptBytes("CHANGESTATUS#BUSY");
					}
					else
					{
						wbytes = getCryptBytes("CHANGESTATUS#AWAY");
					}
					senderchat.stream.Write(wbytes, 0, wbytes.Length);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Once a minute while online, sends PING# to the logon server and handles its answer: each
		/// ROUTINGREQUEST line names a contact who wants to chat, for whom a relay connection and a
		/// hidden Chat are set up, and lines are read until another answer comes; STOP# then ends
		/// the exchange.
		/// </summary>
		private void timerPing_Tick(object sender, System.EventArgs e)
		{
			if (online)
			{
				try
				{
					// send ping to server
					IPEndPoint ep = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
					Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					socket.Connect(ep);                
					NetworkStream ns = new NetworkStream(socket);
					// The user name after PING# tells the server whose pending requests to return.
					byte[] wbytes = getCryptBytes("PING#" + user);
					ns.Write(wbytes, 0, wbytes.Length);

					// wait for answer
					StreamReader reader = new StreamReader(ns,System.Text.UTF8Encoding.UTF8);
					// A closed connection gives null here, which throws in StartsWith and ends the
					// tick in the catch.
					string s = reader.ReadLine(); 
					s = getCryptString(s);

                    // server tells to open a chat
					while (s.StartsWith("ROUTINGREQUEST"))
					{
						// decrypt message
						string tempUser = s.Substring(s.IndexOf("#") + 1);

						// establish acceptance connection
						Socket tempsoc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
						// i starts at -1 and is raised before each try, so after the loop it is
						// the index of the relay that answered, at most router.Count - 1; with an
						// empty list no attempt is made.
						int i = -1;
						bool isOK = false;
						while ((!isOK) && (i < router.Count - 1))
						{
							i++;
							try
							{
								tempsoc.Connect(new IPEndPoint(IPAddress.Parse((string)router[i]), routerPort));
								isOK = true;
							}
							catch
							{
							}
						}
						// no root server could be reached
						if (!isOK)
						{
							// No relay answered, so this and any further requests are dropped and
							// STOP# is sent below.
							break;
						}
						// The relay request names this user first and the requesting contact
						// second.
						wbytes = getCryptBytes("ROUTINGREQUEST" + "#" + this.user + "#" + tempUser);
						tempsoc.Send(wbytes);
						MyNetworkStream   tempstream = new MyNetworkStream(tempsoc);
						// As in btnLogin_Click, the relay's first line is cut after its eighth
						// character and the rest parsed as the chat port; a bad reply throws and
						// ends the whole tick.
						StreamReader      tempreader = new StreamReader(tempstream);

						// read router-like response and extract port
						int port = Convert.ToInt32(tempreader.ReadLine().Substring(8));
						// The port query's reader, stream and socket are closed before the chat
						// connection is opened.
						tempreader.Close();
						tempstream.Close();
						tempsoc.Close();

						// establish acceptance connection
						tempsoc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 10000000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 5000);
						tempsoc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 5000);
						// The chat connection goes to the same relay that answered, on the port it
						// returned.
						tempsoc.Connect(new IPEndPoint(IPAddress.Parse((string)router[i]), port));
						Chat tempchat = new Chat(tempsoc, tempUser, this.user, this.tcPath, myRM, this.WWWPort, this.FTPPort, this.SessionID);
						
						tempchat.ReleaseActivated += new Chat.ReleaseActivatedHandler(tempchat_ReleaseActivated);
						tempchat.ReleaseStopped   += new Chat.ReleaseStoppedHandler(tempchat_ReleaseStopped);
						tempchat.QueryReceived    += new Chat.QueryReceivedHandler(tempchat_QueryReceived);
						tempchat.QueryStopReceived += new Chat.QueryStopReceivedHandler(tempchat_QueryStopReceived);
						tempchat.LogoutReceived    += new Chat.LogoutReceivedHandler(tempchat_LogoutReceived);
						tempchat.StatusChanged     += new Chat.StatusChangedHandler(tempchat_StatusChanged);
						tempchat.CreateControl();
						tempchat.Visible = false;
						// CONACK# is written on the new chat connection as soon as the Chat
						// exists, before any confirmation prompt.
						wbytes = getCryptBytes("CONACK#");
						tempchat.stream.Write(wbytes, 0, wbytes.Length);

						// As in timerCheck_Tick, written stays true only for a name in neither
						// list; a known contact's old node is removed here.
						bool written = true;
						
						// is user offline?
						foreach (Node templocalNode in nodeOffline.Nodes)
						{
							if (templocalNode.Text == tempUser)
							{
								// remove from offline list
								nodeOffline.Nodes.Remove(templocalNode);

								// write to list
								written = false;
								break;
							}
						}

						// is user also online
						foreach (Node templocalNode in nodeOnline.Nodes)
						{
							if (templocalNode.Text == tempUser)
							{
								nodeOnline.Nodes.Remove(templocalNode);
								
								// write to list
								written = false;
								break;
							}
						}
			
						// is user in the blacklist?
						if (written)
						{
							bool accept = true;

							// if user is not blocked
							if (!blacklist.Contains(tempUser))
							{
								if (MessageBox.Show(tempUser + myRM.GetString("G10SvizzShare.contactRequest1"),myRM.GetString("G10SvizzShare.contactRequest2"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
								{
									wbytes = getCryptBytes("CONTACTACK#" + tempUser + "#" + this.user);
									// The answer goes back on the ping connection itself rather
									// than on a new connection to the logon server.
									ns.Write(wbytes, 0, wbytes.Length);
								}
								else
								{
									wbytes = getCryptBytes("CONTACTREFUSED#" + tempUser + "#" + this.user);
									ns.Write(wbytes, 0, wbytes.Length);
									accept = false;
								}
							}
							else
							{
								wbytes = getCryptBytes("CONTACTREFUSED#" + tempUser + "#" + this.user);
								ns.Write(wbytes, 0, wbytes.Length);
								accept = false;
							}

							// no chatting is wanted
							if (!accept)
							{
								try
								{
									if (tempchat._bHasSearchRight)
									{
										Object data = (Object)(tempchat.contactname + "|" + tempchat.connection.RemoteEndPoint.ToString()); 
										CloseLokal(data, null); 
									}
									if (tempchat.chkRelease.Checked)
									{
										tempchat.chkRelease.Checked = false;
									}
									System.Windows.Forms.Application.DoEvents();
									System.Threading.Thread.Sleep(1000);
									System.Windows.Forms.Application.DoEvents();
									wbytes = getCryptBytes("LOGOUT#");
									tempchat.stream.Write(wbytes, 0, wbytes.Length);
									tempchat.connection.Close();
									tempchat.Close();
									tempchat.Dispose();
								}
								catch (Exception)
								{
								}
							}
							else
							{
								// add to list
								chatWindows.Add(tempUser, tempchat);
								// Contacts reached through a relay are stored without an endpoint.
								contact tempContact = new contact(tempUser,null);
								onUsers.Add(tempUser, tempContact);
								// update list
								Node tempnode = new Node();
								tempnode.Text = tempContact.name;
								tempnode.Image = imgStatus.Images[0];
								nodeOnline.Nodes.Add(tempnode);
							}

							// send back stop message to the server
							wbytes = getCryptBytes("STOP#");
							// After a stranger's answer, STOP# is written and the next line is
							// still read from the same connection; a final STOP# follows when the
							// loop ends.
							ns.Write(wbytes, 0, wbytes.Length);
						}
						else
						{
							// a contact already online gets the new chat in place of the old one
							chatWindows.Remove(tempUser);
							// Remove does nothing for a missing name, so this works whether or not
							// the contact had an earlier entry.
							onUsers.Remove(tempUser);
							chatWindows.Add(tempUser, tempchat);
							contact tempContact = new contact(tempUser,null);
							onUsers.Add(tempUser, tempContact);
							// update list
							Node tempnode = new Node();
							tempnode.Text = tempContact.name;
							tempnode.Image = imgStatus.Images[0];
							nodeOnline.Nodes.Add(tempnode);
						}
						// check if other chat are requested
						s = reader.ReadLine();
						// Another ROUTINGREQUEST line repeats the loop; any other line ends it.
						s = getCryptString(s);
					}

					// STOP# closes the ping exchange however the loop ended.
					wbytes = getCryptBytes("STOP#");
					ns.Write(wbytes, 0, wbytes.Length);
					socket.Close();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Toggles the Banned menu check and shows or hides the Banned node to match.
		/// </summary>
		private void mnuBanned_Click(object sender, System.EventArgs e)
		{
			this.mnuBanned.Checked = !this.mnuBanned.Checked;
			this.nodeBanned.Visible = this.mnuBanned.Checked;
		}
}
}
