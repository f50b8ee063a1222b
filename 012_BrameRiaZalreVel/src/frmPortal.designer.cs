namespace BrameRia.ZalreVel {
    /// <summary>
    /// Zusammenfassung für frmPortal.
    /// </summary>
    public partial class frmPortal : System.Windows.Forms.Form {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPortal));
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnBlendPortal = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lbDes = new System.Windows.Forms.Label();
            this.lbHeadline = new System.Windows.Forms.Label();
            this.panPortalMain = new System.Windows.Forms.Panel();
            this.panPortalMainFill = new System.Windows.Forms.Panel();
            this.panPortalMainStatus = new System.Windows.Forms.Panel();
            this.btnSynchroniseWithPortal = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.panStatusLinks = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblPortalSitemap = new System.Windows.Forms.LinkLabel();
            this.lblProtalSuchen = new System.Windows.Forms.LinkLabel();
            this.panStatusLinksRight = new System.Windows.Forms.Panel();
            this.panStatusLinksLeft = new System.Windows.Forms.Panel();
            this.panStatusLinksBottom = new System.Windows.Forms.Panel();
            this.panStatusLinksTop = new System.Windows.Forms.Panel();
            this.lblPortalProfil = new System.Windows.Forms.LinkLabel();
            this.lbMoreLinks = new System.Windows.Forms.Label();
            this.lblPortalUebersicht = new System.Windows.Forms.LinkLabel();
            this.panStatusPost = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblPostOutCount = new System.Windows.Forms.Label();
            this.lblPostInCount = new System.Windows.Forms.Label();
            this.panStatusPostRight = new System.Windows.Forms.Panel();
            this.panStatusPostLeft = new System.Windows.Forms.Panel();
            this.panStatusPostBottom = new System.Windows.Forms.Panel();
            this.panStatusPostTop = new System.Windows.Forms.Panel();
            this.lblPortalGesendete = new System.Windows.Forms.LinkLabel();
            this.lbNews = new System.Windows.Forms.Label();
            this.lblPortalPosteingang = new System.Windows.Forms.LinkLabel();
            this.panStatusListen = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbMyLists = new System.Windows.Forms.PictureBox();
            this.lblGemUserMy = new System.Windows.Forms.Label();
            this.lblGemUserCount = new System.Windows.Forms.Label();
            this.lblCountGem = new System.Windows.Forms.Label();
            this.lblCountMy = new System.Windows.Forms.Label();
            this.lblPortalGemerkteBenutzer = new System.Windows.Forms.LinkLabel();
            this.lblPortalVonAnderenGemerkt = new System.Windows.Forms.LinkLabel();
            this.panStatusListenRight = new System.Windows.Forms.Panel();
            this.panStatusListenLeft = new System.Windows.Forms.Panel();
            this.panStatusListenBottom = new System.Windows.Forms.Panel();
            this.panStatusListenTop = new System.Windows.Forms.Panel();
            this.lblPortalMeineListen = new System.Windows.Forms.LinkLabel();
            this.lbLists = new System.Windows.Forms.Label();
            this.lblPortalGemerkteListen = new System.Windows.Forms.LinkLabel();
            this.panPortalMainLogin = new System.Windows.Forms.Panel();
            this.panRegMain = new System.Windows.Forms.Panel();
            this.lblPortalStartseite = new System.Windows.Forms.LinkLabel();
            this.lblPortalCommunity = new System.Windows.Forms.LinkLabel();
            this.lblPortalWieSiteSearch = new System.Windows.Forms.LinkLabel();
            this.lblPortalRegistrieren = new System.Windows.Forms.LinkLabel();
            this.lbNewAccount = new System.Windows.Forms.Label();
            this.lbNoAccount = new System.Windows.Forms.Label();
            this.panRegMainRight = new System.Windows.Forms.Panel();
            this.panRegMainLeft = new System.Windows.Forms.Panel();
            this.panRegMainBottom = new System.Windows.Forms.Panel();
            this.panRegMainTop = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panLoginMain = new System.Windows.Forms.Panel();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.panLoginMainRight = new System.Windows.Forms.Panel();
            this.panLoginMainLeft = new System.Windows.Forms.Panel();
            this.panLoginMainBottom = new System.Windows.Forms.Panel();
            this.panLoginMainTop = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.txtPasswort = new System.Windows.Forms.TextBox();
            this.chkSavePassword = new System.Windows.Forms.CheckBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lbUsername = new System.Windows.Forms.Label();
            this.panPortalTabBtns = new System.Windows.Forms.Panel();
            this.panPortalTabBtnsTop = new System.Windows.Forms.Panel();
            this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tpPortal = new Crownwood.DotNetMagic.Controls.TabPage();
            this.tpLogin = new Crownwood.DotNetMagic.Controls.TabPage();
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPageDefaultLists = new Crownwood.DotNetMagic.Controls.TabPage();
            this.tabPageDefaultListsMain = new System.Windows.Forms.Panel();
            this.tabPageDefaultListsMainFill = new System.Windows.Forms.Panel();
            this.tabControlDefaultLists = new Crownwood.DotNetMagic.Controls.TabControl();
            this.titleBarMyDefaultLists = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.splitterDefaultLists = new System.Windows.Forms.Splitter();
            this.tabPageDefaultListsMainRight = new System.Windows.Forms.Panel();
            this.lbPublicSitelist = new System.Windows.Forms.ListBox();
            this.titleBarMyDefaultPreview = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.toolControl = new Crownwood.DotNetMagic.Controls.ToolControl();
            this.btnDefaultAddEntries = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnDefaultDonwload = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.tabPageMyLists = new Crownwood.DotNetMagic.Controls.TabPage();
            this.panMyListsFill = new System.Windows.Forms.Panel();
            this.panMyListsEmpty = new System.Windows.Forms.Panel();
            this.lbMyListsEmptyMain = new System.Windows.Forms.Label();
            this.lbMyListsEmptyHeader = new System.Windows.Forms.Label();
            this.lbTable = new System.Windows.Forms.ListBox();
            this.titleBarMyListLists = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.splitterMyLists = new System.Windows.Forms.Splitter();
            this.panMyListsRight = new System.Windows.Forms.Panel();
            this.lbUrl = new System.Windows.Forms.ListBox();
            this.titleBarMyListPreview = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.toolControlMyLists = new Crownwood.DotNetMagic.Controls.ToolControl();
            this.btnMyListsAddEntries = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.separatorCommand1 = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
            this.btnMyListsCreateList = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnMyListsEdit = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnMyListsDeleteList = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnMyListsDeleteEntry = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.separatorCommand2 = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
            this.btnMyListsStartList = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnMyListsSendList = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.tabPageRememberLists = new Crownwood.DotNetMagic.Controls.TabPage();
            this.panRememberListsFill = new System.Windows.Forms.Panel();
            this.panRememberEmpty = new System.Windows.Forms.Panel();
            this.lbRememberEmptyMain = new System.Windows.Forms.Label();
            this.lbRememberEmptyHeader = new System.Windows.Forms.Label();
            this.lbGemTable = new System.Windows.Forms.ListBox();
            this.titleBarRememberListLists = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.splitterRememberLists = new System.Windows.Forms.Splitter();
            this.panRememberListsRight = new System.Windows.Forms.Panel();
            this.lbGemUrl = new System.Windows.Forms.ListBox();
            this.titleBarRememberListPreview = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.toolControlRememberLists = new Crownwood.DotNetMagic.Controls.ToolControl();
            this.btnRememberListAddEntries = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.separatorCommand4 = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
            this.btnRememberListDeleteList = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.separatorCommand5 = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
            this.btnRememberlistSetStart = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.panel5 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imgListNocdes = new System.Windows.Forms.ImageList(this.components);
            this.FDSave = new System.Windows.Forms.SaveFileDialog();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panPortalMain.SuspendLayout();
            this.panPortalMainFill.SuspendLayout();
            this.panPortalMainStatus.SuspendLayout();
            this.panStatusLinks.SuspendLayout();
            this.panStatusPost.SuspendLayout();
            this.panStatusListen.SuspendLayout();
            this.panPortalMainLogin.SuspendLayout();
            this.panRegMain.SuspendLayout();
            this.panLoginMain.SuspendLayout();
            this.panPortalTabBtns.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageDefaultLists.SuspendLayout();
            this.tabPageDefaultListsMain.SuspendLayout();
            this.tabPageDefaultListsMainFill.SuspendLayout();
            this.tabPageDefaultListsMainRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolControl)).BeginInit();
            this.tabPageMyLists.SuspendLayout();
            this.panMyListsFill.SuspendLayout();
            this.panMyListsEmpty.SuspendLayout();
            this.panMyListsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolControlMyLists)).BeginInit();
            this.tabPageRememberLists.SuspendLayout();
            this.panRememberListsFill.SuspendLayout();
            this.panRememberEmpty.SuspendLayout();
            this.panRememberListsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolControlRememberLists)).BeginInit();
            this.SuspendLayout();
            #region panel1
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lbDes);
            this.panel1.Controls.Add(this.lbHeadline);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 56);
            this.panel1.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(717, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(144, 16);
            this.progressBar.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnBlendPortal);
            this.panel2.Location = new System.Drawing.Point(717, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(144, 38);
            this.panel2.TabIndex = 5;
            // 
            // btnBlendPortal
            // 
            this.btnBlendPortal.Location = new System.Drawing.Point(8, 8);
            this.btnBlendPortal.Name = "btnBlendPortal";
            this.btnBlendPortal.Size = new System.Drawing.Size(128, 23);
            this.btnBlendPortal.TabIndex = 1;
            this.btnBlendPortal.Tag = "1";
            this.btnBlendPortal.Text = "Portal ausblenden";
            this.btnBlendPortal.Click += new System.EventHandler(this.buttonWithStyle1_Click);
            // 
            // lbDes
            // 
            this.lbDes.BackColor = System.Drawing.Color.White;
            this.lbDes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbDes.ForeColor = System.Drawing.Color.Black;
            this.lbDes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbDes.Location = new System.Drawing.Point(16, 32);
            this.lbDes.Name = "lbDes";
            this.lbDes.Size = new System.Drawing.Size(680, 24);
            this.lbDes.TabIndex = 4;
            this.lbDes.Text = "Erstellen und verwalten Sie hier ihre SiteSearch Listen.";
            // 
            // lbHeadline
            // 
            this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbHeadline.ForeColor = System.Drawing.Color.Black;
            this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbHeadline.Location = new System.Drawing.Point(8, 8);
            this.lbHeadline.Name = "lbHeadline";
            this.lbHeadline.Size = new System.Drawing.Size(720, 25);
            this.lbHeadline.TabIndex = 3;
            this.lbHeadline.Text = "SiteSearch";
            #endregion
            #region panel3
            this.panPortalMain.BackColor = System.Drawing.Color.White;
            this.panPortalMain.Controls.Add(this.panPortalMainFill);
            this.panPortalMain.Controls.Add(this.panPortalTabBtns);
            this.panPortalMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPortalMain.Location = new System.Drawing.Point(0, 56);
            this.panPortalMain.Name = "panPortalMain";
            this.panPortalMain.Size = new System.Drawing.Size(864, 152);
            this.panPortalMain.TabIndex = 1;
            // 
            // panPortalMainFill
            // 
            this.panPortalMainFill.Controls.Add(this.panPortalMainStatus);
            this.panPortalMainFill.Controls.Add(this.panPortalMainLogin);
            this.panPortalMainFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPortalMainFill.Location = new System.Drawing.Point(0, 24);
            this.panPortalMainFill.Name = "panPortalMainFill";
            this.panPortalMainFill.Size = new System.Drawing.Size(864, 128);
            this.panPortalMainFill.TabIndex = 2;
            // 
            // panPortalMainStatus
            // 
            this.panPortalMainStatus.BackColor = System.Drawing.Color.White;
            this.panPortalMainStatus.Controls.Add(this.btnSynchroniseWithPortal);
            this.panPortalMainStatus.Controls.Add(this.panStatusLinks);
            this.panPortalMainStatus.Controls.Add(this.panStatusPost);
            this.panPortalMainStatus.Controls.Add(this.panStatusListen);
            this.panPortalMainStatus.Location = new System.Drawing.Point(-8, 0);
            this.panPortalMainStatus.Name = "panPortalMainStatus";
            this.panPortalMainStatus.Size = new System.Drawing.Size(864, 128);
            this.panPortalMainStatus.TabIndex = 3;
            // 
            // btnSynchroniseWithPortal
            // 
            this.btnSynchroniseWithPortal.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.btnSynchroniseWithPortal.Enabled = false;
            this.btnSynchroniseWithPortal.Image = ((System.Drawing.Image)(resources.GetObject("btnSynchroniseWithPortal.Image")));
            this.btnSynchroniseWithPortal.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.btnSynchroniseWithPortal.Location = new System.Drawing.Point(584, 88);
            this.btnSynchroniseWithPortal.Name = "btnSynchroniseWithPortal";
            this.btnSynchroniseWithPortal.Size = new System.Drawing.Size(272, 32);
            this.btnSynchroniseWithPortal.TabIndex = 13;
            this.btnSynchroniseWithPortal.Tag = "1";
            this.btnSynchroniseWithPortal.Text = "Listen mit dem Portal synchronisieren";
            this.btnSynchroniseWithPortal.Click += new System.EventHandler(this.btnSynchroniseWithPortal_Click);
            // 
            // panStatusLinks
            // 
            this.panStatusLinks.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.panStatusLinks.Controls.Add(this.pictureBox9);
            this.panStatusLinks.Controls.Add(this.pictureBox8);
            this.panStatusLinks.Controls.Add(this.pictureBox7);
            this.panStatusLinks.Controls.Add(this.pictureBox6);
            this.panStatusLinks.Controls.Add(this.lblPortalSitemap);
            this.panStatusLinks.Controls.Add(this.lblProtalSuchen);
            this.panStatusLinks.Controls.Add(this.panStatusLinksRight);
            this.panStatusLinks.Controls.Add(this.panStatusLinksLeft);
            this.panStatusLinks.Controls.Add(this.panStatusLinksBottom);
            this.panStatusLinks.Controls.Add(this.panStatusLinksTop);
            this.panStatusLinks.Controls.Add(this.lblPortalProfil);
            this.panStatusLinks.Controls.Add(this.lbMoreLinks);
            this.panStatusLinks.Controls.Add(this.lblPortalUebersicht);
            this.panStatusLinks.Location = new System.Drawing.Point(584, 8);
            this.panStatusLinks.Name = "panStatusLinks";
            this.panStatusLinks.Size = new System.Drawing.Size(272, 72);
            this.panStatusLinks.TabIndex = 12;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(144, 44);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(16, 16);
            this.pictureBox9.TabIndex = 15;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(144, 24);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.TabIndex = 14;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(12, 44);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 13;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(12, 24);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 12;
            this.pictureBox6.TabStop = false;
            // 
            // lblPortalSitemap
            // 
            this.lblPortalSitemap.Enabled = false;
            this.lblPortalSitemap.Location = new System.Drawing.Point(166, 45);
            this.lblPortalSitemap.Name = "lblPortalSitemap";
            this.lblPortalSitemap.Size = new System.Drawing.Size(96, 16);
            this.lblPortalSitemap.TabIndex = 7;
            this.lblPortalSitemap.TabStop = true;
            this.lblPortalSitemap.Text = "Sitemap";
            this.lblPortalSitemap.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalSitemap_LinkClicked);
            // 
            // lblProtalSuchen
            // 
            this.lblProtalSuchen.Enabled = false;
            this.lblProtalSuchen.Location = new System.Drawing.Point(166, 24);
            this.lblProtalSuchen.Name = "lblProtalSuchen";
            this.lblProtalSuchen.Size = new System.Drawing.Size(96, 16);
            this.lblProtalSuchen.TabIndex = 6;
            this.lblProtalSuchen.TabStop = true;
            this.lblProtalSuchen.Text = "Suchen";
            this.lblProtalSuchen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblProtalSuchen_LinkClicked);
            // 
            // panStatusLinksRight
            // 
            this.panStatusLinksRight.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusLinksRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panStatusLinksRight.Location = new System.Drawing.Point(271, 1);
            this.panStatusLinksRight.Name = "panStatusLinksRight";
            this.panStatusLinksRight.Size = new System.Drawing.Size(1, 70);
            this.panStatusLinksRight.TabIndex = 3;
            // 
            // panStatusLinksLeft
            // 
            this.panStatusLinksLeft.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusLinksLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panStatusLinksLeft.Location = new System.Drawing.Point(0, 1);
            this.panStatusLinksLeft.Name = "panStatusLinksLeft";
            this.panStatusLinksLeft.Size = new System.Drawing.Size(1, 70);
            this.panStatusLinksLeft.TabIndex = 2;
            // 
            // panStatusLinksBottom
            // 
            this.panStatusLinksBottom.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusLinksBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panStatusLinksBottom.Location = new System.Drawing.Point(0, 71);
            this.panStatusLinksBottom.Name = "panStatusLinksBottom";
            this.panStatusLinksBottom.Size = new System.Drawing.Size(272, 1);
            this.panStatusLinksBottom.TabIndex = 1;
            // 
            // panStatusLinksTop
            // 
            this.panStatusLinksTop.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusLinksTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStatusLinksTop.Location = new System.Drawing.Point(0, 0);
            this.panStatusLinksTop.Name = "panStatusLinksTop";
            this.panStatusLinksTop.Size = new System.Drawing.Size(272, 1);
            this.panStatusLinksTop.TabIndex = 0;
            // 
            // lblPortalProfil
            // 
            this.lblPortalProfil.Enabled = false;
            this.lblPortalProfil.Location = new System.Drawing.Point(32, 45);
            this.lblPortalProfil.Name = "lblPortalProfil";
            this.lblPortalProfil.Size = new System.Drawing.Size(96, 16);
            this.lblPortalProfil.TabIndex = 5;
            this.lblPortalProfil.TabStop = true;
            this.lblPortalProfil.Text = "Profil";
            this.lblPortalProfil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalProfil_LinkClicked);
            // 
            // lbMoreLinks
            // 
            this.lbMoreLinks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbMoreLinks.Location = new System.Drawing.Point(8, 8);
            this.lbMoreLinks.Name = "lbMoreLinks";
            this.lbMoreLinks.Size = new System.Drawing.Size(168, 16);
            this.lbMoreLinks.TabIndex = 3;
            this.lbMoreLinks.Text = "Weitere Links";
            // 
            // lblPortalUebersicht
            // 
            this.lblPortalUebersicht.Enabled = false;
            this.lblPortalUebersicht.Location = new System.Drawing.Point(32, 24);
            this.lblPortalUebersicht.Name = "lblPortalUebersicht";
            this.lblPortalUebersicht.Size = new System.Drawing.Size(104, 16);
            this.lblPortalUebersicht.TabIndex = 4;
            this.lblPortalUebersicht.TabStop = true;
            this.lblPortalUebersicht.Text = "Übersicht";
            this.lblPortalUebersicht.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalUebersicht_LinkClicked);
            // 
            // panStatusPost
            // 
            this.panStatusPost.Controls.Add(this.pictureBox5);
            this.panStatusPost.Controls.Add(this.pictureBox4);
            this.panStatusPost.Controls.Add(this.lblPostOutCount);
            this.panStatusPost.Controls.Add(this.lblPostInCount);
            this.panStatusPost.Controls.Add(this.panStatusPostRight);
            this.panStatusPost.Controls.Add(this.panStatusPostLeft);
            this.panStatusPost.Controls.Add(this.panStatusPostBottom);
            this.panStatusPost.Controls.Add(this.panStatusPostTop);
            this.panStatusPost.Controls.Add(this.lblPortalGesendete);
            this.panStatusPost.Controls.Add(this.lbNews);
            this.panStatusPost.Controls.Add(this.lblPortalPosteingang);
            this.panStatusPost.Location = new System.Drawing.Point(296, 8);
            this.panStatusPost.Name = "panStatusPost";
            this.panStatusPost.Size = new System.Drawing.Size(280, 112);
            this.panStatusPost.TabIndex = 11;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(12, 44);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 12;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(12, 24);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 11;
            this.pictureBox4.TabStop = false;
            // 
            // lblPostOutCount
            // 
            this.lblPostOutCount.Location = new System.Drawing.Point(208, 45);
            this.lblPostOutCount.Name = "lblPostOutCount";
            this.lblPostOutCount.Size = new System.Drawing.Size(56, 16);
            this.lblPostOutCount.TabIndex = 9;
            this.lblPostOutCount.Text = "0";
            this.lblPostOutCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPostInCount
            // 
            this.lblPostInCount.Location = new System.Drawing.Point(192, 24);
            this.lblPostInCount.Name = "lblPostInCount";
            this.lblPostInCount.Size = new System.Drawing.Size(72, 16);
            this.lblPostInCount.TabIndex = 8;
            this.lblPostInCount.Text = "0";
            this.lblPostInCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panStatusPostRight
            // 
            this.panStatusPostRight.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusPostRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panStatusPostRight.Location = new System.Drawing.Point(279, 1);
            this.panStatusPostRight.Name = "panStatusPostRight";
            this.panStatusPostRight.Size = new System.Drawing.Size(1, 110);
            this.panStatusPostRight.TabIndex = 3;
            // 
            // panStatusPostLeft
            // 
            this.panStatusPostLeft.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusPostLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panStatusPostLeft.Location = new System.Drawing.Point(0, 1);
            this.panStatusPostLeft.Name = "panStatusPostLeft";
            this.panStatusPostLeft.Size = new System.Drawing.Size(1, 110);
            this.panStatusPostLeft.TabIndex = 2;
            // 
            // panStatusPostBottom
            // 
            this.panStatusPostBottom.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusPostBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panStatusPostBottom.Location = new System.Drawing.Point(0, 111);
            this.panStatusPostBottom.Name = "panStatusPostBottom";
            this.panStatusPostBottom.Size = new System.Drawing.Size(280, 1);
            this.panStatusPostBottom.TabIndex = 1;
            // 
            // panStatusPostTop
            // 
            this.panStatusPostTop.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusPostTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStatusPostTop.Location = new System.Drawing.Point(0, 0);
            this.panStatusPostTop.Name = "panStatusPostTop";
            this.panStatusPostTop.Size = new System.Drawing.Size(280, 1);
            this.panStatusPostTop.TabIndex = 0;
            // 
            // lblPortalGesendete
            // 
            this.lblPortalGesendete.Enabled = false;
            this.lblPortalGesendete.Location = new System.Drawing.Point(32, 45);
            this.lblPortalGesendete.Name = "lblPortalGesendete";
            this.lblPortalGesendete.Size = new System.Drawing.Size(152, 16);
            this.lblPortalGesendete.TabIndex = 5;
            this.lblPortalGesendete.TabStop = true;
            this.lblPortalGesendete.Text = "Gesendete Nachrichten";
            this.lblPortalGesendete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalGesendete_LinkClicked);
            // 
            // lbNews
            // 
            this.lbNews.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbNews.Location = new System.Drawing.Point(8, 8);
            this.lbNews.Name = "lbNews";
            this.lbNews.Size = new System.Drawing.Size(100, 16);
            this.lbNews.TabIndex = 3;
            this.lbNews.Text = "Nachrichten";
            // 
            // lblPortalPosteingang
            // 
            this.lblPortalPosteingang.Enabled = false;
            this.lblPortalPosteingang.Location = new System.Drawing.Point(32, 24);
            this.lblPortalPosteingang.Name = "lblPortalPosteingang";
            this.lblPortalPosteingang.Size = new System.Drawing.Size(152, 16);
            this.lblPortalPosteingang.TabIndex = 4;
            this.lblPortalPosteingang.TabStop = true;
            this.lblPortalPosteingang.Text = "Posteingang";
            this.lblPortalPosteingang.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalPosteingang_LinkClicked);
            // 
            // panStatusListen
            // 
            this.panStatusListen.Controls.Add(this.pictureBox3);
            this.panStatusListen.Controls.Add(this.pictureBox2);
            this.panStatusListen.Controls.Add(this.pictureBox1);
            this.panStatusListen.Controls.Add(this.pbMyLists);
            this.panStatusListen.Controls.Add(this.lblGemUserMy);
            this.panStatusListen.Controls.Add(this.lblGemUserCount);
            this.panStatusListen.Controls.Add(this.lblCountGem);
            this.panStatusListen.Controls.Add(this.lblCountMy);
            this.panStatusListen.Controls.Add(this.lblPortalGemerkteBenutzer);
            this.panStatusListen.Controls.Add(this.lblPortalVonAnderenGemerkt);
            this.panStatusListen.Controls.Add(this.panStatusListenRight);
            this.panStatusListen.Controls.Add(this.panStatusListenLeft);
            this.panStatusListen.Controls.Add(this.panStatusListenBottom);
            this.panStatusListen.Controls.Add(this.panStatusListenTop);
            this.panStatusListen.Controls.Add(this.lblPortalMeineListen);
            this.panStatusListen.Controls.Add(this.lbLists);
            this.panStatusListen.Controls.Add(this.lblPortalGemerkteListen);
            this.panStatusListen.Location = new System.Drawing.Point(8, 8);
            this.panStatusListen.Name = "panStatusListen";
            this.panStatusListen.Size = new System.Drawing.Size(280, 112);
            this.panStatusListen.TabIndex = 10;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(10, 86);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(10, 64);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 44);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // pbMyLists
            // 
            this.pbMyLists.Image = ((System.Drawing.Image)(resources.GetObject("pbMyLists.Image")));
            this.pbMyLists.Location = new System.Drawing.Point(10, 23);
            this.pbMyLists.Name = "pbMyLists";
            this.pbMyLists.Size = new System.Drawing.Size(16, 16);
            this.pbMyLists.TabIndex = 10;
            this.pbMyLists.TabStop = false;
            // 
            // lblGemUserMy
            // 
            this.lblGemUserMy.Location = new System.Drawing.Point(200, 87);
            this.lblGemUserMy.Name = "lblGemUserMy";
            this.lblGemUserMy.Size = new System.Drawing.Size(64, 16);
            this.lblGemUserMy.TabIndex = 9;
            this.lblGemUserMy.Text = "0";
            this.lblGemUserMy.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGemUserCount
            // 
            this.lblGemUserCount.Location = new System.Drawing.Point(200, 66);
            this.lblGemUserCount.Name = "lblGemUserCount";
            this.lblGemUserCount.Size = new System.Drawing.Size(64, 16);
            this.lblGemUserCount.TabIndex = 8;
            this.lblGemUserCount.Text = "0";
            this.lblGemUserCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCountGem
            // 
            this.lblCountGem.Location = new System.Drawing.Point(200, 45);
            this.lblCountGem.Name = "lblCountGem";
            this.lblCountGem.Size = new System.Drawing.Size(64, 16);
            this.lblCountGem.TabIndex = 7;
            this.lblCountGem.Text = "0";
            this.lblCountGem.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCountMy
            // 
            this.lblCountMy.Location = new System.Drawing.Point(200, 24);
            this.lblCountMy.Name = "lblCountMy";
            this.lblCountMy.Size = new System.Drawing.Size(64, 16);
            this.lblCountMy.TabIndex = 6;
            this.lblCountMy.Text = "0";
            this.lblCountMy.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPortalGemerkteBenutzer
            // 
            this.lblPortalGemerkteBenutzer.Enabled = false;
            this.lblPortalGemerkteBenutzer.Location = new System.Drawing.Point(30, 66);
            this.lblPortalGemerkteBenutzer.Name = "lblPortalGemerkteBenutzer";
            this.lblPortalGemerkteBenutzer.Size = new System.Drawing.Size(162, 16);
            this.lblPortalGemerkteBenutzer.TabIndex = 4;
            this.lblPortalGemerkteBenutzer.TabStop = true;
            this.lblPortalGemerkteBenutzer.Text = "Gemerkte Benutzer";
            this.lblPortalGemerkteBenutzer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalGemerkteBenutzer_LinkClicked);
            // 
            // lblPortalVonAnderenGemerkt
            // 
            this.lblPortalVonAnderenGemerkt.Enabled = false;
            this.lblPortalVonAnderenGemerkt.Location = new System.Drawing.Point(30, 87);
            this.lblPortalVonAnderenGemerkt.Name = "lblPortalVonAnderenGemerkt";
            this.lblPortalVonAnderenGemerkt.Size = new System.Drawing.Size(162, 16);
            this.lblPortalVonAnderenGemerkt.TabIndex = 5;
            this.lblPortalVonAnderenGemerkt.TabStop = true;
            this.lblPortalVonAnderenGemerkt.Text = "Von anderen gemerk:";
            this.lblPortalVonAnderenGemerkt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalVonAnderenGemerkt_LinkClicked);
            // 
            // panStatusListenRight
            // 
            this.panStatusListenRight.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusListenRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panStatusListenRight.Location = new System.Drawing.Point(279, 1);
            this.panStatusListenRight.Name = "panStatusListenRight";
            this.panStatusListenRight.Size = new System.Drawing.Size(1, 110);
            this.panStatusListenRight.TabIndex = 3;
            // 
            // panStatusListenLeft
            // 
            this.panStatusListenLeft.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusListenLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panStatusListenLeft.Location = new System.Drawing.Point(0, 1);
            this.panStatusListenLeft.Name = "panStatusListenLeft";
            this.panStatusListenLeft.Size = new System.Drawing.Size(1, 110);
            this.panStatusListenLeft.TabIndex = 2;
            // 
            // panStatusListenBottom
            // 
            this.panStatusListenBottom.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusListenBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panStatusListenBottom.Location = new System.Drawing.Point(0, 111);
            this.panStatusListenBottom.Name = "panStatusListenBottom";
            this.panStatusListenBottom.Size = new System.Drawing.Size(280, 1);
            this.panStatusListenBottom.TabIndex = 1;
            // 
            // panStatusListenTop
            // 
            this.panStatusListenTop.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panStatusListenTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStatusListenTop.Location = new System.Drawing.Point(0, 0);
            this.panStatusListenTop.Name = "panStatusListenTop";
            this.panStatusListenTop.Size = new System.Drawing.Size(280, 1);
            this.panStatusListenTop.TabIndex = 0;
            // 
            // lblPortalMeineListen
            // 
            this.lblPortalMeineListen.Enabled = false;
            this.lblPortalMeineListen.Location = new System.Drawing.Point(30, 24);
            this.lblPortalMeineListen.Name = "lblPortalMeineListen";
            this.lblPortalMeineListen.Size = new System.Drawing.Size(162, 16);
            this.lblPortalMeineListen.TabIndex = 1;
            this.lblPortalMeineListen.TabStop = true;
            this.lblPortalMeineListen.Text = "Meine Listen";
            this.lblPortalMeineListen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalMeineListen_LinkClicked);
            // 
            // lbLists
            // 
            this.lbLists.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbLists.Location = new System.Drawing.Point(8, 8);
            this.lbLists.Name = "lbLists";
            this.lbLists.Size = new System.Drawing.Size(100, 16);
            this.lbLists.TabIndex = 0;
            this.lbLists.Text = "Listen";
            // 
            // lblPortalGemerkteListen
            // 
            this.lblPortalGemerkteListen.Enabled = false;
            this.lblPortalGemerkteListen.Location = new System.Drawing.Point(30, 45);
            this.lblPortalGemerkteListen.Name = "lblPortalGemerkteListen";
            this.lblPortalGemerkteListen.Size = new System.Drawing.Size(162, 16);
            this.lblPortalGemerkteListen.TabIndex = 2;
            this.lblPortalGemerkteListen.TabStop = true;
            this.lblPortalGemerkteListen.Text = "Gemerkte Listen";
            this.lblPortalGemerkteListen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalGemerkteListen_LinkClicked);
            // 
            // panPortalMainLogin
            // 
            this.panPortalMainLogin.BackColor = System.Drawing.Color.White;
            this.panPortalMainLogin.Controls.Add(this.panRegMain);
            this.panPortalMainLogin.Controls.Add(this.panLoginMain);
            this.panPortalMainLogin.Location = new System.Drawing.Point(128, 48);
            this.panPortalMainLogin.Name = "panPortalMainLogin";
            this.panPortalMainLogin.Size = new System.Drawing.Size(864, 128);
            this.panPortalMainLogin.TabIndex = 2;
            // 
            // panRegMain
            // 
            this.panRegMain.Controls.Add(this.lblPortalStartseite);
            this.panRegMain.Controls.Add(this.lblPortalCommunity);
            this.panRegMain.Controls.Add(this.lblPortalWieSiteSearch);
            this.panRegMain.Controls.Add(this.lblPortalRegistrieren);
            this.panRegMain.Controls.Add(this.lbNewAccount);
            this.panRegMain.Controls.Add(this.lbNoAccount);
            this.panRegMain.Controls.Add(this.panRegMainRight);
            this.panRegMain.Controls.Add(this.panRegMainLeft);
            this.panRegMain.Controls.Add(this.panRegMainBottom);
            this.panRegMain.Controls.Add(this.panRegMainTop);
            this.panRegMain.Controls.Add(this.pictureBox);
            this.panRegMain.Location = new System.Drawing.Point(8, 8);
            this.panRegMain.Name = "panRegMain";
            this.panRegMain.Size = new System.Drawing.Size(456, 112);
            this.panRegMain.TabIndex = 10;
            // 
            // lblPortalStartseite
            // 
            this.lblPortalStartseite.Location = new System.Drawing.Point(320, 86);
            this.lblPortalStartseite.Name = "lblPortalStartseite";
            this.lblPortalStartseite.Size = new System.Drawing.Size(128, 16);
            this.lblPortalStartseite.TabIndex = 10;
            this.lblPortalStartseite.TabStop = true;
            this.lblPortalStartseite.Text = "Elvavio Portal Startseite";
            this.lblPortalStartseite.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPortalStartseite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalStartseite_LinkClicked);
            // 
            // lblPortalCommunity
            // 
            this.lblPortalCommunity.Location = new System.Drawing.Point(320, 47);
            this.lblPortalCommunity.Name = "lblPortalCommunity";
            this.lblPortalCommunity.Size = new System.Drawing.Size(128, 16);
            this.lblPortalCommunity.TabIndex = 9;
            this.lblPortalCommunity.TabStop = true;
            this.lblPortalCommunity.Text = "Elvavio Community ?";
            this.lblPortalCommunity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPortalCommunity.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalCommunity_LinkClicked);
            // 
            // lblPortalWieSiteSearch
            // 
            this.lblPortalWieSiteSearch.Location = new System.Drawing.Point(280, 8);
            this.lblPortalWieSiteSearch.Name = "lblPortalWieSiteSearch";
            this.lblPortalWieSiteSearch.Size = new System.Drawing.Size(168, 16);
            this.lblPortalWieSiteSearch.TabIndex = 8;
            this.lblPortalWieSiteSearch.TabStop = true;
            this.lblPortalWieSiteSearch.Text = "Wie funktioniert SiteSearch ?";
            this.lblPortalWieSiteSearch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPortalWieSiteSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalWieSiteSearch_LinkClicked);
            // 
            // lblPortalRegistrieren
            // 
            this.lblPortalRegistrieren.Location = new System.Drawing.Point(112, 88);
            this.lblPortalRegistrieren.Name = "lblPortalRegistrieren";
            this.lblPortalRegistrieren.Size = new System.Drawing.Size(128, 23);
            this.lblPortalRegistrieren.TabIndex = 7;
            this.lblPortalRegistrieren.TabStop = true;
            this.lblPortalRegistrieren.Text = ">> Online Registrieren";
            this.lblPortalRegistrieren.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPortalRegistrieren_LinkClicked);
            // 
            // lbNewAccount
            // 
            this.lbNewAccount.Location = new System.Drawing.Point(8, 72);
            this.lbNewAccount.Name = "lbNewAccount";
            this.lbNewAccount.Size = new System.Drawing.Size(240, 16);
            this.lbNewAccount.TabIndex = 6;
            this.lbNewAccount.Text = "Dann können Sie sich gleich hier anmelden.";
            // 
            // lbNoAccount
            // 
            this.lbNoAccount.Location = new System.Drawing.Point(8, 56);
            this.lbNoAccount.Name = "lbNoAccount";
            this.lbNoAccount.Size = new System.Drawing.Size(208, 16);
            this.lbNoAccount.TabIndex = 5;
            this.lbNoAccount.Text = "Haben Sie noch kein Benutzerkonto?";
            // 
            // panRegMainRight
            // 
            this.panRegMainRight.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panRegMainRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRegMainRight.Location = new System.Drawing.Point(455, 1);
            this.panRegMainRight.Name = "panRegMainRight";
            this.panRegMainRight.Size = new System.Drawing.Size(1, 110);
            this.panRegMainRight.TabIndex = 3;
            // 
            // panRegMainLeft
            // 
            this.panRegMainLeft.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panRegMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panRegMainLeft.Location = new System.Drawing.Point(0, 1);
            this.panRegMainLeft.Name = "panRegMainLeft";
            this.panRegMainLeft.Size = new System.Drawing.Size(1, 110);
            this.panRegMainLeft.TabIndex = 2;
            // 
            // panRegMainBottom
            // 
            this.panRegMainBottom.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panRegMainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panRegMainBottom.Location = new System.Drawing.Point(0, 111);
            this.panRegMainBottom.Name = "panRegMainBottom";
            this.panRegMainBottom.Size = new System.Drawing.Size(456, 1);
            this.panRegMainBottom.TabIndex = 1;
            // 
            // panRegMainTop
            // 
            this.panRegMainTop.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panRegMainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panRegMainTop.Location = new System.Drawing.Point(0, 0);
            this.panRegMainTop.Name = "panRegMainTop";
            this.panRegMainTop.Size = new System.Drawing.Size(456, 1);
            this.panRegMainTop.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(280, 51);
            this.pictureBox.TabIndex = 4;
            this.pictureBox.TabStop = false;
            // 
            // panLoginMain
            // 
            this.panLoginMain.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.panLoginMain.Controls.Add(this.chkAutoLogin);
            this.panLoginMain.Controls.Add(this.panLoginMainRight);
            this.panLoginMain.Controls.Add(this.panLoginMainLeft);
            this.panLoginMain.Controls.Add(this.panLoginMainBottom);
            this.panLoginMain.Controls.Add(this.panLoginMainTop);
            this.panLoginMain.Controls.Add(this.btnLogin);
            this.panLoginMain.Controls.Add(this.txtPasswort);
            this.panLoginMain.Controls.Add(this.chkSavePassword);
            this.panLoginMain.Controls.Add(this.lbPassword);
            this.panLoginMain.Controls.Add(this.txtUsername);
            this.panLoginMain.Controls.Add(this.lbUsername);
            this.panLoginMain.Location = new System.Drawing.Point(472, 8);
            this.panLoginMain.Name = "panLoginMain";
            this.panLoginMain.Size = new System.Drawing.Size(384, 112);
            this.panLoginMain.TabIndex = 9;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.chkAutoLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAutoLogin.Location = new System.Drawing.Point(208, 88);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(160, 16);
            this.chkAutoLogin.TabIndex = 8;
            this.chkAutoLogin.Text = "Automatisch anmelden";
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.chkAutoLogin_CheckedChanged);
            // 
            // panLoginMainRight
            // 
            this.panLoginMainRight.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panLoginMainRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLoginMainRight.Location = new System.Drawing.Point(383, 1);
            this.panLoginMainRight.Name = "panLoginMainRight";
            this.panLoginMainRight.Size = new System.Drawing.Size(1, 110);
            this.panLoginMainRight.TabIndex = 3;
            // 
            // panLoginMainLeft
            // 
            this.panLoginMainLeft.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panLoginMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLoginMainLeft.Location = new System.Drawing.Point(0, 1);
            this.panLoginMainLeft.Name = "panLoginMainLeft";
            this.panLoginMainLeft.Size = new System.Drawing.Size(1, 110);
            this.panLoginMainLeft.TabIndex = 2;
            // 
            // panLoginMainBottom
            // 
            this.panLoginMainBottom.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panLoginMainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLoginMainBottom.Location = new System.Drawing.Point(0, 111);
            this.panLoginMainBottom.Name = "panLoginMainBottom";
            this.panLoginMainBottom.Size = new System.Drawing.Size(384, 1);
            this.panLoginMainBottom.TabIndex = 1;
            // 
            // panLoginMainTop
            // 
            this.panLoginMainTop.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.panLoginMainTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLoginMainTop.Location = new System.Drawing.Point(0, 0);
            this.panLoginMainTop.Name = "panLoginMainTop";
            this.panLoginMainTop.Size = new System.Drawing.Size(384, 1);
            this.panLoginMainTop.TabIndex = 0;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnLogin.BackColor = System.Drawing.SystemColors.Control;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogin.Location = new System.Drawing.Point(288, 56);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(88, 23);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Tag = "0";
            this.btnLogin.Text = "Anmelden";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // txtPasswort
            // 
            this.txtPasswort.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.txtPasswort.Location = new System.Drawing.Point(120, 32);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(256, 20);
            this.txtPasswort.TabIndex = 5;
            this.txtPasswort.Text = "";
            // 
            // chkSavePassword
            // 
            this.chkSavePassword.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.chkSavePassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSavePassword.Location = new System.Drawing.Point(32, 88);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Size = new System.Drawing.Size(168, 16);
            this.chkSavePassword.TabIndex = 7;
            this.chkSavePassword.Text = "Passwort speichern";
            this.chkSavePassword.CheckedChanged += new System.EventHandler(this.chkSavePassword_CheckedChanged);
            // 
            // lbPassword
            // 
            this.lbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbPassword.Location = new System.Drawing.Point(8, 32);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(112, 16);
            this.lbPassword.TabIndex = 4;
            this.lbPassword.Text = "Passwort";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.txtUsername.Location = new System.Drawing.Point(120, 8);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(256, 20);
            this.txtUsername.TabIndex = 3;
            this.txtUsername.Text = "";
            // 
            // lbUsername
            // 
            this.lbUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbUsername.Location = new System.Drawing.Point(8, 8);
            this.lbUsername.Name = "lbUsername";
            this.lbUsername.Size = new System.Drawing.Size(112, 16);
            this.lbUsername.TabIndex = 2;
            this.lbUsername.Text = "Benutzername";
            #endregion
            #region panel5
            // 
            // panPortalTabBtns
            // 
            this.panPortalTabBtns.Controls.Add(this.panPortalTabBtnsTop);
            this.panPortalTabBtns.Controls.Add(this.tabControl);
            this.panPortalTabBtns.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPortalTabBtns.Location = new System.Drawing.Point(0, 0);
            this.panPortalTabBtns.Name = "panPortalTabBtns";
            this.panPortalTabBtns.Size = new System.Drawing.Size(864, 24);
            this.panPortalTabBtns.TabIndex = 1;
            // 
            // panPortalTabBtnsTop
            // 
            this.panPortalTabBtnsTop.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panPortalTabBtnsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPortalTabBtnsTop.Location = new System.Drawing.Point(0, 0);
            this.panPortalTabBtnsTop.Name = "panPortalTabBtnsTop";
            this.panPortalTabBtnsTop.Size = new System.Drawing.Size(864, 1);
            this.panPortalTabBtnsTop.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.AllowDragReorder = false;
            this.tabControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.tabControl.Location = new System.Drawing.Point(724, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.OfficeDockSides = false;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(141, 24);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tpPortal,
            this.tpLogin});
            this.tabControl.TextTips = true;
            this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControl_SelectionChanged);
            // 
            // tpPortal
            // 
            this.tpPortal.InactiveBackColor = System.Drawing.Color.Empty;
            this.tpPortal.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tpPortal.InactiveTextColor = System.Drawing.Color.Empty;
            this.tpPortal.Location = new System.Drawing.Point(1, 1);
            this.tpPortal.Name = "tpPortal";
            this.tpPortal.SelectBackColor = System.Drawing.Color.Empty;
            this.tpPortal.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tpPortal.SelectTextColor = System.Drawing.Color.Empty;
            this.tpPortal.Size = new System.Drawing.Size(139, 0);
            this.tpPortal.TabIndex = 4;
            this.tpPortal.Title = "Elvavio Portal";
            this.tpPortal.ToolTip = "Elvavio Portal";
            this.tpPortal.Visible = false;
            // 
            // tpLogin
            // 
            this.tpLogin.InactiveBackColor = System.Drawing.Color.Empty;
            this.tpLogin.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tpLogin.InactiveTextColor = System.Drawing.Color.Empty;
            this.tpLogin.Location = new System.Drawing.Point(1, 1);
            this.tpLogin.Name = "tpLogin";
            this.tpLogin.SelectBackColor = System.Drawing.Color.Empty;
            this.tpLogin.Selected = false;
            this.tpLogin.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tpLogin.SelectTextColor = System.Drawing.Color.Empty;
            this.tpLogin.Size = new System.Drawing.Size(139, -1);
            this.tpLogin.TabIndex = 3;
            this.tpLogin.Title = "Anmelden";
            this.tpLogin.ToolTip = "Anmelden";
            this.tpLogin.Visible = false;
            #endregion
            #region Bottom
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnSettings);
            this.panBottom.Controls.Add(this.btnClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 587);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(864, 40);
            this.panBottom.TabIndex = 2;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSettings.Location = new System.Drawing.Point(8, 8);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(112, 23);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(376, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Schliessen";
            this.btnClose.Click += new System.EventHandler(this.button2_Click);
            #endregion
            #region panel4
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tabControl1);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 208);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(864, 379);
            this.panel4.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.AllowDragReorder = false;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.OfficeDockSides = false;
            this.tabControl1.PositionTop = true;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(864, 378);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPageDefaultLists,
            this.tabPageMyLists,
            this.tabPageRememberLists});
            this.tabControl1.TextTips = true;
            this.tabControl1.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPageDefaultLists
            // 
            this.tabPageDefaultLists.Controls.Add(this.tabPageDefaultListsMain);
            this.tabPageDefaultLists.Controls.Add(this.toolControl);
            this.tabPageDefaultLists.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.Location = new System.Drawing.Point(1, 24);
            this.tabPageDefaultLists.Name = "tabPageDefaultLists";
            this.tabPageDefaultLists.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageDefaultLists.Size = new System.Drawing.Size(862, 353);
            this.tabPageDefaultLists.TabIndex = 5;
            this.tabPageDefaultLists.Title = "Beispiel Listen";
            this.tabPageDefaultLists.ToolTip = "Beispiel Listen";
            this.tabPageDefaultLists.Visible = false;
            #region Beispiel Listen
            // 
            // tabPageDefaultListsMain
            // 
            this.tabPageDefaultListsMain.Controls.Add(this.tabPageDefaultListsMainFill);
            this.tabPageDefaultListsMain.Controls.Add(this.splitterDefaultLists);
            this.tabPageDefaultListsMain.Controls.Add(this.tabPageDefaultListsMainRight);
            this.tabPageDefaultListsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageDefaultListsMain.Location = new System.Drawing.Point(0, 43);
            this.tabPageDefaultListsMain.Name = "tabPageDefaultListsMain";
            this.tabPageDefaultListsMain.Size = new System.Drawing.Size(862, 310);
            this.tabPageDefaultListsMain.TabIndex = 1;
            // 
            // tabPageDefaultListsMainFill
            // 
            this.tabPageDefaultListsMainFill.Controls.Add(this.tabControlDefaultLists);
            this.tabPageDefaultListsMainFill.Controls.Add(this.titleBarMyDefaultLists);
            this.tabPageDefaultListsMainFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageDefaultListsMainFill.Location = new System.Drawing.Point(0, 0);
            this.tabPageDefaultListsMainFill.Name = "tabPageDefaultListsMainFill";
            this.tabPageDefaultListsMainFill.Size = new System.Drawing.Size(611, 310);
            this.tabPageDefaultListsMainFill.TabIndex = 2;
            // 
            // tabControlDefaultLists
            // 
            this.tabControlDefaultLists.AllowDragReorder = false;
            this.tabControlDefaultLists.BackColor = System.Drawing.Color.White;
            this.tabControlDefaultLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDefaultLists.Location = new System.Drawing.Point(0, 23);
            this.tabControlDefaultLists.Name = "tabControlDefaultLists";
            this.tabControlDefaultLists.OfficeDockSides = false;
            this.tabControlDefaultLists.PositionTop = true;
            this.tabControlDefaultLists.Size = new System.Drawing.Size(611, 287);
            this.tabControlDefaultLists.TabIndex = 1;
            this.tabControlDefaultLists.TextTips = true;
            this.tabControlDefaultLists.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControlDefaultLists_SelectionChanged);
            // 
            // titleBarMyDefaultLists
            // 
            this.titleBarMyDefaultLists.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarMyDefaultLists.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarMyDefaultLists.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarMyDefaultLists.Location = new System.Drawing.Point(0, 0);
            this.titleBarMyDefaultLists.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarMyDefaultLists.Name = "titleBarMyDefaultLists";
            this.titleBarMyDefaultLists.Size = new System.Drawing.Size(611, 23);
            this.titleBarMyDefaultLists.TabIndex = 0;
            this.titleBarMyDefaultLists.Text = "Vordefinierte Listen";
            // 
            // splitterDefaultLists
            // 
            this.splitterDefaultLists.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterDefaultLists.Location = new System.Drawing.Point(611, 0);
            this.splitterDefaultLists.Name = "splitterDefaultLists";
            this.splitterDefaultLists.Size = new System.Drawing.Size(3, 310);
            this.splitterDefaultLists.TabIndex = 1;
            this.splitterDefaultLists.TabStop = false;
            // 
            // tabPageDefaultListsMainRight
            // 
            this.tabPageDefaultListsMainRight.BackColor = System.Drawing.Color.White;
            this.tabPageDefaultListsMainRight.Controls.Add(this.lbPublicSitelist);
            this.tabPageDefaultListsMainRight.Controls.Add(this.titleBarMyDefaultPreview);
            this.tabPageDefaultListsMainRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabPageDefaultListsMainRight.Location = new System.Drawing.Point(614, 0);
            this.tabPageDefaultListsMainRight.Name = "tabPageDefaultListsMainRight";
            this.tabPageDefaultListsMainRight.Size = new System.Drawing.Size(248, 310);
            this.tabPageDefaultListsMainRight.TabIndex = 0;
            // 
            // lbPublicSitelist
            // 
            this.lbPublicSitelist.AllowDrop = true;
            this.lbPublicSitelist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPublicSitelist.HorizontalScrollbar = true;
            this.lbPublicSitelist.Location = new System.Drawing.Point(0, 23);
            this.lbPublicSitelist.Name = "lbPublicSitelist";
            this.lbPublicSitelist.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbPublicSitelist.Size = new System.Drawing.Size(248, 277);
            this.lbPublicSitelist.Sorted = true;
            this.lbPublicSitelist.TabIndex = 31;
            // 
            // titleBarMyDefaultPreview
            // 
            this.titleBarMyDefaultPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarMyDefaultPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarMyDefaultPreview.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarMyDefaultPreview.Location = new System.Drawing.Point(0, 0);
            this.titleBarMyDefaultPreview.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarMyDefaultPreview.Name = "titleBarMyDefaultPreview";
            this.titleBarMyDefaultPreview.Size = new System.Drawing.Size(248, 23);
            this.titleBarMyDefaultPreview.TabIndex = 1;
            this.titleBarMyDefaultPreview.Text = "Vorschau";
            // 
            // toolControl
            // 
            this.toolControl.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.btnDefaultAddEntries,
            this.btnDefaultDonwload});
            this.toolControl.Location = new System.Drawing.Point(0, 0);
            this.toolControl.Name = "toolControl";
            this.toolControl.Size = new System.Drawing.Size(862, 43);
            this.toolControl.TabIndex = 0;
            this.toolControl.TextEdge = Crownwood.DotNetMagic.Common.TextEdge.Bottom;
            // 
            // btnDefaultAddEntries
            // 
            this.btnDefaultAddEntries.Enabled = false;
            this.btnDefaultAddEntries.Image = ((System.Drawing.Image)(resources.GetObject("btnDefaultAddEntries.Image")));
            this.btnDefaultAddEntries.Tag = null;
            this.btnDefaultAddEntries.Text = "Liste übernehmen";
            this.btnDefaultAddEntries.Click += new System.EventHandler(this.btnDefaultAddEntries_Click);
            // 
            // btnDefaultDonwload
            // 
            this.btnDefaultDonwload.Enabled = false;
            this.btnDefaultDonwload.Image = ((System.Drawing.Image)(resources.GetObject("btnDefaultDonwload.Image")));
            this.btnDefaultDonwload.Tag = null;
            this.btnDefaultDonwload.Text = "Liste speichern";
            this.btnDefaultDonwload.Click += new System.EventHandler(this.btnDefaultDonwload_Click);
            #endregion
            #region Meine Listen
            // 
            // tabPageMyLists
            // 
            this.tabPageMyLists.Controls.Add(this.panMyListsFill);
            this.tabPageMyLists.Controls.Add(this.splitterMyLists);
            this.tabPageMyLists.Controls.Add(this.panMyListsRight);
            this.tabPageMyLists.Controls.Add(this.toolControlMyLists);
            this.tabPageMyLists.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.Location = new System.Drawing.Point(1, 24);
            this.tabPageMyLists.Name = "tabPageMyLists";
            this.tabPageMyLists.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.Selected = false;
            this.tabPageMyLists.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageMyLists.Size = new System.Drawing.Size(862, 353);
            this.tabPageMyLists.TabIndex = 3;
            this.tabPageMyLists.Title = "Meine Listen";
            this.tabPageMyLists.ToolTip = "Meine Listen";
            this.tabPageMyLists.Visible = false;
            // 
            // panMyListsFill
            // 
            this.panMyListsFill.BackColor = System.Drawing.Color.White;
            this.panMyListsFill.Controls.Add(this.panMyListsEmpty);
            this.panMyListsFill.Controls.Add(this.lbTable);
            this.panMyListsFill.Controls.Add(this.titleBarMyListLists);
            this.panMyListsFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMyListsFill.Location = new System.Drawing.Point(0, 43);
            this.panMyListsFill.Name = "panMyListsFill";
            this.panMyListsFill.Size = new System.Drawing.Size(611, 310);
            this.panMyListsFill.TabIndex = 3;
            // 
            // panMyListsEmpty
            // 
            this.panMyListsEmpty.Controls.Add(this.lbMyListsEmptyMain);
            this.panMyListsEmpty.Controls.Add(this.lbMyListsEmptyHeader);
            this.panMyListsEmpty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMyListsEmpty.Location = new System.Drawing.Point(0, 23);
            this.panMyListsEmpty.Name = "panMyListsEmpty";
            this.panMyListsEmpty.Size = new System.Drawing.Size(611, 169);
            this.panMyListsEmpty.TabIndex = 2;
            this.panMyListsEmpty.Visible = false;
            // 
            // lbMyListsEmptyMain
            // 
            this.lbMyListsEmptyMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMyListsEmptyMain.Location = new System.Drawing.Point(0, 40);
            this.lbMyListsEmptyMain.Name = "lbMyListsEmptyMain";
            this.lbMyListsEmptyMain.Size = new System.Drawing.Size(611, 129);
            this.lbMyListsEmptyMain.TabIndex = 1;
            this.lbMyListsEmptyMain.Text = "Um Listen anzulegen.......";
            // 
            // lbMyListsEmptyHeader
            // 
            this.lbMyListsEmptyHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMyListsEmptyHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbMyListsEmptyHeader.Location = new System.Drawing.Point(0, 0);
            this.lbMyListsEmptyHeader.Name = "lbMyListsEmptyHeader";
            this.lbMyListsEmptyHeader.Size = new System.Drawing.Size(611, 40);
            this.lbMyListsEmptyHeader.TabIndex = 0;
            this.lbMyListsEmptyHeader.Text = "Sie haben noch keine Listen angelegt!";
            this.lbMyListsEmptyHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTable
            // 
            this.lbTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbTable.Enabled = false;
            this.lbTable.Location = new System.Drawing.Point(0, 23);
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new System.Drawing.Size(611, 287);
            this.lbTable.TabIndex = 1;
            this.lbTable.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbTable_MeasureItem);
            this.lbTable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbTable_DrawItem);
            this.lbTable.SelectedIndexChanged += new System.EventHandler(this.lbTable_SelectedIndexChanged);
            // 
            // titleBarMyListLists
            // 
            this.titleBarMyListLists.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarMyListLists.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarMyListLists.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarMyListLists.Location = new System.Drawing.Point(0, 0);
            this.titleBarMyListLists.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarMyListLists.Name = "titleBarMyListLists";
            this.titleBarMyListLists.Size = new System.Drawing.Size(611, 23);
            this.titleBarMyListLists.TabIndex = 0;
            this.titleBarMyListLists.Text = "Listen";
            // 
            // splitterMyLists
            // 
            this.splitterMyLists.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterMyLists.Location = new System.Drawing.Point(611, 43);
            this.splitterMyLists.Name = "splitterMyLists";
            this.splitterMyLists.Size = new System.Drawing.Size(3, 310);
            this.splitterMyLists.TabIndex = 2;
            this.splitterMyLists.TabStop = false;
            // 
            // panMyListsRight
            // 
            this.panMyListsRight.BackColor = System.Drawing.Color.White;
            this.panMyListsRight.Controls.Add(this.lbUrl);
            this.panMyListsRight.Controls.Add(this.titleBarMyListPreview);
            this.panMyListsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panMyListsRight.Location = new System.Drawing.Point(614, 43);
            this.panMyListsRight.Name = "panMyListsRight";
            this.panMyListsRight.Size = new System.Drawing.Size(248, 310);
            this.panMyListsRight.TabIndex = 1;
            // 
            // lbUrl
            // 
            this.lbUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbUrl.Location = new System.Drawing.Point(0, 23);
            this.lbUrl.Name = "lbUrl";
            this.lbUrl.Size = new System.Drawing.Size(248, 277);
            this.lbUrl.Sorted = true;
            this.lbUrl.TabIndex = 21;
            // 
            // titleBarMyListPreview
            // 
            this.titleBarMyListPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarMyListPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarMyListPreview.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarMyListPreview.Location = new System.Drawing.Point(0, 0);
            this.titleBarMyListPreview.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarMyListPreview.Name = "titleBarMyListPreview";
            this.titleBarMyListPreview.Size = new System.Drawing.Size(248, 23);
            this.titleBarMyListPreview.TabIndex = 1;
            this.titleBarMyListPreview.Text = "Vorschau";
            // 
            // toolControlMyLists
            // 
            this.toolControlMyLists.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.btnMyListsAddEntries,
            this.separatorCommand1,
            this.btnMyListsCreateList,
            this.btnMyListsEdit,
            this.btnMyListsDeleteList,
            this.btnMyListsDeleteEntry,
            this.separatorCommand2,
            this.btnMyListsStartList,
            this.btnMyListsSendList});
            this.toolControlMyLists.Location = new System.Drawing.Point(0, 0);
            this.toolControlMyLists.Name = "toolControlMyLists";
            this.toolControlMyLists.Size = new System.Drawing.Size(862, 43);
            this.toolControlMyLists.TabIndex = 0;
            this.toolControlMyLists.TextEdge = Crownwood.DotNetMagic.Common.TextEdge.Bottom;
            // 
            // btnMyListsAddEntries
            // 
            this.btnMyListsAddEntries.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsAddEntries.Image")));
            this.btnMyListsAddEntries.Tag = null;
            this.btnMyListsAddEntries.Text = "Liste übernehmen";
            this.btnMyListsAddEntries.Click += new System.EventHandler(this.btnMyListsAddEntries_Click);
            // 
            // separatorCommand1
            // 
            this.separatorCommand1.Tag = null;
            // 
            // btnMyListsCreateList
            // 
            this.btnMyListsCreateList.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsCreateList.Image")));
            this.btnMyListsCreateList.Tag = null;
            this.btnMyListsCreateList.Text = "Liste erstellen";
            this.btnMyListsCreateList.Click += new System.EventHandler(this.btnMyListsCreateList_Click);
            // 
            // btnMyListsEdit
            // 
            this.btnMyListsEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsEdit.Image")));
            this.btnMyListsEdit.Tag = null;
            this.btnMyListsEdit.Text = "Liste bearbeiten";
            this.btnMyListsEdit.Click += new System.EventHandler(this.btnMyListsAddEntry_Click);
            // 
            // btnMyListsDeleteList
            // 
            this.btnMyListsDeleteList.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsDeleteList.Image")));
            this.btnMyListsDeleteList.Tag = null;
            this.btnMyListsDeleteList.Text = "Liste löschen";
            this.btnMyListsDeleteList.Click += new System.EventHandler(this.btnMyListsDeleteList_Click);
            // 
            // btnMyListsDeleteEntry
            // 
            this.btnMyListsDeleteEntry.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsDeleteEntry.Image")));
            this.btnMyListsDeleteEntry.Tag = null;
            this.btnMyListsDeleteEntry.Text = "Eintrag löschen";
            this.btnMyListsDeleteEntry.Visible = false;
            this.btnMyListsDeleteEntry.Click += new System.EventHandler(this.btnMyListsDeleteEntry_Click);
            // 
            // separatorCommand2
            // 
            this.separatorCommand2.Tag = null;
            // 
            // btnMyListsStartList
            // 
            this.btnMyListsStartList.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsStartList.Image")));
            this.btnMyListsStartList.Tag = null;
            this.btnMyListsStartList.Text = "Als Startliste setzen";
            this.btnMyListsStartList.Click += new System.EventHandler(this.btnMyListsStartList_Click);
            // 
            // btnMyListsSendList
            // 
            this.btnMyListsSendList.Image = ((System.Drawing.Image)(resources.GetObject("btnMyListsSendList.Image")));
            this.btnMyListsSendList.Tag = null;
            this.btnMyListsSendList.Text = "Liste senden";
            this.btnMyListsSendList.Click += new System.EventHandler(this.btnMyListsSendList_Click);
            #endregion
            #region Gemerkte Listen
            // 
            // tabPageRememberLists
            // 
            this.tabPageRememberLists.Controls.Add(this.panRememberListsFill);
            this.tabPageRememberLists.Controls.Add(this.splitterRememberLists);
            this.tabPageRememberLists.Controls.Add(this.panRememberListsRight);
            this.tabPageRememberLists.Controls.Add(this.toolControlRememberLists);
            this.tabPageRememberLists.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.Location = new System.Drawing.Point(1, 24);
            this.tabPageRememberLists.Name = "tabPageRememberLists";
            this.tabPageRememberLists.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.Selected = false;
            this.tabPageRememberLists.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageRememberLists.Size = new System.Drawing.Size(862, 353);
            this.tabPageRememberLists.TabIndex = 4;
            this.tabPageRememberLists.Title = "Gemerkte Listen";
            this.tabPageRememberLists.ToolTip = "Gemerkte Listen";
            this.tabPageRememberLists.Visible = false;
            // 
            // panRememberListsFill
            // 
            this.panRememberListsFill.BackColor = System.Drawing.Color.White;
            this.panRememberListsFill.Controls.Add(this.panRememberEmpty);
            this.panRememberListsFill.Controls.Add(this.lbGemTable);
            this.panRememberListsFill.Controls.Add(this.titleBarRememberListLists);
            this.panRememberListsFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRememberListsFill.Location = new System.Drawing.Point(0, 43);
            this.panRememberListsFill.Name = "panRememberListsFill";
            this.panRememberListsFill.Size = new System.Drawing.Size(611, 310);
            this.panRememberListsFill.TabIndex = 3;
            // 
            // panRememberEmpty
            // 
            this.panRememberEmpty.Controls.Add(this.lbRememberEmptyMain);
            this.panRememberEmpty.Controls.Add(this.lbRememberEmptyHeader);
            this.panRememberEmpty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panRememberEmpty.Location = new System.Drawing.Point(0, 23);
            this.panRememberEmpty.Name = "panRememberEmpty";
            this.panRememberEmpty.Size = new System.Drawing.Size(611, 193);
            this.panRememberEmpty.TabIndex = 2;
            this.panRememberEmpty.Visible = false;
            // 
            // lbRememberEmptyMain
            // 
            this.lbRememberEmptyMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRememberEmptyMain.Location = new System.Drawing.Point(0, 40);
            this.lbRememberEmptyMain.Name = "lbRememberEmptyMain";
            this.lbRememberEmptyMain.Size = new System.Drawing.Size(611, 153);
            this.lbRememberEmptyMain.TabIndex = 1;
            this.lbRememberEmptyMain.Text = "Um Listen zu merken...";
            // 
            // lbRememberEmptyHeader
            // 
            this.lbRememberEmptyHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbRememberEmptyHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbRememberEmptyHeader.Location = new System.Drawing.Point(0, 0);
            this.lbRememberEmptyHeader.Name = "lbRememberEmptyHeader";
            this.lbRememberEmptyHeader.Size = new System.Drawing.Size(611, 40);
            this.lbRememberEmptyHeader.TabIndex = 0;
            this.lbRememberEmptyHeader.Text = "Sie haben noch keine Listen gemerkt!";
            this.lbRememberEmptyHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbGemTable
            // 
            this.lbGemTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGemTable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbGemTable.Enabled = false;
            this.lbGemTable.Location = new System.Drawing.Point(0, 23);
            this.lbGemTable.Name = "lbGemTable";
            this.lbGemTable.Size = new System.Drawing.Size(611, 287);
            this.lbGemTable.TabIndex = 1;
            this.lbGemTable.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbGemTable_MeasureItem);
            this.lbGemTable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbGemTable_DrawItem);
            this.lbGemTable.SelectedIndexChanged += new System.EventHandler(this.lbGemTable_SelectedIndexChanged);
            // 
            // titleBarRememberListLists
            // 
            this.titleBarRememberListLists.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarRememberListLists.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarRememberListLists.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarRememberListLists.Location = new System.Drawing.Point(0, 0);
            this.titleBarRememberListLists.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarRememberListLists.Name = "titleBarRememberListLists";
            this.titleBarRememberListLists.Size = new System.Drawing.Size(611, 23);
            this.titleBarRememberListLists.TabIndex = 0;
            this.titleBarRememberListLists.Text = "Listen";
            // 
            // splitterRememberLists
            // 
            this.splitterRememberLists.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterRememberLists.Location = new System.Drawing.Point(611, 43);
            this.splitterRememberLists.Name = "splitterRememberLists";
            this.splitterRememberLists.Size = new System.Drawing.Size(3, 310);
            this.splitterRememberLists.TabIndex = 2;
            this.splitterRememberLists.TabStop = false;
            // 
            // panRememberListsRight
            // 
            this.panRememberListsRight.BackColor = System.Drawing.Color.White;
            this.panRememberListsRight.Controls.Add(this.lbGemUrl);
            this.panRememberListsRight.Controls.Add(this.titleBarRememberListPreview);
            this.panRememberListsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRememberListsRight.Location = new System.Drawing.Point(614, 43);
            this.panRememberListsRight.Name = "panRememberListsRight";
            this.panRememberListsRight.Size = new System.Drawing.Size(248, 310);
            this.panRememberListsRight.TabIndex = 1;
            // 
            // lbGemUrl
            // 
            this.lbGemUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGemUrl.Location = new System.Drawing.Point(0, 23);
            this.lbGemUrl.Name = "lbGemUrl";
            this.lbGemUrl.Size = new System.Drawing.Size(248, 277);
            this.lbGemUrl.Sorted = true;
            this.lbGemUrl.TabIndex = 22;
            // 
            // titleBarRememberListPreview
            // 
            this.titleBarRememberListPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarRememberListPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarRememberListPreview.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.HorizontalLightToDark;
            this.titleBarRememberListPreview.Location = new System.Drawing.Point(0, 0);
            this.titleBarRememberListPreview.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarRememberListPreview.Name = "titleBarRememberListPreview";
            this.titleBarRememberListPreview.Size = new System.Drawing.Size(248, 23);
            this.titleBarRememberListPreview.TabIndex = 1;
            this.titleBarRememberListPreview.Text = "Vorschau";
            // 
            // toolControlRememberLists
            // 
            this.toolControlRememberLists.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.btnRememberListAddEntries,
            this.separatorCommand4,
            this.btnRememberListDeleteList,
            this.separatorCommand5,
            this.btnRememberlistSetStart});
            this.toolControlRememberLists.Location = new System.Drawing.Point(0, 0);
            this.toolControlRememberLists.Name = "toolControlRememberLists";
            this.toolControlRememberLists.Size = new System.Drawing.Size(862, 43);
            this.toolControlRememberLists.TabIndex = 0;
            this.toolControlRememberLists.TextEdge = Crownwood.DotNetMagic.Common.TextEdge.Bottom;
            // 
            // btnRememberListAddEntries
            // 
            this.btnRememberListAddEntries.Image = ((System.Drawing.Image)(resources.GetObject("btnRememberListAddEntries.Image")));
            this.btnRememberListAddEntries.Tag = null;
            this.btnRememberListAddEntries.Text = "Liste übernehmen";
            this.btnRememberListAddEntries.Click += new System.EventHandler(this.btnRememberListAddEntries_Click);
            // 
            // separatorCommand4
            // 
            this.separatorCommand4.Tag = null;
            // 
            // btnRememberListDeleteList
            // 
            this.btnRememberListDeleteList.Image = ((System.Drawing.Image)(resources.GetObject("btnRememberListDeleteList.Image")));
            this.btnRememberListDeleteList.Tag = null;
            this.btnRememberListDeleteList.Text = "Liste löschen";
            this.btnRememberListDeleteList.Click += new System.EventHandler(this.btnRememberListDeleteList_Click);
            // 
            // separatorCommand5
            // 
            this.separatorCommand5.Tag = null;
            // 
            // btnRememberlistSetStart
            // 
            this.btnRememberlistSetStart.Image = ((System.Drawing.Image)(resources.GetObject("btnRememberlistSetStart.Image")));
            this.btnRememberlistSetStart.Tag = null;
            this.btnRememberlistSetStart.Text = "Als Startliste setzen";
            this.btnRememberlistSetStart.Click += new System.EventHandler(this.btnRememberlistSetStart_Click);
            #endregion
            #endregion
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(864, 1);
            this.panel5.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgListNocdes
            // 
            this.imgListNocdes.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListNocdes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListNocdes.ImageStream")));
            this.imgListNocdes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPortal
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(864, 627);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panPortalMain);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmPortal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Elvavio Community";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPortal_KeyPress);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.frmPortal_Closed);
            #region Resume
            // 
            // panel1
            // 
            this.panel1.ResumeLayout(false);
            // 
            // panel2
            // 
            this.panel2.ResumeLayout(false);
            // 
            // panPortalMain
            // 
            this.panPortalMain.ResumeLayout(false);
            // 
            // panPortalMainFill
            // 
            this.panPortalMainFill.ResumeLayout(false);
            // 
            // panPortalMainStatus
            // 
            this.panPortalMainStatus.ResumeLayout(false);
            // 
            // panStatusLinks
            // 
            this.panStatusLinks.ResumeLayout(false);
            // 
            // panStatusPost
            // 
            this.panStatusPost.ResumeLayout(false);
            // 
            // panStatusListen
            // 
            this.panStatusListen.ResumeLayout(false);
            // 
            // panPortalMainLogin
            // 
            this.panPortalMainLogin.ResumeLayout(false);
            // 
            // panRegMain
            // 
            this.panRegMain.ResumeLayout(false);
            // 
            // panLoginMain
            // 
            this.panLoginMain.ResumeLayout(false);
            // 
            // panPortalTabBtns
            // 
            this.panPortalTabBtns.ResumeLayout(false);
            // 
            // tabControl
            // 
            this.tabControl.ResumeLayout(false);
            // 
            // panBottom
            // 
            this.panBottom.ResumeLayout(false);
            // 
            // panel4
            // 
            this.panel4.ResumeLayout(false);
            // 
            // tabControl1
            // 
            this.tabControl1.ResumeLayout(false);
            // 
            // tabPageDefaultLists
            // 
            this.tabPageDefaultLists.ResumeLayout(false);
            // 
            // tabPageDefaultListsMain
            // 
            this.tabPageDefaultListsMain.ResumeLayout(false);
            // 
            // tabPageDefaultListsMainFill
            // 
            this.tabPageDefaultListsMainFill.ResumeLayout(false);
            // 
            // tabPageDefaultListsMainRight
            // 
            this.tabPageDefaultListsMainRight.ResumeLayout(false);
            // 
            // toolControl
            // 
            ((System.ComponentModel.ISupportInitialize)(this.toolControl)).EndInit();
            // 
            // tabPageMyLists
            // 
            this.tabPageMyLists.ResumeLayout(false);
            // 
            // panMyListsFill
            // 
            this.panMyListsFill.ResumeLayout(false);
            // 
            // panMyListsEmpty
            // 
            this.panMyListsEmpty.ResumeLayout(false);
            // 
            // panMyListsRight
            // 
            this.panMyListsRight.ResumeLayout(false);
            // 
            // toolControlMyLists
            // 
            ((System.ComponentModel.ISupportInitialize)(this.toolControlMyLists)).EndInit();
            // 
            // tabPageRememberLists
            // 
            this.tabPageRememberLists.ResumeLayout(false);
            // 
            // panRememberListsFill
            // 
            this.panRememberListsFill.ResumeLayout(false);
            // 
            // panRememberEmpty
            // 
            this.panRememberEmpty.ResumeLayout(false);
            // 
            // panRememberListsRight
            // 
            this.panRememberListsRight.ResumeLayout(false);
            // 
            // toolControlRememberLists
            // 
            ((System.ComponentModel.ISupportInitialize)(this.toolControlRememberLists)).EndInit();

            this.ResumeLayout(false);

            #endregion
        }
    }
}
