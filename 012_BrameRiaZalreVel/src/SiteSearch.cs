/*
 * Shows a window that builds tabs of search-engine checkboxes from a rules XML file and keeps a
 * checked list of sites that can be added to, deleted, loaded and saved. The constructor fixes the
 * order: it allocates the tab and checkbox arrays, lays out the controls, loads the rules and then
 * fills the tabs from them. The SearchMachines grid is shared by the clear and query methods, and
 * SST_CheckChanged lets only one box in it stay checked across all tabs. The static members hold
 * settings that any instance can read: the settings folder, the portal-open flag and the
 * supported-search text. The static helpers strip or replace tags with regular expressions, pull
 * an href out of a tag, decode and encode entities, and switch the process-wide web proxy.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using System.Threading;
using System.Data.SqlTypes;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using BrameRia.MivaBex;
using System.Net;
using System.Drawing.Imaging;

namespace BrameRia.ZalreVel
{
    public class SiteSearch : Form
    {
        /// <summary>
        /// Stored only to be handed on to the portal window in btnStartPortal_Click.
        /// </summary>
        private BrameRia.MivaBex.ResManagement _myRM;
        private TitleBar titleBar1;
        private frmPortal fp;


        private ThemeColorHelper _myThemeColorHelper;
        private string _WebRulesPath;
        /// <summary>
        /// Filled by LoadRules and read by BuildTabGroup, which returns early when the document has
        /// no root element.
        /// </summary>
        public BrameRia.MivaBex.G10XmlDocument XmlWebrules;
        /// <summary>
        /// Has ten fixed slots, indexed by the position of each Tabgroup node in the rules file.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage[] WebTabPage;

        /// <summary>
        /// Joined directly with "SiteList\", so the value needs a trailing backslash.
        /// </summary>
        public static string SettingsFolder = @"c:\";
        /// <summary>
        /// Static, so it is shared by every instance; this class only ever sets it to true, when it
        /// first creates the portal.
        /// </summary>
        public static bool SiteSearchIsOpen = false;
        /// <summary>
        /// Copied into each new portal window when it is created.
        /// </summary>
        public static string SupportedSiteSearch = "";


        /// <summary>
        /// Returns a fixed 23 by 23 size, whatever the current layout is.
        /// </summary>
        public System.Drawing.Size MinimumRequestedSize
        {
            get
            {
                return new System.Drawing.Size(23, 23);
            }
        }
        /// <summary>
        /// Indexed [tab position, SearchMachine node position]. A slot stays null when its node's
        /// SiteSearch value is false or lies past that tab's node count, so every loop over the
        /// grid has to skip or catch null slots.
        /// </summary>
        public System.Windows.Forms.CheckBox[,] SearchMachines;
        public System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.Label lblResults;
        public System.Windows.Forms.TextBox txtWebResults;
        private EventHandler _arrowClick;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.OpenFileDialog FDOpen;
        private System.Windows.Forms.SaveFileDialog FDSave;
        private System.Windows.Forms.Panel panTop;
        public Crownwood.DotNetMagic.Controls.TabControl tabControlWeb;
        public System.Windows.Forms.TrackBar trkBarTimeOut;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblHead;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ImageList imageListSS;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panSitelist;
        public System.Windows.Forms.ListBox lbSitelist_OLD;
        public System.Windows.Forms.CheckedListBox lbSitelist;
        private System.Windows.Forms.CheckBox chkStateAll;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.Label lblValueSec;
        private System.Windows.Forms.Button btnStartPortal;

        /// <summary>
        /// Used for the global proxy switch and passed on to the portal.
        /// </summary>
        private ProxyInfo proxyInfo;

        /// <summary>
        /// Together with SST_MaxMaschines this sets the loop bounds for SST_CheckChanged, so the
        /// loop stops inside the part of the grid that BuildTabGroup may have filled.
        /// </summary>
        private int SST_Tabs;
        private int SST_MaxMaschines;
        /// <summary>
        /// Re-entrancy guard. SST_CheckChanged sets Checked on other boxes, and each of those
        /// changes raises the same event again.
        /// </summary>
        private bool UncheckedIsRunning;
		
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passes the title bar's button click to the callback given to the constructor; a null
        /// callback is ignored.
        /// </summary>
        private void OnArrowClick(object sender, EventArgs e)
        {
            if (_arrowClick != null)
            {
                _arrowClick(sender, e);
            }
        }

        public TitleBar TitleBar
        {
            get { return titleBar1; }
        }

        /// <summary>
        /// The order matters: both arrays must exist before BuildTabGroup writes to them, and
        /// InitializeComponent must run first because BuildTabGroup adds pages to tabControlWeb.
        /// The title bar is not added to Controls here; callers reach it through the TitleBar
        /// property.
        /// </summary>
        public SiteSearch(BrameRia.MivaBex.ResManagement RM, string WebRulesPath, EventHandler arrowClick, ProxyInfo proxyInfo)
        {
            _myRM = RM;
            _arrowClick = arrowClick;
            this.proxyInfo = proxyInfo;
            WebTabPage = new Crownwood.DotNetMagic.Controls.TabPage[10];
            SearchMachines = new System.Windows.Forms.CheckBox[10, 10];
            InitializeComponent();

            _WebRulesPath = WebRulesPath;
            LoadRules(_WebRulesPath);
            BuildTabGroup();

            titleBar1 = new TitleBar();
            titleBar1.Text = "Site Search";
            titleBar1.ButtonClick += new EventHandler(OnArrowClick);
        }

        /// <summary>
        /// Lays out the controls and wires their handlers. lbSitelist is Sorted, so added items
        /// take their alphabetical place and item indices change. The timeout track bar runs from 5
        /// to 60 seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SiteSearch));
            this.pnMain = new System.Windows.Forms.Panel();
            this.panSitelist = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.lbSitelist = new System.Windows.Forms.CheckedListBox();
            this.lbSitelist_OLD = new System.Windows.Forms.ListBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lblHead = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.btnStartPortal = new System.Windows.Forms.Button();
            this.txtNew = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.chkStateAll = new System.Windows.Forms.CheckBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.lblValueSec = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.trkBarTimeOut = new System.Windows.Forms.TrackBar();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblResults = new System.Windows.Forms.Label();
            this.txtWebResults = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.tabControlWeb = new Crownwood.DotNetMagic.Controls.TabControl();
            this.FDOpen = new System.Windows.Forms.OpenFileDialog();
            this.FDSave = new System.Windows.Forms.SaveFileDialog();
            this.imageListSS = new System.Windows.Forms.ImageList(this.components);
            this.pnMain.SuspendLayout();
            this.panSitelist.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarTimeOut)).BeginInit();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMain
            // 
            this.pnMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnMain.Controls.Add(this.panSitelist);
            this.pnMain.Controls.Add(this.panTop);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 0);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new System.Drawing.Size(352, 462);
            this.pnMain.TabIndex = 0;
            // 
            // panSitelist
            // 
            this.panSitelist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panSitelist.Controls.Add(this.panel1);
            this.panSitelist.Location = new System.Drawing.Point(4, 8);
            this.panSitelist.Name = "panSitelist";
            this.panSitelist.Size = new System.Drawing.Size(343, 448);
            this.panSitelist.TabIndex = 31;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 448);
            this.panel1.TabIndex = 30;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(342, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 447);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(1, 447);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(342, 1);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 448);
            this.panel4.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel11);
            this.panel7.Controls.Add(this.panel13);
            this.panel7.Controls.Add(this.panel12);
            this.panel7.Controls.Add(this.panel10);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(343, 448);
            this.panel7.TabIndex = 35;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.lbSitelist);
            this.panel11.Controls.Add(this.lbSitelist_OLD);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(0, 24);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(343, 264);
            this.panel11.TabIndex = 36;
            // 
            // lbSitelist
            // 
            this.lbSitelist.CheckOnClick = true;
            this.lbSitelist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSitelist.Items.AddRange(new object[] {
            "focus.de",
            "ftd.de",
            "spiegel.de",
            "stern.de",
            "sueddeutsche.de",
            "elvavio.com",
            "taz.de"});
            this.lbSitelist.Location = new System.Drawing.Point(0, 0);
            this.lbSitelist.Name = "lbSitelist";
            this.lbSitelist.Size = new System.Drawing.Size(343, 259);
            this.lbSitelist.Sorted = true;
            this.lbSitelist.TabIndex = 3;
            this.lbSitelist.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbSitelist_ItemCheck);
            // 
            // lbSitelist_OLD
            // 
            this.lbSitelist_OLD.AllowDrop = true;
            this.lbSitelist_OLD.Items.AddRange(new object[] {
            "faz.net",
            "focus.de",
            "ftd.de",
            "spiegel.de",
            "stern.de",
            "sueddeutsche.de",
            "taz.de"});
            this.lbSitelist_OLD.Location = new System.Drawing.Point(264, 56);
            this.lbSitelist_OLD.Name = "lbSitelist_OLD";
            this.lbSitelist_OLD.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbSitelist_OLD.Size = new System.Drawing.Size(56, 82);
            this.lbSitelist_OLD.Sorted = true;
            this.lbSitelist_OLD.TabIndex = 2;
            this.lbSitelist_OLD.Visible = false;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Controls.Add(this.lblHead);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(343, 24);
            this.panel13.TabIndex = 35;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(343, 1);
            this.panel14.TabIndex = 31;
            // 
            // lblHead
            // 
            this.lblHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHead.Location = new System.Drawing.Point(4, 8);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(100, 16);
            this.lblHead.TabIndex = 0;
            this.lblHead.Text = "Site list";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.btnStartPortal);
            this.panel12.Controls.Add(this.txtNew);
            this.panel12.Controls.Add(this.btnAdd);
            this.panel12.Controls.Add(this.btnClear);
            this.panel12.Controls.Add(this.panel6);
            this.panel12.Controls.Add(this.panel5);
            this.panel12.Controls.Add(this.btnLoad);
            this.panel12.Controls.Add(this.btnSave);
            this.panel12.Controls.Add(this.btnDel);
            this.panel12.Controls.Add(this.chkStateAll);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 288);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(343, 152);
            this.panel12.TabIndex = 34;
            this.panel12.Resize += new System.EventHandler(this.panel12_Resize);
            // 
            // btnStartPortal
            // 
            this.btnStartPortal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartPortal.BackColor = System.Drawing.SystemColors.Control;
            this.btnStartPortal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStartPortal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartPortal.Location = new System.Drawing.Point(8, 120);
            this.btnStartPortal.Name = "btnStartPortal";
            this.btnStartPortal.Size = new System.Drawing.Size(328, 24);
            this.btnStartPortal.TabIndex = 36;
            this.btnStartPortal.Text = "Portal / Verwaltung der Sitelisten";
            this.btnStartPortal.Click += new System.EventHandler(this.btnStartPortal_Click);
            // 
            // txtNew
            // 
            this.txtNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNew.Location = new System.Drawing.Point(8, 51);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new System.Drawing.Size(328, 20);
            this.txtNew.TabIndex = 19;
            this.txtNew.Text = "";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(248, 74);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(88, 24);
            this.btnAdd.TabIndex = 20;
            this.btnAdd.Text = "Hinzufügen";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(232, 8);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(48, 24);
            this.btnClear.TabIndex = 27;
            this.btnClear.Text = "Clear";
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel6.Location = new System.Drawing.Point(0, 104);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(351, 1);
            this.panel6.TabIndex = 30;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel5.Location = new System.Drawing.Point(0, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(351, 1);
            this.panel5.TabIndex = 29;
            // 
            // btnLoad
            // 
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoad.Location = new System.Drawing.Point(88, 80);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(64, 24);
            this.btnLoad.TabIndex = 21;
            this.btnLoad.Text = "Load";
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(24, 80);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(48, 24);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDel.Location = new System.Drawing.Point(288, 8);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(48, 24);
            this.btnDel.TabIndex = 18;
            this.btnDel.Text = "Del";
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // chkStateAll
            // 
            this.chkStateAll.Checked = true;
            this.chkStateAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStateAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkStateAll.Location = new System.Drawing.Point(8, 12);
            this.chkStateAll.Name = "chkStateAll";
            this.chkStateAll.Size = new System.Drawing.Size(104, 16);
            this.chkStateAll.TabIndex = 34;
            this.chkStateAll.Text = "State to all";
            this.chkStateAll.ThreeState = true;
            this.chkStateAll.CheckedChanged += new System.EventHandler(this.chkStateAll_CheckedChanged);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.lblValueSec);
            this.panel10.Controls.Add(this.lblTimeout);
            this.panel10.Controls.Add(this.trkBarTimeOut);
            this.panel10.Controls.Add(this.lblValue);
            this.panel10.Controls.Add(this.lblResults);
            this.panel10.Controls.Add(this.txtWebResults);
            this.panel10.Controls.Add(this.panel8);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel10.Location = new System.Drawing.Point(0, 440);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(343, 8);
            this.panel10.TabIndex = 33;
            this.panel10.Visible = false;
            // 
            // lblValueSec
            // 
            this.lblValueSec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValueSec.Location = new System.Drawing.Point(312, 32);
            this.lblValueSec.Name = "lblValueSec";
            this.lblValueSec.Size = new System.Drawing.Size(24, 16);
            this.lblValueSec.TabIndex = 33;
            this.lblValueSec.Text = "sec";
            this.lblValueSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeout
            // 
            this.lblTimeout.Location = new System.Drawing.Point(2, 32);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(64, 24);
            this.lblTimeout.TabIndex = 25;
            this.lblTimeout.Text = "Timeout";
            // 
            // trkBarTimeOut
            // 
            this.trkBarTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trkBarTimeOut.Location = new System.Drawing.Point(48, 30);
            this.trkBarTimeOut.Maximum = 60;
            this.trkBarTimeOut.Minimum = 5;
            this.trkBarTimeOut.Name = "trkBarTimeOut";
            this.trkBarTimeOut.Size = new System.Drawing.Size(233, 45);
            this.trkBarTimeOut.TabIndex = 24;
            this.trkBarTimeOut.TickFrequency = 5;
            this.trkBarTimeOut.Value = 45;
            this.trkBarTimeOut.ValueChanged += new System.EventHandler(this.trkBarTimeOut_ValueChanged);
            // 
            // lblValue
            // 
            this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValue.Location = new System.Drawing.Point(288, 32);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(23, 16);
            this.lblValue.TabIndex = 26;
            this.lblValue.Text = "60";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResults
            // 
            this.lblResults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblResults.Location = new System.Drawing.Point(50, 24);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(75, 16);
            this.lblResults.TabIndex = 17;
            this.lblResults.Tag = "";
            // 
            // txtWebResults
            // 
            this.txtWebResults.Location = new System.Drawing.Point(4, 16);
            this.txtWebResults.Name = "txtWebResults";
            this.txtWebResults.Size = new System.Drawing.Size(40, 20);
            this.txtWebResults.TabIndex = 16;
            this.txtWebResults.Text = "20";
            this.txtWebResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(343, 1);
            this.panel8.TabIndex = 32;
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.tabControlWeb);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(352, 8);
            this.panTop.TabIndex = 23;
            // 
            // tabControlWeb
            // 
            this.tabControlWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlWeb.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControlWeb.Location = new System.Drawing.Point(8, 48);
            this.tabControlWeb.Name = "tabControlWeb";
            this.tabControlWeb.OfficeDockSides = false;
            this.tabControlWeb.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.WindowsXP;
            this.tabControlWeb.ShowArrows = false;
            this.tabControlWeb.ShowClose = false;
            this.tabControlWeb.Size = new System.Drawing.Size(56, 0);
            this.tabControlWeb.TabIndex = 13;
            this.tabControlWeb.TextTips = true;
            // 
            // imageListSS
            // 
            this.imageListSS.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListSS.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSS.ImageStream")));
            this.imageListSS.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SiteSearch
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 462);
            this.Controls.Add(this.pnMain);
            this.Name = "SiteSearch";
            this.Text = "SiteSearch";
            this.Load += new System.EventHandler(this.SiteSearch_Load);
            this.pnMain.ResumeLayout(false);
            this.panSitelist.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkBarTimeOut)).EndInit();
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Disposes the component container, which holds the image list, and then lets the base
        /// form dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Shaped as an EventHandler so it can be attached to an event. It sets Checked to false on
        /// each non-null slot of the 10 by 10 grid, and each such change raises CheckedChanged,
        /// which is routed to SST_CheckChanged.
        /// </summary>
        private void ClearSearchEngineCheckboxes(object sender, EventArgs e)
        {
            for (int r = 0; r < 10; r++)
            {
                for (int c = 0; c < 10; c++)
                {
                    if (SearchMachines[r, c] != null)
                    {
                        SearchMachines[r, c].Checked = false;

                    }
                }
            }
        }
        /// <summary>
        /// Cuts each box's text at its last space, so one word is removed per call: "Web Search 12"
        /// becomes "Web Search" and then "Web". Text with no space is left as it is.
        /// </summary>
        public void ClearSearchEngineText(object sender, EventArgs e)
        {
            for (int r = 0; r < 10; r++)
            {
                for (int c = 0; c < 10; c++)
                {
                    if (SearchMachines[r, c] != null)
                    {
                        int indexOfLastBlank = SearchMachines[r, c].Text.LastIndexOf(' ');
                        if (indexOfLastBlank > -1)
                        {
                            SearchMachines[r, c].Text = SearchMachines[r, c].Text.Substring(0, indexOfLastBlank);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the grid row by row and joins the first word of each checked box's text, with the
        /// ESC control character (U+001B) between entries. For example, checked boxes "Alpha 3" and
        /// "Beta" give "Alpha", ESC, "Beta". The result is empty when no box is checked.
        /// </summary>
        public string GetCheckedDatabaseWWW()
        {
            bool firstOne = false;
            string result = "";
            char seperator = '\x1B';
            for (int r = 0; r < 10; r++)
            {
                for (int c = 0; c < 10; c++)
                {
                    if (SearchMachines[r, c] != null && SearchMachines[r, c].Checked)
                    {
                        // firstOne becomes true after the first append, so separators go only
                        // between entries and never in front of the first one.
                        if (firstOne) { result += seperator; }
                        // IndexOf finds the first space, so only the first word is kept;
                        // ClearSearchEngineText cuts at the last space instead.
                        int indexOfLastBlank = SearchMachines[r, c].Text.IndexOf(" ");
                        if (indexOfLastBlank > -1)
                        {
                            result += SearchMachines[r, c].Text.Substring(0, indexOfLastBlank);
                        }
                        else
                        {
                            result += SearchMachines[r, c].Text;
                        }
                        firstOne = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The pattern is StartTag, then the shortest run of any characters including newlines,
        /// then EndTag, with letters made case-insensitive. KillTheTag("a&lt;b&gt;x&lt;/B&gt;c",
        /// "&lt;b&gt;", "&lt;/b&gt;") matches "&lt;b&gt;x&lt;/B&gt;" and returns "ac". The tags are
        /// not escaped, so regex metacharacters in them act as pattern syntax.
        /// </summary>
        public static string KillTheTag(string content, string StartTag, string EndTag)
        {
            string pattern = GetCaseInsensitiveSearch(StartTag) + @"((.|\n)*?)" + GetCaseInsensitiveSearch(EndTag);

            string cKillTheTag = Regex.Replace(content, pattern, "");
            return cKillTheTag;
        }
        /// <summary>
        /// TheReplace is a regex replacement string, so "$1" stands for the text between the tags:
        /// "a&lt;b&gt;x&lt;/b&gt;c" with "[$1]" becomes "a[x]c".
        /// </summary>
        public static string KillAndReplaceTheTag(string content, string StartTag, string EndTag, string TheReplace)
        {
            string pattern = GetCaseInsensitiveSearch(StartTag) + @"((.|\n)*?)" + GetCaseInsensitiveSearch(EndTag);

            string cKillTheTag = Regex.Replace(content, pattern, TheReplace);
            return cKillTheTag;
        }
        /// <summary>
        /// Turns each cased letter into a two-letter character class and copies any other character
        /// unchanged, so "Ab1" becomes "[aA][bB]1".
        /// </summary>
        public static string GetCaseInsensitiveSearch(string strSearch)
        {
            string strInsensitive = "";
            for (int i = 0; i < strSearch.Length; i++)
            {
                char single_char = strSearch[i];
                char cLow = char.ToLower(single_char);
                char cUp = char.ToUpper(single_char);
                if (cUp == cLow)
                {
                    strInsensitive = strInsensitive + single_char;
                }
                else
                {
                    strInsensitive = strInsensitive + "[" + cLow + cUp + "]";
                }
            }
            return strInsensitive;
        }
        /// <summary>
        /// The whole tag is lowercased first, so the returned link is lowercase too. For &lt;A
        /// HREF="Page.htm" class=x&gt;, the text after href= is "page.htm" class=x&gt;. The opening
        /// quote is dropped, the text is cut at the first space after page.htm", and the closing
        /// quote is removed, which gives page.htm. The method returns "" when href= is missing.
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
            // Only a double quote is stripped here; a single-quoted value keeps its quotes.
            if (ATag.Substring(0, 1) == "\"") ATag = ATag.Substring(1);
            ATag = ATag.TrimStart(' ');
            int firstBlank;
            int firstClosingTag;
            firstBlank = ATag.IndexOf(" ");
            firstClosingTag = ATag.IndexOf(">");
            // Picks the earlier of space and '>'. When no '>' follows, the cut position ends up at
            // -1, so the input must contain '>' after the value.
            if (firstClosingTag < firstBlank) firstBlank = firstClosingTag;
            if (firstBlank == -1) firstBlank = firstClosingTag;
            string ret = ATag.Substring(0, firstBlank);
            if (ret.LastIndexOf("\"") == ret.Length - 1)
            {
                ret = ret.Substring(0, ret.Length - 1);
            }
            ret = ret.TrimEnd(' ');
            return ret;
        }
        /// <summary>
        /// Replaces decimal character references of two or three digits, such as "&amp;#65;" giving
        /// "A" and "&amp;#228;" giving "ä", and then a fixed set of named entities. References with
        /// four or more digits, or in hex, are left as they are.
        /// </summary>
        public static string XML_Decoding(string OrgData)
        {
            string s = OrgData;

            int pos = 0;
            string CharCode = "";
            while (true)
            {
                pos = s.IndexOf("&#", pos);
                if (pos < 0) break;
                // Takes a window of up to six characters. If it does not end in ';', it is cut to
                // five, so "&#65;x" becomes "&#65;".
                CharCode = s.Substring(pos, Math.Min(6, s.Length - pos));
                if (!CharCode.EndsWith(";")) CharCode = CharCode.Substring(0, Math.Min(5, CharCode.Length));
                // A window shorter than five characters, or one not ending in ';', is not a two-
                // or three-digit reference, so the scan moves one character on.
                if (CharCode.Length < 5 || !CharCode.EndsWith(";"))
                {
                    pos++;
                    continue;
                }
                // A six-character window holds three digits and a five-character window holds two.
                if (CharCode.Length == 6)
                {
                    CharCode = CharCode.Substring(2, 3);
                }
                else
                {
                    CharCode = CharCode.Substring(2, 2);
                }
                try
                {
                    // Every copy of this reference is replaced at once. The scan restarts at 0
                    // because the string has changed length. A non-numeric code such as "&#ab;"
                    // throws in Convert, and the catch then skips it.
                    s = s.Replace("&#" + CharCode + ";", Convert.ToChar(Convert.ToInt32(CharCode)).ToString());
                    pos = 0;
                }
                catch
                {
                    pos++;
                }
            }
            s = s.Replace("&nbsp;", " ");
            s = s.Replace("&amp;", "&");
            s = s.Replace("&apos;", "'");
            s = s.Replace("&quot;", "\"");
            s = s.Replace("&auml;", "ä");
            s = s.Replace("&uuml;", "ü");
            s = s.Replace("&ouml;", "ö");
            s = s.Replace("&Auml;", "Ä");
            s = s.Replace("&Uuml;", "Ü");
            s = s.Replace("&Ouml;", "Ö");
            s = s.Replace("&szlig;", "ß");
            s = s.Replace("&euro;", "€");
            s = s.Replace("&copy;", "©");
            s = s.Replace("&raquo;", "”");
            s = s.Replace("&middot;", "·");
            s = s.Replace("&lt;", "<");
            s = s.Replace("&gt;", ">");
            return s;

        }
        public static string XML_Encoding(string OrgData)
        {
            // A null input returns "" rather than throwing.
            if (OrgData == null) return "";

            string Ex = OrgData;

            char c11 = (char)11;
            char c14 = (char)14;
            char c13 = (char)13;
            char c31 = (char)31;
            char c21 = (char)21;
            char c2 = (char)2;
            char c1 = (char)1;
            char c7 = (char)7;
            char c12 = (char)12;
            char c4 = (char)4;
            char c0c = (char)12;

            // & must be escaped first; doing it later would turn the & of the entities just
            // inserted into &amp;. Example: "a<b&c" becomes "a&lt;b&amp;c".
            Ex = Ex.Replace("&", "&amp;");
            Ex = Ex.Replace("<", "&lt;");
            Ex = Ex.Replace(">", "&gt;");
            Ex = Ex.Replace("'", "&apos;");
            Ex = Ex.Replace("\"", "&quot;");
            // Vertical tab (11) is turned into a line feed; every other control character listed
            // below is removed.
            Ex = Ex.Replace(c11.ToString(), "\n");
            // NUL and the listed control characters are dropped. Carriage return (13) is among
            // them, so CRLF becomes LF, while tab and line feed are kept.
            Ex = Ex.Replace("\0", "");
            Ex = Ex.Replace(c14.ToString(), "");
            Ex = Ex.Replace(c13.ToString(), "");
            Ex = Ex.Replace(c31.ToString(), "");
            Ex = Ex.Replace(c21.ToString(), "");
            Ex = Ex.Replace(c2.ToString(), "");
            Ex = Ex.Replace(c1.ToString(), "");
            Ex = Ex.Replace(c7.ToString(), "");
            Ex = Ex.Replace(c12.ToString(), "");
            Ex = Ex.Replace(c4.ToString(), "");
            Ex = Ex.Replace(c0c.ToString(), "");

            return Ex;
        }
        /// <summary>
        /// XmlWebrules is assigned before Load runs, so after a failure it refers to the new
        /// document and not to an earlier one. The error is shown in a message box and not
        /// rethrown. With XmlResolver set to null, no external resources are fetched while parsing.
        /// </summary>
        public void LoadRules(string WebRulesPath)
        {
            try
            {
                XmlWebrules = new BrameRia.MivaBex.G10XmlDocument();
                XmlWebrules.XmlResolver = null;
                XmlWebrules.Load(WebRulesPath);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Die Datei mit den Abarbeitungsbedingungen\n" + WebRulesPath + "\nist defekt!\n\n" + e.Message, "XML Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds one tab per /WebSearch/Tabgroup node and one checkbox per SearchMachine whose
        /// SiteSearch text is true, and nothing when LoadRules failed. Needs WebTabPage and
        /// SearchMachines allocated for at least as many tabs and nodes as the file holds.
        /// </summary>
        private void BuildTabGroup()
        {
            System.Xml.XmlElement root = XmlWebrules.DocumentElement;
            if (root == null)
                return;

            string xmlsite = "";

            xmlsite = "/WebSearch/Tabgroup";
            System.Xml.XmlNodeList TabGroupNodes = root.SelectNodes(xmlsite);

            // Counts every Tabgroup node; each one gets a tab, including tabs whose TBVisible
            // value is false.
            SST_Tabs = TabGroupNodes.Count;

            for (int id = 0; id < TabGroupNodes.Count; id++)
            {

                WebTabPage[id] = new Crownwood.DotNetMagic.Controls.TabPage();
                WebTabPage[id].BackColor = System.Drawing.SystemColors.Window;
                WebTabPage[id].InactiveBackColor = System.Drawing.Color.Empty;
                WebTabPage[id].InactiveTextBackColor = System.Drawing.Color.Empty;
                WebTabPage[id].InactiveTextColor = System.Drawing.Color.Empty;
                WebTabPage[id].Location = new System.Drawing.Point(1, 24);
                WebTabPage[id].Name = "tabPage1";
                WebTabPage[id].SelectBackColor = System.Drawing.Color.Empty;
                WebTabPage[id].SelectTextBackColor = System.Drawing.Color.Empty;
                WebTabPage[id].SelectTextColor = System.Drawing.Color.Empty;
                WebTabPage[id].Size = new System.Drawing.Size(139, 207);
                WebTabPage[id].TabIndex = 3;
                // A Tabgroup without an Extension child makes SelectSingleNode return null, and
                // the InnerText read then throws.
                WebTabPage[id].Title = TabGroupNodes[id].SelectSingleNode("Extension").InnerText;
                WebTabPage[id].ToolTip = "Page";
                // A missing or non-boolean TBVisible or TBActive leaves the page's defaults in
                // place. If TBVisible fails to parse, TBActive is not read.
                try
                {
                    WebTabPage[id].Visible = bool.Parse(TabGroupNodes[id].SelectSingleNode("TBVisible").InnerText);
                    WebTabPage[id].Enabled = bool.Parse(TabGroupNodes[id].SelectSingleNode("TBActive").InnerText);

                }
                catch { }
                tabControlWeb.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] { WebTabPage[id] });

                //****************************
                // XmlNodeList der einzelnen Suchmaschinen
                //****************************
                xmlsite = "SearchMachine";
                System.Xml.XmlNodeList SearchMachineNodes = TabGroupNodes[id].SelectNodes(xmlsite);
                int count = 0;


                // Tracks the largest SearchMachine count over all tabs. It counts every node,
                // including those that get no checkbox.
                SST_MaxMaschines = Math.Max(SST_MaxMaschines, SearchMachineNodes.Count);

                for (int site = 0; site < SearchMachineNodes.Count; site++)
                {
                    // Convert.ToBoolean accepts "true" or "false" in any case and throws on any
                    // other text.
                    if (Convert.ToBoolean(SearchMachineNodes[site].SelectSingleNode("SiteSearch").InnerText))
                    {
                        SearchMachines[id, site] = new System.Windows.Forms.CheckBox();
                        SearchMachines[id, site].FlatStyle = System.Windows.Forms.FlatStyle.System;
                        SearchMachines[id, site].ImeMode = System.Windows.Forms.ImeMode.NoControl;
                        // count goes up only for boxes that are shown, so skipped nodes leave no
                        // visual gap: the third shown box sits at y = 4 + 2*17 = 38.
                        SearchMachines[id, site].Location = new System.Drawing.Point(8, 4 + (count * 17));
                        // The name joins the tab and node positions, for example "2und5" for tab
                        // 2, node 5.
                        SearchMachines[id, site].Name = id.ToString() + "und" + site.ToString();
                        SearchMachines[id, site].Size = new System.Drawing.Size(120, 16);
                        SearchMachines[id, site].TabIndex = 13;
                        // The source XmlNode is kept in Tag, so other code can reach the engine's
                        // rule data from the checkbox.
                        SearchMachines[id, site].Tag = SearchMachineNodes[site];
                        SearchMachines[id, site].Text = SearchMachineNodes[site].SelectSingleNode("Name").InnerText;
                        SearchMachines[id, site].CheckedChanged += new System.EventHandler(this.SST_CheckChanged);
                        WebTabPage[id].Controls.Add(SearchMachines[id, site]);
                        count++;
                    }
                }
            }
        }
        /// <summary>
        /// Makes all checkboxes behave like one radio group across every tab. Any change to a box,
        /// including unchecking it, unchecks all the others and then leaves the sender checked.
        /// Null slots inside the loop bounds throw NullReferenceException, which the empty catch
        /// absorbs.
        /// </summary>
        void SST_CheckChanged(object sender, EventArgs e)
        {
            if (UncheckedIsRunning) return;
            UncheckedIsRunning = true;

            CheckBox myC = (CheckBox)sender;

            for (int id = 0; id < SST_Tabs; id++)
            {
                for (int site = 0; site < SST_MaxMaschines; site++)
                {
                    try
                    {
                        SearchMachines[id, site].Checked = false;
                    }
                    catch
                    {

                    }
                }

            }
            myC.Checked = true;

            UncheckedIsRunning = false;
        }

        /// <summary>
        /// The selected items are copied out first because removing items while enumerating
        /// SelectedIndices would shift the indices. Remove takes out the first item equal to each
        /// value.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (Int32 v in lbSitelist.SelectedIndices)
            {
                list.Add(lbSitelist.Items[v]);
            }
            for (int i = 0; i < list.Count; ++i)
            {
                lbSitelist.Items.Remove(list[i]);
            }
        }
        /// <summary>
        /// The new entry is added already checked and, since the list is sorted, lands in
        /// alphabetical order. Empty text is ignored; spaces are not trimmed, and duplicates are
        /// accepted.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtNew.Text.Length > 0)
            {
                lbSitelist.Items.Add(txtNew.Text, true);
                txtNew.Text = "";
            }
        }
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The SiteList folder under SettingsFolder is created on demand, so the dialog always
            // opens in an existing directory.
            FDOpen.InitialDirectory = SettingsFolder + @"SiteList\";
            if (!Directory.Exists(SettingsFolder + @"SiteList\")) Directory.CreateDirectory(SettingsFolder + @"SiteList\");
            FDOpen.DefaultExt = ".wss";
            FDOpen.Filter = "Site Search files (*.wss)|*.wss|All files (*.*)|*.*";
            DialogResult result = FDOpen.ShowDialog();
            if (result == DialogResult.OK) // Test result.
            {
                XmlDocument myDoc = new XmlDocument();
                myDoc.XmlResolver = null;
                try
                {
                    myDoc.Load(FDOpen.FileName);
                    XmlElement root = myDoc.DocumentElement;
                    string xmlsite = "";
                    // The list is cleared only after the file has parsed as XML. Each
                    // /Sitelist/Sites/Site element's text then becomes one unchecked item.
                    lbSitelist.Items.Clear();
                    {
                        xmlsite = "/Sitelist/Sites/Site";
                        System.Xml.XmlNodeList TabGroupNodes = root.SelectNodes(xmlsite);
                        for (int id = 0; id < TabGroupNodes.Count; id++)
                        {
                            System.Xml.XmlNode node = TabGroupNodes.Item(id);
                            lbSitelist.Items.AddRange(new object[] { node.InnerText });
                        }
                    }
                    myDoc = null;
                }
                catch (Exception w)
                {
                    // When the file is not valid XML, each UTF-8 line, blank ones included,
                    // becomes an item. A message box appears only if this fallback read also
                    // fails.
                    Console.WriteLine("Exception:" + w.Message);
                    try
                    {
                        StreamReader reader = new StreamReader(FDOpen.FileName, System.Text.Encoding.UTF8);
                        string line = reader.ReadLine();
                        lbSitelist.Items.Clear();
                        while (line != null)
                        {
                            lbSitelist.Items.AddRange(new object[] { line });
                            line = reader.ReadLine();
                        }
                        reader.Close();
                    }
                    catch
                    {
                        MessageBox.Show("Falsches Format. Sorry, nicht lesbar.", "Formatfehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
            }
        }
        /// <summary>
        /// Writes the same /Sitelist/Sites/Site layout that btnLoad_Click reads. The header
        /// elements are left empty, and only the item texts are saved, not their checked states.
        /// The cast requires every item to be a string.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            FDSave.InitialDirectory = SettingsFolder + @"SiteList\";
            if (!Directory.Exists(SettingsFolder + @"SiteList\")) Directory.CreateDirectory(SettingsFolder + @"SiteList\");
            FDSave.DefaultExt = ".wss";
            FDSave.Filter = "Site Search files (*.wss)|*.wss|All files (*.*)|*.*";
            DialogResult result = FDSave.ShowDialog();
            if (result == DialogResult.OK) // Test result.
            {
                StreamWriter writer = new StreamWriter(FDSave.FileName, false, System.Text.Encoding.UTF8);
                string s = "";
                writer.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
                writer.WriteLine("<Sitelist>\n");
                writer.WriteLine("<Description></Description>\n");
                writer.WriteLine("<Cat></Cat>\n");
                writer.WriteLine("<Language></Language>\n");
                writer.WriteLine("<Land></Land>\n");
                writer.WriteLine("<Area></Area>\n");
                writer.WriteLine("<Author></Author>\n");
                writer.WriteLine("<AuthorBlog></AuthorBlog>\n");
                writer.WriteLine("<Created></Created>\n");
                writer.WriteLine("<Sites>\n");
                for (int i = 0; i < lbSitelist.Items.Count; ++i)
                {
                    s = (string)lbSitelist.Items[i];
                    writer.WriteLine("<Site>" + s + "</Site>\n");
                }
                writer.WriteLine("</Sites>\n");
                writer.WriteLine("</Sitelist>\n");
                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Keeps the seconds label in step with the track bar, from 5 to 60.
        /// </summary>
        private void trkBarTimeOut_ValueChanged(object sender, EventArgs e)
        {
            lblValue.Text = trkBarTimeOut.Value.ToString();
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            lbSitelist.Items.Clear();
        }
        private void btnSend_Click(object sender, EventArgs e)
        {
        }
        private void SiteSearch_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Set while chkStateAll pushes its state to all items, so the ItemCheck events this raises
        /// do not switch it back to Indeterminate.
        /// </summary>
        bool CheckIsRunning = false;
        /// <summary>
        /// chkStateAll is a three-state box. Checked or Unchecked is applied to every item in the
        /// list, while Indeterminate only marks a mixed state and changes nothing.
        /// </summary>
        private void chkStateAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckIsRunning = true;
            if (chkStateAll.CheckState == CheckState.Indeterminate) return;
            if (chkStateAll.Checked)
            {
                for (int id = 0; id < lbSitelist.Items.Count; id++)
                {
                    lbSitelist.SetItemChecked(id, true);
                }
            }
            else
            {
                for (int id = 0; id < lbSitelist.Items.Count; id++)
                {
                    lbSitelist.SetItemChecked(id, false);
                }
            }
            CheckIsRunning = false;
        }
        /// <summary>
        /// A check change made by hand on any item marks the master box as Indeterminate, unless
        /// the change comes from the master box's own loop.
        /// </summary>
        private void lbSitelist_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (CheckIsRunning) return;
            chkStateAll.CheckState = CheckState.Indeterminate;
        }

        public static WebProxy ProxyOn(ProxyInfo proxyInfo)
        {
            if (proxyInfo.useProxy) //uses proxy
            {
                string cProxy = proxyInfo.ProxyServer;
                if (!cProxy.ToLower().StartsWith("http://"))
                {
                    cProxy = "http://" + cProxy;
                }
                int iProxy = proxyInfo.ProxyPort;

                if (proxyInfo.useAuth) // uses authentication
                {
                    Uri proxyURI = new Uri(cProxy + ":" + iProxy);
                    WebProxy myProxy = new WebProxy(proxyURI);

                    myProxy.Credentials = new NetworkCredential(proxyInfo.ProxyUser, proxyInfo.ProxyPwd);
                    // With authentication, the object returned is the same one installed globally.
                    // Without it, a second instance with the same address is returned.
                    GlobalProxySelection.Select = myProxy;
                    return (myProxy);
                }
                else
                {
                    Uri proxyURI = new Uri(cProxy + ":" + iProxy);
                    GlobalProxySelection.Select = new WebProxy(proxyURI);
                    return (new WebProxy(proxyURI));
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Installs the empty proxy, so requests that use the default proxy go direct instead of
        /// through any proxy.
        /// </summary>
        public static void ProxyOff()
        {
            GlobalProxySelection.Select = GlobalProxySelection.GetEmptyWebProxy();
        }

        private void panel12_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the global proxy on first, then opens the portal only once per process, using
        /// the static flag. The list box, results box and track bar are passed by ref, so the
        /// portal works directly on this form's controls. Later clicks restore the open portal if
        /// it is minimized and bring it to the front.
        /// </summary>
        private void btnStartPortal_Click(object sender, EventArgs e)
        {
            SiteSearch.ProxyOn(proxyInfo);
            if (SiteSearch.SiteSearchIsOpen == false)
            {
                fp = new frmPortal(SettingsFolder + @"SiteList\", proxyInfo, ref lbSitelist, "*.wss",
                    _myRM, tabControlWeb, ref txtWebResults, ref trkBarTimeOut);
                fp.SupportedSiteSearch = SupportedSiteSearch;
                fp.Show();
                SiteSearch.SiteSearchIsOpen = true;
            }
            else
            {
                if (fp.WindowState == FormWindowState.Minimized)
                {
                    fp.Show();
                    fp.WindowState = FormWindowState.Normal;
                }
                if (fp.WindowState == FormWindowState.Maximized)
                    fp.WindowState = FormWindowState.Maximized;

                fp.Show();
                if (!fp.Focused)
                    fp.BringToFront();
            }
        }
        // End of btnStartPortal_Click
    }
}
