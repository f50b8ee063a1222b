using System;
using System.Drawing;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;


namespace BrameRia.ServerConfig
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tab headers stay hidden, so step order follows the TabPages.AddRange order.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrameRia.ServerConfig.Form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbHeading = new System.Windows.Forms.Label();
            this.lbSubHeading = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbSteps = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPageStep1 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.btnOpen = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.lbStep1Text1 = new System.Windows.Forms.Label();
            this.panStep1Top = new System.Windows.Forms.Panel();
            this.titleBarStep1 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep2 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.txtFTPPort = new System.Windows.Forms.TextBox();
            this.lbFTPPort = new System.Windows.Forms.Label();
            this.txtWWWPort = new System.Windows.Forms.TextBox();
            this.lbWebPort = new System.Windows.Forms.Label();
            this.panStep2Top = new System.Windows.Forms.Panel();
            this.titleBarStep2 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep3 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.txtADRefresh = new System.Windows.Forms.ComboBox();
            this.cboxWaitForExtAcl = new System.Windows.Forms.CheckBox();
            this.cboxExternAcl = new System.Windows.Forms.CheckBox();
            this.lbADRefresh = new System.Windows.Forms.Label();
            this.rbtnLocalOnly = new System.Windows.Forms.RadioButton();
            this.rbtnDomainOnly = new System.Windows.Forms.RadioButton();
            this.rbtnAllUser = new System.Windows.Forms.RadioButton();
            this.lbAllowedLogins = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lbStep3Domain = new System.Windows.Forms.Label();
            this.cboxUseAcl = new System.Windows.Forms.CheckBox();
            this.panStep3Top = new System.Windows.Forms.Panel();
            this.titleBarStep3 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep4 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.txtMaxLength = new System.Windows.Forms.NumericUpDown();
            this.lbMaxLengthWords = new System.Windows.Forms.Label();
            this.txtProcessTimeout = new System.Windows.Forms.NumericUpDown();
            this.txtMaxChars = new System.Windows.Forms.NumericUpDown();
            this.txtMaxLengthNumbers = new System.Windows.Forms.NumericUpDown();
            this.txtMinLengthNumbers = new System.Windows.Forms.NumericUpDown();
            this.txtMinLength = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.lbProcessTimeout = new System.Windows.Forms.Label();
            this.lbMaxChars = new System.Windows.Forms.Label();
            this.lbMaxLengthNumbers = new System.Windows.Forms.Label();
            this.lbMinLengthNumbers = new System.Windows.Forms.Label();
            this.cboxUseNumbers = new System.Windows.Forms.CheckBox();
            this.lbMinLengthWords = new System.Windows.Forms.Label();
            this.cboxUseStopWords = new System.Windows.Forms.CheckBox();
            this.cboxUseFileInfos = new System.Windows.Forms.CheckBox();
            this.panStep4Top = new System.Windows.Forms.Panel();
            this.titleBarStep4 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep5 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbWordSeperatorsDescr = new System.Windows.Forms.Label();
            this.chkListBoxWordSeperator = new System.Windows.Forms.CheckedListBox();
            this.txtAddWordSeperator = new System.Windows.Forms.TextBox();
            this.btnAddWordSeperator = new System.Windows.Forms.Button();
            this.btnDeleteWordSeperator = new System.Windows.Forms.Button();
            this.lbWordSeperators = new System.Windows.Forms.Label();
            this.lbMsgWithStellent = new System.Windows.Forms.Label();
            this.cboxMsgWithStellent = new System.Windows.Forms.CheckBox();
            this.panStep5Top = new System.Windows.Forms.Panel();
            this.titleBarStep5 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep6 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbUseOneDigitWordFilter = new System.Windows.Forms.Label();
            this.lbUseSpecialCharFilter = new System.Windows.Forms.Label();
            this.lbUseEmailCleaner = new System.Windows.Forms.Label();
            this.cboxUseOneDigitWordFilter = new System.Windows.Forms.CheckBox();
            this.cboxUseEmailCleaner = new System.Windows.Forms.CheckBox();
            this.cboxUseSpecialCharFilter = new System.Windows.Forms.CheckBox();
            this.lbMixedFilterDescr = new System.Windows.Forms.Label();
            this.lbMixedFilterChar = new System.Windows.Forms.Label();
            this.lbMixedFilterDigit = new System.Windows.Forms.Label();
            this.txtMixedFilterChar = new System.Windows.Forms.NumericUpDown();
            this.txtMixedFilterDigit = new System.Windows.Forms.NumericUpDown();
            this.cboxUseMixedFilter = new System.Windows.Forms.CheckBox();
            this.titleBarStep6 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep7 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.cboxBuildIndexerProtocol = new System.Windows.Forms.CheckBox();
            this.cboxIndexerProtocolOnlyError = new System.Windows.Forms.CheckBox();
            this.cboxProtocolLogOnOff = new System.Windows.Forms.CheckBox();
            this.cboxWriteBridgeOutput = new System.Windows.Forms.CheckBox();
            this.cboxWriteBridgeParameter = new System.Windows.Forms.CheckBox();
            this.cboxWriteErrorToFile = new System.Windows.Forms.CheckBox();
            this.titleBarStep7 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep8 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbMailServiceSubject = new System.Windows.Forms.Label();
            this.txtMailServiceSubject = new System.Windows.Forms.TextBox();
            this.lbMailServiceFromMail = new System.Windows.Forms.Label();
            this.txtMailServiceFromMail = new System.Windows.Forms.TextBox();
            this.lbMailServiceTargetMail = new System.Windows.Forms.Label();
            this.txtMailServiceTargetMail = new System.Windows.Forms.TextBox();
            this.lbMailServiceSMTPServer = new System.Windows.Forms.Label();
            this.txtMailServiceSMTPServer = new System.Windows.Forms.TextBox();
            this.cboxUseMailService = new System.Windows.Forms.CheckBox();
            this.titleBarStep8 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep9 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbUseDiskWatcher = new System.Windows.Forms.Label();
            this.lbUseBigIndexMode = new System.Windows.Forms.Label();
            this.cboxUseBigIndexMode = new System.Windows.Forms.CheckBox();
            this.cboxUseDiskWatcher = new System.Windows.Forms.CheckBox();
            this.titleBarStep9 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep10 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbSharedMailboxDescr = new System.Windows.Forms.Label();
            this.txtSharedMailboxes = new System.Windows.Forms.CheckedListBox();
            this.txtAddSharedMailbox = new System.Windows.Forms.TextBox();
            this.btnAddSharedMailbox = new System.Windows.Forms.Button();
            this.btnDeleteSharedMailbox = new System.Windows.Forms.Button();
            this.lbSharedMailboxes = new System.Windows.Forms.Label();
            this.lbExchangeAccount = new System.Windows.Forms.Label();
            this.txtExchangeAccount = new System.Windows.Forms.TextBox();
            this.lbExchangeAddress = new System.Windows.Forms.Label();
            this.txtExchangeAddress = new System.Windows.Forms.TextBox();
            this.chkExchangeModul = new System.Windows.Forms.CheckBox();
            this.titleBarStep10 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.tabPageStep11 = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lbCustomizingDescr = new System.Windows.Forms.Label();
            this.lbPostsplit = new System.Windows.Forms.Label();
            this.lbCustomerFilter = new System.Windows.Forms.Label();
            this.lbPresplit = new System.Windows.Forms.Label();
            this.chkPostsplit = new System.Windows.Forms.CheckBox();
            this.chkPresplit = new System.Windows.Forms.CheckBox();
            this.chkCustomerFilter = new System.Windows.Forms.CheckBox();
            this.titleBarStep11 = new Crownwood.DotNetMagic.Controls.TitleBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageStep1.SuspendLayout();
            this.panStep1Top.SuspendLayout();
            this.tabPageStep2.SuspendLayout();
            this.panStep2Top.SuspendLayout();
            this.tabPageStep3.SuspendLayout();
            this.panStep3Top.SuspendLayout();
            this.tabPageStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxChars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxLengthNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinLengthNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinLength)).BeginInit();
            this.panStep4Top.SuspendLayout();
            this.tabPageStep5.SuspendLayout();
            this.panStep5Top.SuspendLayout();
            this.tabPageStep6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMixedFilterChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMixedFilterDigit)).BeginInit();
            this.tabPageStep7.SuspendLayout();
            this.tabPageStep8.SuspendLayout();
            this.tabPageStep9.SuspendLayout();
            this.tabPageStep10.SuspendLayout();
            this.tabPageStep11.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lbHeading);
            this.panel1.Controls.Add(this.lbSubHeading);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 64);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lbHeading
            // 
            this.lbHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbHeading.Location = new System.Drawing.Point(64, 16);
            this.lbHeading.Name = "lbHeading";
            this.lbHeading.Size = new System.Drawing.Size(176, 23);
            this.lbHeading.TabIndex = 1;
            this.lbHeading.Text = "Server Konfigurator";
            // 
            // lbSubHeading
            // 
            this.lbSubHeading.Location = new System.Drawing.Point(80, 40);
            this.lbSubHeading.Name = "lbSubHeading";
            this.lbSubHeading.Size = new System.Drawing.Size(312, 23);
            this.lbSubHeading.TabIndex = 1;
            this.lbSubHeading.Text = "Konfigurieren Sie Ihren Server Schritt für Schritt.";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbSteps);
            this.panel2.Controls.Add(this.btnPrevious);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 339);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(488, 40);
            this.panel2.TabIndex = 1;
            // 
            // lbSteps
            // 
            this.lbSteps.Location = new System.Drawing.Point(136, 14);
            this.lbSteps.Name = "lbSteps";
            this.lbSteps.Size = new System.Drawing.Size(100, 16);
            this.lbSteps.TabIndex = 4;
            this.lbSteps.Text = "xxx";
            this.lbSteps.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrevious.Location = new System.Drawing.Point(240, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "<  Zurück";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(8, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(320, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Weiter  >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(404, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Fertigstellen";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideAlways;
            this.tabControl.Location = new System.Drawing.Point(8, 72);
            this.tabControl.Name = "tabControl";
            this.tabControl.OfficeDockSides = false;
            this.tabControl.PositionTop = true;
            this.tabControl.SelectedIndex = 1;
            this.tabControl.Size = new System.Drawing.Size(472, 264);
            this.tabControl.TabIndex = 2;
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
                                                                                                this.tabPageStep1,
                                                                                                this.tabPageStep2,
                                                                                                this.tabPageStep3,
                                                                                                this.tabPageStep4,
                                                                                                this.tabPageStep5,
                                                                                                this.tabPageStep6,
                                                                                                this.tabPageStep7,
                                                                                                this.tabPageStep8,
                                                                                                this.tabPageStep9,
                                                                                                this.tabPageStep10,
                                                                                                this.tabPageStep11});
            this.tabControl.TextTips = true;
            // 
            // tabPageStep1
            // 
            this.tabPageStep1.Controls.Add(this.btnOpen);
            this.tabPageStep1.Controls.Add(this.txtFilename);
            this.tabPageStep1.Controls.Add(this.btnOpenFile);
            this.tabPageStep1.Controls.Add(this.lbStep1Text1);
            this.tabPageStep1.Controls.Add(this.panStep1Top);
            this.tabPageStep1.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep1.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep1.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep1.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep1.Name = "tabPageStep1";
            this.tabPageStep1.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep1.Selected = false;
            this.tabPageStep1.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep1.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep1.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep1.TabIndex = 3;
            this.tabPageStep1.Title = "Schritt 1";
            this.tabPageStep1.ToolTip = "";
            this.tabPageStep1.Visible = false;
            // 
            // btnOpen
            // 
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOpen.Location = new System.Drawing.Point(280, 136);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(88, 23);
            this.btnOpen.TabIndex = 5;
            this.btnOpen.Text = "Öffnen";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // txtFilename
            // 
            this.txtFilename.Location = new System.Drawing.Point(8, 112);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(456, 21);
            this.txtFilename.TabIndex = 4;
            this.txtFilename.Text = "C:\\Programme\\BrameRia\\ELVAVIO Index Server Files\\SearchServer.xml";
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOpenFile.Location = new System.Drawing.Point(376, 136);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(88, 23);
            this.btnOpenFile.TabIndex = 3;
            this.btnOpenFile.Text = "Durchsuchen...";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // lbStep1Text1
            // 
            this.lbStep1Text1.Location = new System.Drawing.Point(8, 32);
            this.lbStep1Text1.Name = "lbStep1Text1";
            this.lbStep1Text1.Size = new System.Drawing.Size(312, 32);
            this.lbStep1Text1.TabIndex = 2;
            this.lbStep1Text1.Text = "Öffnen Sie bitte die Konfigurationsdatei \"SearchServer.xml\". Sie finden diese im " +
                "Installationsverzeichnis des Servers.";
            // 
            // panStep1Top
            // 
            this.panStep1Top.Controls.Add(this.titleBarStep1);
            this.panStep1Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStep1Top.Location = new System.Drawing.Point(0, 0);
            this.panStep1Top.Name = "panStep1Top";
            this.panStep1Top.Size = new System.Drawing.Size(470, 23);
            this.panStep1Top.TabIndex = 1;
            // 
            // titleBarStep1
            // 
            this.titleBarStep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep1.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep1.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep1.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep1.Name = "titleBarStep1";
            this.titleBarStep1.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep1.TabIndex = 0;
            this.titleBarStep1.Text = "Allgemein";
            // 
            // tabPageStep2
            // 
            this.tabPageStep2.Controls.Add(this.txtFTPPort);
            this.tabPageStep2.Controls.Add(this.lbFTPPort);
            this.tabPageStep2.Controls.Add(this.txtWWWPort);
            this.tabPageStep2.Controls.Add(this.lbWebPort);
            this.tabPageStep2.Controls.Add(this.panStep2Top);
            this.tabPageStep2.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep2.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep2.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep2.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep2.Name = "tabPageStep2";
            this.tabPageStep2.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep2.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep2.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep2.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep2.TabIndex = 4;
            this.tabPageStep2.Title = "Schritt 2";
            this.tabPageStep2.ToolTip = "";
            this.tabPageStep2.Visible = false;
            // 
            // txtFTPPort
            // 
            this.txtFTPPort.Location = new System.Drawing.Point(8, 96);
            this.txtFTPPort.Name = "txtFTPPort";
            this.txtFTPPort.Size = new System.Drawing.Size(112, 21);
            this.txtFTPPort.TabIndex = 8;
            this.txtFTPPort.Text = "2402";
            // 
            // lbFTPPort
            // 
            this.lbFTPPort.Location = new System.Drawing.Point(8, 80);
            this.lbFTPPort.Name = "lbFTPPort";
            this.lbFTPPort.Size = new System.Drawing.Size(264, 16);
            this.lbFTPPort.TabIndex = 7;
            this.lbFTPPort.Text = "Default FTP - Port:";
            // 
            // txtWWWPort
            // 
            this.txtWWWPort.Location = new System.Drawing.Point(8, 48);
            this.txtWWWPort.Name = "txtWWWPort";
            this.txtWWWPort.Size = new System.Drawing.Size(112, 21);
            this.txtWWWPort.TabIndex = 6;
            this.txtWWWPort.Text = "2401";
            // 
            // lbWebPort
            // 
            this.lbWebPort.Location = new System.Drawing.Point(8, 32);
            this.lbWebPort.Name = "lbWebPort";
            this.lbWebPort.Size = new System.Drawing.Size(264, 16);
            this.lbWebPort.TabIndex = 5;
            this.lbWebPort.Text = "Default Web - Port:";
            // 
            // panStep2Top
            // 
            this.panStep2Top.Controls.Add(this.titleBarStep2);
            this.panStep2Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStep2Top.Location = new System.Drawing.Point(0, 0);
            this.panStep2Top.Name = "panStep2Top";
            this.panStep2Top.Size = new System.Drawing.Size(470, 23);
            this.panStep2Top.TabIndex = 2;
            // 
            // titleBarStep2
            // 
            this.titleBarStep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep2.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep2.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep2.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep2.Name = "titleBarStep2";
            this.titleBarStep2.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep2.TabIndex = 0;
            this.titleBarStep2.Text = "Datenbank Erreichbarkeit";
            // 
            // tabPageStep3
            // 
            this.tabPageStep3.Controls.Add(this.txtADRefresh);
            this.tabPageStep3.Controls.Add(this.cboxWaitForExtAcl);
            this.tabPageStep3.Controls.Add(this.cboxExternAcl);
            this.tabPageStep3.Controls.Add(this.lbADRefresh);
            this.tabPageStep3.Controls.Add(this.rbtnLocalOnly);
            this.tabPageStep3.Controls.Add(this.rbtnDomainOnly);
            this.tabPageStep3.Controls.Add(this.rbtnAllUser);
            this.tabPageStep3.Controls.Add(this.lbAllowedLogins);
            this.tabPageStep3.Controls.Add(this.txtDomain);
            this.tabPageStep3.Controls.Add(this.lbStep3Domain);
            this.tabPageStep3.Controls.Add(this.cboxUseAcl);
            this.tabPageStep3.Controls.Add(this.panStep3Top);
            this.tabPageStep3.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep3.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep3.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep3.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep3.Name = "tabPageStep3";
            this.tabPageStep3.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep3.Selected = false;
            this.tabPageStep3.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep3.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep3.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep3.TabIndex = 5;
            this.tabPageStep3.Title = "Schritt 3";
            this.tabPageStep3.ToolTip = "";
            this.tabPageStep3.Visible = false;
            // 
            // txtADRefresh
            // 
            this.txtADRefresh.Items.AddRange(new object[] {
                                                              "30",
                                                              "60",
                                                              "120",
                                                              "240",
                                                              "360",
                                                              "600",
                                                              "720",
                                                              "1440"});
            this.txtADRefresh.Location = new System.Drawing.Point(184, 96);
            this.txtADRefresh.Name = "txtADRefresh";
            this.txtADRefresh.Size = new System.Drawing.Size(96, 21);
            this.txtADRefresh.TabIndex = 16;
            this.txtADRefresh.Text = "deaktiviert";
            this.txtADRefresh.Visible = false;
            // 
            // cboxWaitForExtAcl
            // 
            this.cboxWaitForExtAcl.Checked = true;
            this.cboxWaitForExtAcl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxWaitForExtAcl.Enabled = false;
            this.cboxWaitForExtAcl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxWaitForExtAcl.Location = new System.Drawing.Point(184, 152);
            this.cboxWaitForExtAcl.Name = "cboxWaitForExtAcl";
            this.cboxWaitForExtAcl.Size = new System.Drawing.Size(304, 24);
            this.cboxWaitForExtAcl.TabIndex = 15;
            this.cboxWaitForExtAcl.Text = "Auf externe Benutzerberechtigung warten";
            this.cboxWaitForExtAcl.Visible = false;
            // 
            // cboxExternAcl
            // 
            this.cboxExternAcl.Checked = true;
            this.cboxExternAcl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxExternAcl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxExternAcl.Location = new System.Drawing.Point(184, 128);
            this.cboxExternAcl.Name = "cboxExternAcl";
            this.cboxExternAcl.Size = new System.Drawing.Size(304, 24);
            this.cboxExternAcl.TabIndex = 14;
            this.cboxExternAcl.Text = "Benuzerberechtigung separieren (für >100 User)";
            this.cboxExternAcl.Visible = false;
            this.cboxExternAcl.CheckedChanged += new System.EventHandler(this.cboxExternAcl_CheckedChanged);
            // 
            // lbADRefresh
            // 
            this.lbADRefresh.Location = new System.Drawing.Point(280, 96);
            this.lbADRefresh.Name = "lbADRefresh";
            this.lbADRefresh.Size = new System.Drawing.Size(152, 23);
            this.lbADRefresh.TabIndex = 13;
            this.lbADRefresh.Text = "min : Interval für AD-Refresh";
            this.lbADRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbADRefresh.Visible = false;
            // 
            // rbtnLocalOnly
            // 
            this.rbtnLocalOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnLocalOnly.Location = new System.Drawing.Point(8, 160);
            this.rbtnLocalOnly.Name = "rbtnLocalOnly";
            this.rbtnLocalOnly.TabIndex = 10;
            this.rbtnLocalOnly.Text = "Local";
            // 
            // rbtnDomainOnly
            // 
            this.rbtnDomainOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnDomainOnly.Location = new System.Drawing.Point(8, 136);
            this.rbtnDomainOnly.Name = "rbtnDomainOnly";
            this.rbtnDomainOnly.TabIndex = 9;
            this.rbtnDomainOnly.Text = "Domain";
            // 
            // rbtnAllUser
            // 
            this.rbtnAllUser.Checked = true;
            this.rbtnAllUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnAllUser.Location = new System.Drawing.Point(8, 112);
            this.rbtnAllUser.Name = "rbtnAllUser";
            this.rbtnAllUser.TabIndex = 8;
            this.rbtnAllUser.TabStop = true;
            this.rbtnAllUser.Text = "Domain / Local";
            // 
            // lbAllowedLogins
            // 
            this.lbAllowedLogins.Location = new System.Drawing.Point(8, 96);
            this.lbAllowedLogins.Name = "lbAllowedLogins";
            this.lbAllowedLogins.Size = new System.Drawing.Size(152, 23);
            this.lbAllowedLogins.TabIndex = 7;
            this.lbAllowedLogins.Text = "Erlaubte Login-Accounts:";
            // 
            // txtDomain
            // 
            this.txtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDomain.Enabled = false;
            this.txtDomain.Location = new System.Drawing.Point(8, 64);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(456, 21);
            this.txtDomain.TabIndex = 6;
            this.txtDomain.Text = "";
            // 
            // lbStep3Domain
            // 
            this.lbStep3Domain.Enabled = false;
            this.lbStep3Domain.Location = new System.Drawing.Point(8, 48);
            this.lbStep3Domain.Name = "lbStep3Domain";
            this.lbStep3Domain.Size = new System.Drawing.Size(264, 23);
            this.lbStep3Domain.TabIndex = 5;
            this.lbStep3Domain.Text = "Active Directory Domain:";
            // 
            // cboxUseAcl
            // 
            this.cboxUseAcl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseAcl.Location = new System.Drawing.Point(8, 24);
            this.cboxUseAcl.Name = "cboxUseAcl";
            this.cboxUseAcl.Size = new System.Drawing.Size(304, 24);
            this.cboxUseAcl.TabIndex = 3;
            this.cboxUseAcl.Text = "Benuzerberechtigung verwenden";
            this.cboxUseAcl.CheckedChanged += new System.EventHandler(this.cboxUseAcl_CheckedChanged);
            // 
            // panStep3Top
            // 
            this.panStep3Top.Controls.Add(this.titleBarStep3);
            this.panStep3Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStep3Top.Location = new System.Drawing.Point(0, 0);
            this.panStep3Top.Name = "panStep3Top";
            this.panStep3Top.Size = new System.Drawing.Size(470, 23);
            this.panStep3Top.TabIndex = 2;
            // 
            // titleBarStep3
            // 
            this.titleBarStep3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleBarStep3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep3.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep3.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep3.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep3.Name = "titleBarStep3";
            this.titleBarStep3.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep3.TabIndex = 0;
            this.titleBarStep3.Text = "Benutzerverwaltung";
            // 
            // tabPageStep4
            // 
            this.tabPageStep4.Controls.Add(this.txtMaxLength);
            this.tabPageStep4.Controls.Add(this.lbMaxLengthWords);
            this.tabPageStep4.Controls.Add(this.txtProcessTimeout);
            this.tabPageStep4.Controls.Add(this.txtMaxChars);
            this.tabPageStep4.Controls.Add(this.txtMaxLengthNumbers);
            this.tabPageStep4.Controls.Add(this.txtMinLengthNumbers);
            this.tabPageStep4.Controls.Add(this.txtMinLength);
            this.tabPageStep4.Controls.Add(this.label5);
            this.tabPageStep4.Controls.Add(this.lbProcessTimeout);
            this.tabPageStep4.Controls.Add(this.lbMaxChars);
            this.tabPageStep4.Controls.Add(this.lbMaxLengthNumbers);
            this.tabPageStep4.Controls.Add(this.lbMinLengthNumbers);
            this.tabPageStep4.Controls.Add(this.cboxUseNumbers);
            this.tabPageStep4.Controls.Add(this.lbMinLengthWords);
            this.tabPageStep4.Controls.Add(this.cboxUseStopWords);
            this.tabPageStep4.Controls.Add(this.cboxUseFileInfos);
            this.tabPageStep4.Controls.Add(this.panStep4Top);
            this.tabPageStep4.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep4.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep4.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep4.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep4.Name = "tabPageStep4";
            this.tabPageStep4.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep4.Selected = false;
            this.tabPageStep4.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep4.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep4.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep4.TabIndex = 6;
            this.tabPageStep4.Title = "Schritt 4";
            this.tabPageStep4.ToolTip = "";
            this.tabPageStep4.Visible = false;
            // 
            // txtMaxLength
            // 
            this.txtMaxLength.Location = new System.Drawing.Point(8, 112);
            this.txtMaxLength.Maximum = new System.Decimal(new int[] {
                                                                         30,
                                                                         0,
                                                                         0,
                                                                         0});
            this.txtMaxLength.Minimum = new System.Decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.txtMaxLength.Name = "txtMaxLength";
            this.txtMaxLength.Size = new System.Drawing.Size(48, 21);
            this.txtMaxLength.TabIndex = 32;
            this.txtMaxLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxLength.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtMaxLength.Value = new System.Decimal(new int[] {
                                                                       25,
                                                                       0,
                                                                       0,
                                                                       0});
            // 
            // lbMaxLengthWords
            // 
            this.lbMaxLengthWords.Location = new System.Drawing.Point(64, 112);
            this.lbMaxLengthWords.Name = "lbMaxLengthWords";
            this.lbMaxLengthWords.Size = new System.Drawing.Size(128, 23);
            this.lbMaxLengthWords.TabIndex = 31;
            this.lbMaxLengthWords.Text = "Max. Länge für Wörter";
            this.lbMaxLengthWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProcessTimeout
            // 
            this.txtProcessTimeout.Increment = new System.Decimal(new int[] {
                                                                                1000,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtProcessTimeout.Location = new System.Drawing.Point(264, 112);
            this.txtProcessTimeout.Maximum = new System.Decimal(new int[] {
                                                                              120000,
                                                                              0,
                                                                              0,
                                                                              0});
            this.txtProcessTimeout.Minimum = new System.Decimal(new int[] {
                                                                              10000,
                                                                              0,
                                                                              0,
                                                                              0});
            this.txtProcessTimeout.Name = "txtProcessTimeout";
            this.txtProcessTimeout.Size = new System.Drawing.Size(80, 21);
            this.txtProcessTimeout.TabIndex = 30;
            this.txtProcessTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtProcessTimeout.ThousandsSeparator = true;
            this.txtProcessTimeout.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtProcessTimeout.Value = new System.Decimal(new int[] {
                                                                            30000,
                                                                            0,
                                                                            0,
                                                                            0});
            // 
            // txtMaxChars
            // 
            this.txtMaxChars.Increment = new System.Decimal(new int[] {
                                                                          10000,
                                                                          0,
                                                                          0,
                                                                          0});
            this.txtMaxChars.Location = new System.Drawing.Point(264, 56);
            this.txtMaxChars.Maximum = new System.Decimal(new int[] {
                                                                        100000000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.txtMaxChars.Minimum = new System.Decimal(new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.txtMaxChars.Name = "txtMaxChars";
            this.txtMaxChars.Size = new System.Drawing.Size(104, 21);
            this.txtMaxChars.TabIndex = 29;
            this.txtMaxChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxChars.ThousandsSeparator = true;
            this.txtMaxChars.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtMaxChars.Value = new System.Decimal(new int[] {
                                                                      1000000,
                                                                      0,
                                                                      0,
                                                                      0});
            // 
            // txtMaxLengthNumbers
            // 
            this.txtMaxLengthNumbers.Location = new System.Drawing.Point(8, 200);
            this.txtMaxLengthNumbers.Maximum = new System.Decimal(new int[] {
                                                                                99,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtMaxLengthNumbers.Minimum = new System.Decimal(new int[] {
                                                                                1,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtMaxLengthNumbers.Name = "txtMaxLengthNumbers";
            this.txtMaxLengthNumbers.Size = new System.Drawing.Size(48, 21);
            this.txtMaxLengthNumbers.TabIndex = 28;
            this.txtMaxLengthNumbers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxLengthNumbers.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtMaxLengthNumbers.Value = new System.Decimal(new int[] {
                                                                              15,
                                                                              0,
                                                                              0,
                                                                              0});
            // 
            // txtMinLengthNumbers
            // 
            this.txtMinLengthNumbers.Location = new System.Drawing.Point(8, 176);
            this.txtMinLengthNumbers.Maximum = new System.Decimal(new int[] {
                                                                                99,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtMinLengthNumbers.Minimum = new System.Decimal(new int[] {
                                                                                1,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtMinLengthNumbers.Name = "txtMinLengthNumbers";
            this.txtMinLengthNumbers.Size = new System.Drawing.Size(48, 21);
            this.txtMinLengthNumbers.TabIndex = 27;
            this.txtMinLengthNumbers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinLengthNumbers.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtMinLengthNumbers.Value = new System.Decimal(new int[] {
                                                                              5,
                                                                              0,
                                                                              0,
                                                                              0});
            // 
            // txtMinLength
            // 
            this.txtMinLength.Location = new System.Drawing.Point(8, 88);
            this.txtMinLength.Maximum = new System.Decimal(new int[] {
                                                                         30,
                                                                         0,
                                                                         0,
                                                                         0});
            this.txtMinLength.Minimum = new System.Decimal(new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         0});
            this.txtMinLength.Name = "txtMinLength";
            this.txtMinLength.Size = new System.Drawing.Size(48, 21);
            this.txtMinLength.TabIndex = 26;
            this.txtMinLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinLength.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.txtMinLength.Value = new System.Decimal(new int[] {
                                                                       3,
                                                                       0,
                                                                       0,
                                                                       0});
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(352, 112);
            this.label5.Name = "label5";
            this.label5.TabIndex = 25;
            this.label5.Text = "ms";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbProcessTimeout
            // 
            this.lbProcessTimeout.Location = new System.Drawing.Point(264, 88);
            this.lbProcessTimeout.Name = "lbProcessTimeout";
            this.lbProcessTimeout.Size = new System.Drawing.Size(184, 23);
            this.lbProcessTimeout.TabIndex = 23;
            this.lbProcessTimeout.Text = "Max. Wartezeit pro Datei:";
            this.lbProcessTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMaxChars
            // 
            this.lbMaxChars.Location = new System.Drawing.Point(264, 32);
            this.lbMaxChars.Name = "lbMaxChars";
            this.lbMaxChars.Size = new System.Drawing.Size(184, 23);
            this.lbMaxChars.TabIndex = 21;
            this.lbMaxChars.Text = "Max. Anzahl Zeichen pro Datei:";
            this.lbMaxChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMaxLengthNumbers
            // 
            this.lbMaxLengthNumbers.Enabled = false;
            this.lbMaxLengthNumbers.Location = new System.Drawing.Point(64, 200);
            this.lbMaxLengthNumbers.Name = "lbMaxLengthNumbers";
            this.lbMaxLengthNumbers.Size = new System.Drawing.Size(128, 23);
            this.lbMaxLengthNumbers.TabIndex = 19;
            this.lbMaxLengthNumbers.Text = "Max. Länge für Zahlen";
            this.lbMaxLengthNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMinLengthNumbers
            // 
            this.lbMinLengthNumbers.Enabled = false;
            this.lbMinLengthNumbers.Location = new System.Drawing.Point(64, 176);
            this.lbMinLengthNumbers.Name = "lbMinLengthNumbers";
            this.lbMinLengthNumbers.Size = new System.Drawing.Size(128, 23);
            this.lbMinLengthNumbers.TabIndex = 17;
            this.lbMinLengthNumbers.Text = "Min. Länge für Zahlen";
            this.lbMinLengthNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboxUseNumbers
            // 
            this.cboxUseNumbers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseNumbers.Location = new System.Drawing.Point(8, 144);
            this.cboxUseNumbers.Name = "cboxUseNumbers";
            this.cboxUseNumbers.Size = new System.Drawing.Size(216, 24);
            this.cboxUseNumbers.TabIndex = 15;
            this.cboxUseNumbers.Text = "Zahlen importieren";
            this.cboxUseNumbers.CheckedChanged += new System.EventHandler(this.cboxUseNumbers_CheckedChanged);
            // 
            // lbMinLengthWords
            // 
            this.lbMinLengthWords.Location = new System.Drawing.Point(64, 88);
            this.lbMinLengthWords.Name = "lbMinLengthWords";
            this.lbMinLengthWords.Size = new System.Drawing.Size(128, 23);
            this.lbMinLengthWords.TabIndex = 14;
            this.lbMinLengthWords.Text = "Min. Länge für Wörter";
            this.lbMinLengthWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboxUseStopWords
            // 
            this.cboxUseStopWords.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseStopWords.Location = new System.Drawing.Point(8, 56);
            this.cboxUseStopWords.Name = "cboxUseStopWords";
            this.cboxUseStopWords.Size = new System.Drawing.Size(216, 24);
            this.cboxUseStopWords.TabIndex = 12;
            this.cboxUseStopWords.Text = "Stopwörter indexieren";
            // 
            // cboxUseFileInfos
            // 
            this.cboxUseFileInfos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseFileInfos.Location = new System.Drawing.Point(8, 32);
            this.cboxUseFileInfos.Name = "cboxUseFileInfos";
            this.cboxUseFileInfos.Size = new System.Drawing.Size(216, 24);
            this.cboxUseFileInfos.TabIndex = 11;
            this.cboxUseFileInfos.Text = "Dateieigenschaften  indexieren";
            // 
            // panStep4Top
            // 
            this.panStep4Top.Controls.Add(this.titleBarStep4);
            this.panStep4Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStep4Top.Location = new System.Drawing.Point(0, 0);
            this.panStep4Top.Name = "panStep4Top";
            this.panStep4Top.Size = new System.Drawing.Size(470, 23);
            this.panStep4Top.TabIndex = 2;
            // 
            // titleBarStep4
            // 
            this.titleBarStep4.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep4.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep4.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep4.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep4.Name = "titleBarStep4";
            this.titleBarStep4.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep4.TabIndex = 0;
            this.titleBarStep4.Text = "Indexierungsoptionen 1";
            // 
            // tabPageStep5
            // 
            this.tabPageStep5.Controls.Add(this.lbWordSeperatorsDescr);
            this.tabPageStep5.Controls.Add(this.chkListBoxWordSeperator);
            this.tabPageStep5.Controls.Add(this.txtAddWordSeperator);
            this.tabPageStep5.Controls.Add(this.btnAddWordSeperator);
            this.tabPageStep5.Controls.Add(this.btnDeleteWordSeperator);
            this.tabPageStep5.Controls.Add(this.lbWordSeperators);
            this.tabPageStep5.Controls.Add(this.lbMsgWithStellent);
            this.tabPageStep5.Controls.Add(this.cboxMsgWithStellent);
            this.tabPageStep5.Controls.Add(this.panStep5Top);
            this.tabPageStep5.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep5.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep5.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep5.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep5.Name = "tabPageStep5";
            this.tabPageStep5.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep5.Selected = false;
            this.tabPageStep5.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep5.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep5.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep5.TabIndex = 7;
            this.tabPageStep5.Title = "Schritt 5";
            this.tabPageStep5.ToolTip = "";
            this.tabPageStep5.Visible = false;
            // 
            // lbWordSeperatorsDescr
            // 
            this.lbWordSeperatorsDescr.Location = new System.Drawing.Point(128, 152);
            this.lbWordSeperatorsDescr.Name = "lbWordSeperatorsDescr";
            this.lbWordSeperatorsDescr.Size = new System.Drawing.Size(232, 48);
            this.lbWordSeperatorsDescr.TabIndex = 19;
            this.lbWordSeperatorsDescr.Text = "Bsp.: Wenn - ein Worttrenner ist, wird \"Haupt-Filiale\" als 2 Wörter (Haupt, " +
                "Filiale) indexiert, sonst als ganzes Wort.";
            // 
            // chkListBoxWordSeperator
            // 
            this.chkListBoxWordSeperator.CheckOnClick = true;
            this.chkListBoxWordSeperator.Location = new System.Drawing.Point(8, 128);
            this.chkListBoxWordSeperator.Name = "chkListBoxWordSeperator";
            this.chkListBoxWordSeperator.Size = new System.Drawing.Size(112, 100);
            this.chkListBoxWordSeperator.TabIndex = 14;
            // 
            // txtAddWordSeperator
            // 
            this.txtAddWordSeperator.Location = new System.Drawing.Point(128, 208);
            this.txtAddWordSeperator.Name = "txtAddWordSeperator";
            this.txtAddWordSeperator.Size = new System.Drawing.Size(24, 21);
            this.txtAddWordSeperator.TabIndex = 18;
            this.txtAddWordSeperator.Text = "";
            // 
            // btnAddWordSeperator
            // 
            this.btnAddWordSeperator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddWordSeperator.Location = new System.Drawing.Point(160, 208);
            this.btnAddWordSeperator.Name = "btnAddWordSeperator";
            this.btnAddWordSeperator.Size = new System.Drawing.Size(80, 23);
            this.btnAddWordSeperator.TabIndex = 17;
            this.btnAddWordSeperator.Text = "Hinzufügen";
            this.btnAddWordSeperator.Click += new System.EventHandler(this.btnAddWordSeperator_Click);
            // 
            // btnDeleteWordSeperator
            // 
            this.btnDeleteWordSeperator.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteWordSeperator.Location = new System.Drawing.Point(128, 128);
            this.btnDeleteWordSeperator.Name = "btnDeleteWordSeperator";
            this.btnDeleteWordSeperator.Size = new System.Drawing.Size(112, 23);
            this.btnDeleteWordSeperator.TabIndex = 16;
            this.btnDeleteWordSeperator.Text = "Auswahl entfernen";
            this.btnDeleteWordSeperator.Click += new System.EventHandler(this.btnDeleteWordSeperator_Click);
            // 
            // lbWordSeperators
            // 
            this.lbWordSeperators.Location = new System.Drawing.Point(8, 112);
            this.lbWordSeperators.Name = "lbWordSeperators";
            this.lbWordSeperators.Size = new System.Drawing.Size(100, 16);
            this.lbWordSeperators.TabIndex = 15;
            this.lbWordSeperators.Text = "Worttrenner:";
            // 
            // lbMsgWithStellent
            // 
            this.lbMsgWithStellent.Location = new System.Drawing.Point(8, 32);
            this.lbMsgWithStellent.Name = "lbMsgWithStellent";
            this.lbMsgWithStellent.Size = new System.Drawing.Size(240, 48);
            this.lbMsgWithStellent.TabIndex = 13;
            this.lbMsgWithStellent.Text = "Wenn auf Ihrer Servermaschine kein MS Outlook installiert ist, können MSG Dateien" +
                " nur über die Stellent Filter indexiert werden.";
            // 
            // cboxMsgWithStellent
            // 
            this.cboxMsgWithStellent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxMsgWithStellent.Location = new System.Drawing.Point(8, 80);
            this.cboxMsgWithStellent.Name = "cboxMsgWithStellent";
            this.cboxMsgWithStellent.Size = new System.Drawing.Size(216, 24);
            this.cboxMsgWithStellent.TabIndex = 12;
            this.cboxMsgWithStellent.Text = "MSG Dateien mit Stellent indexieren";
            // 
            // panStep5Top
            // 
            this.panStep5Top.Controls.Add(this.titleBarStep5);
            this.panStep5Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStep5Top.Location = new System.Drawing.Point(0, 0);
            this.panStep5Top.Name = "panStep5Top";
            this.panStep5Top.Size = new System.Drawing.Size(470, 23);
            this.panStep5Top.TabIndex = 3;
            // 
            // titleBarStep5
            // 
            this.titleBarStep5.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep5.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep5.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep5.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep5.Name = "titleBarStep5";
            this.titleBarStep5.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep5.TabIndex = 0;
            this.titleBarStep5.Text = "Indexierungsoptionen 2";
            // 
            // tabPageStep6
            // 
            this.tabPageStep6.Controls.Add(this.lbUseOneDigitWordFilter);
            this.tabPageStep6.Controls.Add(this.lbUseSpecialCharFilter);
            this.tabPageStep6.Controls.Add(this.lbUseEmailCleaner);
            this.tabPageStep6.Controls.Add(this.cboxUseOneDigitWordFilter);
            this.tabPageStep6.Controls.Add(this.cboxUseEmailCleaner);
            this.tabPageStep6.Controls.Add(this.cboxUseSpecialCharFilter);
            this.tabPageStep6.Controls.Add(this.lbMixedFilterDescr);
            this.tabPageStep6.Controls.Add(this.lbMixedFilterChar);
            this.tabPageStep6.Controls.Add(this.lbMixedFilterDigit);
            this.tabPageStep6.Controls.Add(this.txtMixedFilterChar);
            this.tabPageStep6.Controls.Add(this.txtMixedFilterDigit);
            this.tabPageStep6.Controls.Add(this.cboxUseMixedFilter);
            this.tabPageStep6.Controls.Add(this.titleBarStep6);
            this.tabPageStep6.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep6.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep6.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep6.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep6.Name = "tabPageStep6";
            this.tabPageStep6.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep6.Selected = false;
            this.tabPageStep6.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep6.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep6.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep6.TabIndex = 10;
            this.tabPageStep6.Title = "Schritt 6";
            this.tabPageStep6.ToolTip = "";
            this.tabPageStep6.Visible = false;
            // 
            // lbUseOneDigitWordFilter
            // 
            this.lbUseOneDigitWordFilter.Location = new System.Drawing.Point(256, 200);
            this.lbUseOneDigitWordFilter.Name = "lbUseOneDigitWordFilter";
            this.lbUseOneDigitWordFilter.Size = new System.Drawing.Size(208, 32);
            this.lbUseOneDigitWordFilter.TabIndex = 15;
            this.lbUseOneDigitWordFilter.Text = "(filtert Wörter aus, welche mit genau einer Ziffer beginnen)";
            // 
            // lbUseSpecialCharFilter
            // 
            this.lbUseSpecialCharFilter.Location = new System.Drawing.Point(256, 136);
            this.lbUseSpecialCharFilter.Name = "lbUseSpecialCharFilter";
            this.lbUseSpecialCharFilter.Size = new System.Drawing.Size(208, 32);
            this.lbUseSpecialCharFilter.TabIndex = 14;
            this.lbUseSpecialCharFilter.Text = "(filtert Wörter aus, die unmögliche Zeichen enthalten)";
            // 
            // lbUseEmailCleaner
            // 
            this.lbUseEmailCleaner.Location = new System.Drawing.Point(256, 168);
            this.lbUseEmailCleaner.Name = "lbUseEmailCleaner";
            this.lbUseEmailCleaner.Size = new System.Drawing.Size(208, 32);
            this.lbUseEmailCleaner.TabIndex = 13;
            this.lbUseEmailCleaner.Text = "(filtert syntaktisch ungültige Emails aus)";
            // 
            // cboxUseOneDigitWordFilter
            // 
            this.cboxUseOneDigitWordFilter.Checked = true;
            this.cboxUseOneDigitWordFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxUseOneDigitWordFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseOneDigitWordFilter.Location = new System.Drawing.Point(8, 200);
            this.cboxUseOneDigitWordFilter.Name = "cboxUseOneDigitWordFilter";
            this.cboxUseOneDigitWordFilter.Size = new System.Drawing.Size(240, 24);
            this.cboxUseOneDigitWordFilter.TabIndex = 12;
            this.cboxUseOneDigitWordFilter.Text = "Eine-Zahl-Wörter ausfiltern";
            // 
            // cboxUseEmailCleaner
            // 
            this.cboxUseEmailCleaner.Checked = true;
            this.cboxUseEmailCleaner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxUseEmailCleaner.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseEmailCleaner.Location = new System.Drawing.Point(8, 168);
            this.cboxUseEmailCleaner.Name = "cboxUseEmailCleaner";
            this.cboxUseEmailCleaner.Size = new System.Drawing.Size(240, 24);
            this.cboxUseEmailCleaner.TabIndex = 11;
            this.cboxUseEmailCleaner.Text = "Ungültige Emails ausfiltern";
            // 
            // cboxUseSpecialCharFilter
            // 
            this.cboxUseSpecialCharFilter.Checked = true;
            this.cboxUseSpecialCharFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxUseSpecialCharFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseSpecialCharFilter.Location = new System.Drawing.Point(8, 136);
            this.cboxUseSpecialCharFilter.Name = "cboxUseSpecialCharFilter";
            this.cboxUseSpecialCharFilter.Size = new System.Drawing.Size(240, 24);
            this.cboxUseSpecialCharFilter.TabIndex = 10;
            this.cboxUseSpecialCharFilter.Text = "Sonderzeichen-Filter verwenden";
            // 
            // lbMixedFilterDescr
            // 
            this.lbMixedFilterDescr.Location = new System.Drawing.Point(256, 32);
            this.lbMixedFilterDescr.Name = "lbMixedFilterDescr";
            this.lbMixedFilterDescr.Size = new System.Drawing.Size(208, 32);
            this.lbMixedFilterDescr.TabIndex = 9;
            this.lbMixedFilterDescr.Text = "(filtert Wörter aus, welche aus Zahlen und Buchstaben bestehen)";
            // 
            // lbMixedFilterChar
            // 
            this.lbMixedFilterChar.Location = new System.Drawing.Point(8, 96);
            this.lbMixedFilterChar.Name = "lbMixedFilterChar";
            this.lbMixedFilterChar.Size = new System.Drawing.Size(240, 32);
            this.lbMixedFilterChar.TabIndex = 8;
            this.lbMixedFilterChar.Text = "Anzahl zulässiger Buchstaben pro Zahlenwort:";
            // 
            // lbMixedFilterDigit
            // 
            this.lbMixedFilterDigit.Location = new System.Drawing.Point(8, 64);
            this.lbMixedFilterDigit.Name = "lbMixedFilterDigit";
            this.lbMixedFilterDigit.Size = new System.Drawing.Size(240, 32);
            this.lbMixedFilterDigit.TabIndex = 7;
            this.lbMixedFilterDigit.Text = "Anzahl zulässiger Zahlen pro Buchstabenwort:";
            // 
            // txtMixedFilterChar
            // 
            this.txtMixedFilterChar.Location = new System.Drawing.Point(256, 96);
            this.txtMixedFilterChar.Maximum = new System.Decimal(new int[] {
                                                                               10,
                                                                               0,
                                                                               0,
                                                                               0});
            this.txtMixedFilterChar.Name = "txtMixedFilterChar";
            this.txtMixedFilterChar.Size = new System.Drawing.Size(40, 21);
            this.txtMixedFilterChar.TabIndex = 6;
            this.txtMixedFilterChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMixedFilterDigit
            // 
            this.txtMixedFilterDigit.Location = new System.Drawing.Point(256, 64);
            this.txtMixedFilterDigit.Maximum = new System.Decimal(new int[] {
                                                                                10,
                                                                                0,
                                                                                0,
                                                                                0});
            this.txtMixedFilterDigit.Name = "txtMixedFilterDigit";
            this.txtMixedFilterDigit.Size = new System.Drawing.Size(40, 21);
            this.txtMixedFilterDigit.TabIndex = 5;
            this.txtMixedFilterDigit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboxUseMixedFilter
            // 
            this.cboxUseMixedFilter.Checked = true;
            this.cboxUseMixedFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxUseMixedFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseMixedFilter.Location = new System.Drawing.Point(8, 32);
            this.cboxUseMixedFilter.Name = "cboxUseMixedFilter";
            this.cboxUseMixedFilter.Size = new System.Drawing.Size(240, 24);
            this.cboxUseMixedFilter.TabIndex = 2;
            this.cboxUseMixedFilter.Text = "Mischwort-Filter verwenden";
            this.cboxUseMixedFilter.CheckedChanged += new System.EventHandler(this.cboxUseMixedFilter_CheckedChanged);
            // 
            // titleBarStep6
            // 
            this.titleBarStep6.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep6.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep6.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep6.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep6.Name = "titleBarStep6";
            this.titleBarStep6.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep6.TabIndex = 1;
            this.titleBarStep6.Text = "Indexierungsoptionen 3";
            // 
            // tabPageStep7
            // 
            this.tabPageStep7.Controls.Add(this.cboxBuildIndexerProtocol);
            this.tabPageStep7.Controls.Add(this.cboxIndexerProtocolOnlyError);
            this.tabPageStep7.Controls.Add(this.cboxProtocolLogOnOff);
            this.tabPageStep7.Controls.Add(this.cboxWriteBridgeOutput);
            this.tabPageStep7.Controls.Add(this.cboxWriteBridgeParameter);
            this.tabPageStep7.Controls.Add(this.cboxWriteErrorToFile);
            this.tabPageStep7.Controls.Add(this.titleBarStep7);
            this.tabPageStep7.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep7.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep7.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep7.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep7.Name = "tabPageStep7";
            this.tabPageStep7.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep7.Selected = false;
            this.tabPageStep7.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep7.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep7.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep7.TabIndex = 8;
            this.tabPageStep7.Title = "Schritt 7";
            this.tabPageStep7.ToolTip = "";
            this.tabPageStep7.Visible = false;
            // 
            // cboxBuildIndexerProtocol
            // 
            this.cboxBuildIndexerProtocol.Checked = true;
            this.cboxBuildIndexerProtocol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxBuildIndexerProtocol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxBuildIndexerProtocol.Location = new System.Drawing.Point(8, 120);
            this.cboxBuildIndexerProtocol.Name = "cboxBuildIndexerProtocol";
            this.cboxBuildIndexerProtocol.Size = new System.Drawing.Size(456, 24);
            this.cboxBuildIndexerProtocol.TabIndex = 8;
            this.cboxBuildIndexerProtocol.Text = "Aufbau eines Indexierungsprotokolls";
            // 
            // cboxIndexerProtocolOnlyError
            // 
            this.cboxIndexerProtocolOnlyError.Checked = true;
            this.cboxIndexerProtocolOnlyError.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxIndexerProtocolOnlyError.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxIndexerProtocolOnlyError.Location = new System.Drawing.Point(8, 144);
            this.cboxIndexerProtocolOnlyError.Name = "cboxIndexerProtocolOnlyError";
            this.cboxIndexerProtocolOnlyError.Size = new System.Drawing.Size(456, 24);
            this.cboxIndexerProtocolOnlyError.TabIndex = 7;
            this.cboxIndexerProtocolOnlyError.Text = "Nur Fehler ins Indexierungsprotokoll aufnehmen";
            // 
            // cboxProtocolLogOnOff
            // 
            this.cboxProtocolLogOnOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxProtocolLogOnOff.Location = new System.Drawing.Point(8, 48);
            this.cboxProtocolLogOnOff.Name = "cboxProtocolLogOnOff";
            this.cboxProtocolLogOnOff.Size = new System.Drawing.Size(456, 24);
            this.cboxProtocolLogOnOff.TabIndex = 5;
            this.cboxProtocolLogOnOff.Text = "Anmelde-/Abmeldeprotokollierung";
            // 
            // cboxWriteBridgeOutput
            // 
            this.cboxWriteBridgeOutput.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxWriteBridgeOutput.Location = new System.Drawing.Point(8, 96);
            this.cboxWriteBridgeOutput.Name = "cboxWriteBridgeOutput";
            this.cboxWriteBridgeOutput.Size = new System.Drawing.Size(456, 24);
            this.cboxWriteBridgeOutput.TabIndex = 4;
            this.cboxWriteBridgeOutput.Text = "Protokollierung aller Serverantworten";
            // 
            // cboxWriteBridgeParameter
            // 
            this.cboxWriteBridgeParameter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxWriteBridgeParameter.Location = new System.Drawing.Point(8, 72);
            this.cboxWriteBridgeParameter.Name = "cboxWriteBridgeParameter";
            this.cboxWriteBridgeParameter.Size = new System.Drawing.Size(456, 24);
            this.cboxWriteBridgeParameter.TabIndex = 3;
            this.cboxWriteBridgeParameter.Text = "Protokollierung aller User-Anfragen";
            // 
            // cboxWriteErrorToFile
            // 
            this.cboxWriteErrorToFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxWriteErrorToFile.Location = new System.Drawing.Point(8, 24);
            this.cboxWriteErrorToFile.Name = "cboxWriteErrorToFile";
            this.cboxWriteErrorToFile.Size = new System.Drawing.Size(456, 24);
            this.cboxWriteErrorToFile.TabIndex = 2;
            this.cboxWriteErrorToFile.Text = "allg. Fehlerprotokollierung";
            // 
            // titleBarStep7
            // 
            this.titleBarStep7.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep7.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep7.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep7.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep7.Name = "titleBarStep7";
            this.titleBarStep7.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep7.TabIndex = 1;
            this.titleBarStep7.Text = "Protokollfunktionen";
            // 
            // tabPageStep8
            // 
            this.tabPageStep8.Controls.Add(this.lbMailServiceSubject);
            this.tabPageStep8.Controls.Add(this.txtMailServiceSubject);
            this.tabPageStep8.Controls.Add(this.lbMailServiceFromMail);
            this.tabPageStep8.Controls.Add(this.txtMailServiceFromMail);
            this.tabPageStep8.Controls.Add(this.lbMailServiceTargetMail);
            this.tabPageStep8.Controls.Add(this.txtMailServiceTargetMail);
            this.tabPageStep8.Controls.Add(this.lbMailServiceSMTPServer);
            this.tabPageStep8.Controls.Add(this.txtMailServiceSMTPServer);
            this.tabPageStep8.Controls.Add(this.cboxUseMailService);
            this.tabPageStep8.Controls.Add(this.titleBarStep8);
            this.tabPageStep8.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep8.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep8.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep8.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep8.Name = "tabPageStep8";
            this.tabPageStep8.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep8.Selected = false;
            this.tabPageStep8.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep8.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep8.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep8.TabIndex = 9;
            this.tabPageStep8.Title = "Schritt 8";
            this.tabPageStep8.ToolTip = "";
            this.tabPageStep8.Visible = false;
            // 
            // lbMailServiceSubject
            // 
            this.lbMailServiceSubject.Enabled = false;
            this.lbMailServiceSubject.Location = new System.Drawing.Point(8, 160);
            this.lbMailServiceSubject.Name = "lbMailServiceSubject";
            this.lbMailServiceSubject.Size = new System.Drawing.Size(168, 23);
            this.lbMailServiceSubject.TabIndex = 11;
            this.lbMailServiceSubject.Text = "Betreffzeile:";
            this.lbMailServiceSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMailServiceSubject
            // 
            this.txtMailServiceSubject.Enabled = false;
            this.txtMailServiceSubject.Location = new System.Drawing.Point(184, 160);
            this.txtMailServiceSubject.Name = "txtMailServiceSubject";
            this.txtMailServiceSubject.Size = new System.Drawing.Size(272, 21);
            this.txtMailServiceSubject.TabIndex = 10;
            this.txtMailServiceSubject.Text = "";
            // 
            // lbMailServiceFromMail
            // 
            this.lbMailServiceFromMail.Enabled = false;
            this.lbMailServiceFromMail.Location = new System.Drawing.Point(8, 128);
            this.lbMailServiceFromMail.Name = "lbMailServiceFromMail";
            this.lbMailServiceFromMail.Size = new System.Drawing.Size(168, 23);
            this.lbMailServiceFromMail.TabIndex = 9;
            this.lbMailServiceFromMail.Text = "Absender Emailadresse:";
            this.lbMailServiceFromMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMailServiceFromMail
            // 
            this.txtMailServiceFromMail.Enabled = false;
            this.txtMailServiceFromMail.Location = new System.Drawing.Point(184, 128);
            this.txtMailServiceFromMail.Name = "txtMailServiceFromMail";
            this.txtMailServiceFromMail.Size = new System.Drawing.Size(272, 21);
            this.txtMailServiceFromMail.TabIndex = 8;
            this.txtMailServiceFromMail.Text = "";
            // 
            // lbMailServiceTargetMail
            // 
            this.lbMailServiceTargetMail.Enabled = false;
            this.lbMailServiceTargetMail.Location = new System.Drawing.Point(8, 96);
            this.lbMailServiceTargetMail.Name = "lbMailServiceTargetMail";
            this.lbMailServiceTargetMail.Size = new System.Drawing.Size(168, 23);
            this.lbMailServiceTargetMail.TabIndex = 7;
            this.lbMailServiceTargetMail.Text = "Ziel Emailadresse:";
            this.lbMailServiceTargetMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMailServiceTargetMail
            // 
            this.txtMailServiceTargetMail.Enabled = false;
            this.txtMailServiceTargetMail.Location = new System.Drawing.Point(184, 96);
            this.txtMailServiceTargetMail.Name = "txtMailServiceTargetMail";
            this.txtMailServiceTargetMail.Size = new System.Drawing.Size(272, 21);
            this.txtMailServiceTargetMail.TabIndex = 6;
            this.txtMailServiceTargetMail.Text = "";
            // 
            // lbMailServiceSMTPServer
            // 
            this.lbMailServiceSMTPServer.Enabled = false;
            this.lbMailServiceSMTPServer.Location = new System.Drawing.Point(8, 64);
            this.lbMailServiceSMTPServer.Name = "lbMailServiceSMTPServer";
            this.lbMailServiceSMTPServer.Size = new System.Drawing.Size(168, 23);
            this.lbMailServiceSMTPServer.TabIndex = 5;
            this.lbMailServiceSMTPServer.Text = "SMTP Mailserver Adresse:";
            this.lbMailServiceSMTPServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMailServiceSMTPServer
            // 
            this.txtMailServiceSMTPServer.Enabled = false;
            this.txtMailServiceSMTPServer.Location = new System.Drawing.Point(184, 64);
            this.txtMailServiceSMTPServer.Name = "txtMailServiceSMTPServer";
            this.txtMailServiceSMTPServer.Size = new System.Drawing.Size(272, 21);
            this.txtMailServiceSMTPServer.TabIndex = 4;
            this.txtMailServiceSMTPServer.Text = "";
            // 
            // cboxUseMailService
            // 
            this.cboxUseMailService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseMailService.Location = new System.Drawing.Point(8, 32);
            this.cboxUseMailService.Name = "cboxUseMailService";
            this.cboxUseMailService.Size = new System.Drawing.Size(448, 24);
            this.cboxUseMailService.TabIndex = 3;
            this.cboxUseMailService.Text = "Mail Benachrichtigungsdienst aktivieren";
            this.cboxUseMailService.CheckedChanged += new System.EventHandler(this.cboxUseMailService_CheckedChanged);
            // 
            // titleBarStep8
            // 
            this.titleBarStep8.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep8.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep8.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep8.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep8.Name = "titleBarStep8";
            this.titleBarStep8.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep8.TabIndex = 2;
            this.titleBarStep8.Text = "Service: Email Funktionen";
            // 
            // tabPageStep9
            // 
            this.tabPageStep9.Controls.Add(this.lbUseDiskWatcher);
            this.tabPageStep9.Controls.Add(this.lbUseBigIndexMode);
            this.tabPageStep9.Controls.Add(this.cboxUseBigIndexMode);
            this.tabPageStep9.Controls.Add(this.cboxUseDiskWatcher);
            this.tabPageStep9.Controls.Add(this.titleBarStep9);
            this.tabPageStep9.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep9.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep9.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep9.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep9.Name = "tabPageStep9";
            this.tabPageStep9.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep9.Selected = false;
            this.tabPageStep9.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep9.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep9.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep9.TabIndex = 11;
            this.tabPageStep9.Title = "Schritt 9";
            this.tabPageStep9.ToolTip = "";
            this.tabPageStep9.Visible = false;
            // 
            // lbUseDiskWatcher
            // 
            this.lbUseDiskWatcher.Location = new System.Drawing.Point(216, 40);
            this.lbUseDiskWatcher.Name = "lbUseDiskWatcher";
            this.lbUseDiskWatcher.Size = new System.Drawing.Size(240, 64);
            this.lbUseDiskWatcher.TabIndex = 8;
            this.lbUseDiskWatcher.Text = "Der DiskWatcher überwacht permanent alle indexierten Bereiche. Dies ermöglicht e" +
                "in sehr schnelles Update des Indexes.";
            // 
            // lbUseBigIndexMode
            // 
            this.lbUseBigIndexMode.Location = new System.Drawing.Point(216, 128);
            this.lbUseBigIndexMode.Name = "lbUseBigIndexMode";
            this.lbUseBigIndexMode.Size = new System.Drawing.Size(240, 88);
            this.lbUseBigIndexMode.TabIndex = 7;
            this.lbUseBigIndexMode.Text = "In diesem Modus bewirkt eine Index Aktualisierung auch eine vollständige Aktualis" +
                "ierung der gesamten Berechtigungsstruktur.";
            // 
            // cboxUseBigIndexMode
            // 
            this.cboxUseBigIndexMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseBigIndexMode.Location = new System.Drawing.Point(16, 128);
            this.cboxUseBigIndexMode.Name = "cboxUseBigIndexMode";
            this.cboxUseBigIndexMode.Size = new System.Drawing.Size(184, 24);
            this.cboxUseBigIndexMode.TabIndex = 5;
            this.cboxUseBigIndexMode.Text = "Big-Index-Modus";
            // 
            // cboxUseDiskWatcher
            // 
            this.cboxUseDiskWatcher.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboxUseDiskWatcher.Location = new System.Drawing.Point(16, 40);
            this.cboxUseDiskWatcher.Name = "cboxUseDiskWatcher";
            this.cboxUseDiskWatcher.Size = new System.Drawing.Size(192, 24);
            this.cboxUseDiskWatcher.TabIndex = 4;
            this.cboxUseDiskWatcher.Text = "DiskWatcher aktivieren";
            // 
            // titleBarStep9
            // 
            this.titleBarStep9.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep9.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep9.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep9.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep9.Name = "titleBarStep9";
            this.titleBarStep9.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep9.TabIndex = 3;
            this.titleBarStep9.Text = "Index Aktualisierung";
            // 
            // tabPageStep10
            // 
            this.tabPageStep10.Controls.Add(this.lbSharedMailboxDescr);
            this.tabPageStep10.Controls.Add(this.txtSharedMailboxes);
            this.tabPageStep10.Controls.Add(this.txtAddSharedMailbox);
            this.tabPageStep10.Controls.Add(this.btnAddSharedMailbox);
            this.tabPageStep10.Controls.Add(this.btnDeleteSharedMailbox);
            this.tabPageStep10.Controls.Add(this.lbSharedMailboxes);
            this.tabPageStep10.Controls.Add(this.lbExchangeAccount);
            this.tabPageStep10.Controls.Add(this.txtExchangeAccount);
            this.tabPageStep10.Controls.Add(this.lbExchangeAddress);
            this.tabPageStep10.Controls.Add(this.txtExchangeAddress);
            this.tabPageStep10.Controls.Add(this.chkExchangeModul);
            this.tabPageStep10.Controls.Add(this.titleBarStep10);
            this.tabPageStep10.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep10.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep10.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep10.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep10.Name = "tabPageStep10";
            this.tabPageStep10.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep10.Selected = false;
            this.tabPageStep10.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep10.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep10.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep10.TabIndex = 12;
            this.tabPageStep10.Title = "Schritt 10";
            this.tabPageStep10.ToolTip = "";
            this.tabPageStep10.Visible = false;
            // 
            // lbSharedMailboxDescr
            // 
            this.lbSharedMailboxDescr.Location = new System.Drawing.Point(152, 152);
            this.lbSharedMailboxDescr.Name = "lbSharedMailboxDescr";
            this.lbSharedMailboxDescr.Size = new System.Drawing.Size(232, 48);
            this.lbSharedMailboxDescr.TabIndex = 25;
            this.lbSharedMailboxDescr.Text = "Der indexierendes Exchange Account muss Leserechte auf die Shared Mailboxes haben" +
                " (z.B. Vertretung)";
            // 
            // txtSharedMailboxes
            // 
            this.txtSharedMailboxes.CheckOnClick = true;
            this.txtSharedMailboxes.Location = new System.Drawing.Point(8, 128);
            this.txtSharedMailboxes.Name = "txtSharedMailboxes";
            this.txtSharedMailboxes.Size = new System.Drawing.Size(136, 100);
            this.txtSharedMailboxes.TabIndex = 20;
            // 
            // txtAddSharedMailbox
            // 
            this.txtAddSharedMailbox.Location = new System.Drawing.Point(152, 208);
            this.txtAddSharedMailbox.Name = "txtAddSharedMailbox";
            this.txtAddSharedMailbox.Size = new System.Drawing.Size(112, 21);
            this.txtAddSharedMailbox.TabIndex = 24;
            this.txtAddSharedMailbox.Text = "";
            // 
            // btnAddSharedMailbox
            // 
            this.btnAddSharedMailbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddSharedMailbox.Location = new System.Drawing.Point(272, 208);
            this.btnAddSharedMailbox.Name = "btnAddSharedMailbox";
            this.btnAddSharedMailbox.Size = new System.Drawing.Size(80, 23);
            this.btnAddSharedMailbox.TabIndex = 23;
            this.btnAddSharedMailbox.Text = "Hinzufügen";
            this.btnAddSharedMailbox.Click += new System.EventHandler(this.btnAddSharedMailbox_Click);
            // 
            // btnDeleteSharedMailbox
            // 
            this.btnDeleteSharedMailbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteSharedMailbox.Location = new System.Drawing.Point(152, 128);
            this.btnDeleteSharedMailbox.Name = "btnDeleteSharedMailbox";
            this.btnDeleteSharedMailbox.Size = new System.Drawing.Size(112, 23);
            this.btnDeleteSharedMailbox.TabIndex = 22;
            this.btnDeleteSharedMailbox.Text = "Auswahl entfernen";
            this.btnDeleteSharedMailbox.Click += new System.EventHandler(this.btnDeleteSharedMailbox_Click);
            // 
            // lbSharedMailboxes
            // 
            this.lbSharedMailboxes.Location = new System.Drawing.Point(8, 112);
            this.lbSharedMailboxes.Name = "lbSharedMailboxes";
            this.lbSharedMailboxes.Size = new System.Drawing.Size(176, 16);
            this.lbSharedMailboxes.TabIndex = 21;
            this.lbSharedMailboxes.Text = "Shared mailbox accounts:";
            // 
            // lbExchangeAccount
            // 
            this.lbExchangeAccount.Enabled = false;
            this.lbExchangeAccount.Location = new System.Drawing.Point(8, 72);
            this.lbExchangeAccount.Name = "lbExchangeAccount";
            this.lbExchangeAccount.Size = new System.Drawing.Size(128, 23);
            this.lbExchangeAccount.TabIndex = 16;
            this.lbExchangeAccount.Text = "Exchange account:";
            this.lbExchangeAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExchangeAccount
            // 
            this.txtExchangeAccount.Enabled = false;
            this.txtExchangeAccount.Location = new System.Drawing.Point(144, 72);
            this.txtExchangeAccount.Name = "txtExchangeAccount";
            this.txtExchangeAccount.Size = new System.Drawing.Size(312, 21);
            this.txtExchangeAccount.TabIndex = 15;
            this.txtExchangeAccount.Text = "";
            // 
            // lbExchangeAddress
            // 
            this.lbExchangeAddress.Enabled = false;
            this.lbExchangeAddress.Location = new System.Drawing.Point(8, 48);
            this.lbExchangeAddress.Name = "lbExchangeAddress";
            this.lbExchangeAddress.Size = new System.Drawing.Size(136, 23);
            this.lbExchangeAddress.TabIndex = 14;
            this.lbExchangeAddress.Text = "Exchange Server Adresse:";
            this.lbExchangeAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExchangeAddress
            // 
            this.txtExchangeAddress.Enabled = false;
            this.txtExchangeAddress.Location = new System.Drawing.Point(144, 48);
            this.txtExchangeAddress.Name = "txtExchangeAddress";
            this.txtExchangeAddress.Size = new System.Drawing.Size(312, 21);
            this.txtExchangeAddress.TabIndex = 13;
            this.txtExchangeAddress.Text = "";
            // 
            // chkExchangeModul
            // 
            this.chkExchangeModul.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExchangeModul.Location = new System.Drawing.Point(8, 24);
            this.chkExchangeModul.Name = "chkExchangeModul";
            this.chkExchangeModul.Size = new System.Drawing.Size(216, 24);
            this.chkExchangeModul.TabIndex = 12;
            this.chkExchangeModul.Text = "Exchange Modul aktivieren";
            this.chkExchangeModul.CheckedChanged += new System.EventHandler(this.chkExchangeModul_CheckedChanged);
            // 
            // titleBarStep10
            // 
            this.titleBarStep10.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep10.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep10.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep10.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep10.Name = "titleBarStep10";
            this.titleBarStep10.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep10.TabIndex = 4;
            this.titleBarStep10.Text = "Exchange Server";
            // 
            // tabPageStep11
            // 
            this.tabPageStep11.Controls.Add(this.lbCustomizingDescr);
            this.tabPageStep11.Controls.Add(this.lbPostsplit);
            this.tabPageStep11.Controls.Add(this.lbCustomerFilter);
            this.tabPageStep11.Controls.Add(this.lbPresplit);
            this.tabPageStep11.Controls.Add(this.chkPostsplit);
            this.tabPageStep11.Controls.Add(this.chkPresplit);
            this.tabPageStep11.Controls.Add(this.chkCustomerFilter);
            this.tabPageStep11.Controls.Add(this.titleBarStep11);
            this.tabPageStep11.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageStep11.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep11.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageStep11.Location = new System.Drawing.Point(1, 1);
            this.tabPageStep11.Name = "tabPageStep11";
            this.tabPageStep11.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageStep11.Selected = false;
            this.tabPageStep11.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageStep11.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageStep11.Size = new System.Drawing.Size(470, 262);
            this.tabPageStep11.TabIndex = 13;
            this.tabPageStep11.Title = "Schritt 11";
            this.tabPageStep11.ToolTip = "";
            this.tabPageStep11.Visible = false;
            // 
            // lbCustomizingDescr
            // 
            this.lbCustomizingDescr.Location = new System.Drawing.Point(8, 32);
            this.lbCustomizingDescr.Name = "lbCustomizingDescr";
            this.lbCustomizingDescr.Size = new System.Drawing.Size(456, 56);
            this.lbCustomizingDescr.TabIndex = 22;
            this.lbCustomizingDescr.Text = "Alle hier aufgelisteten Filter sind in der CustomerFilter.dll ausprogrammiert. Di" +
                "ese wird kundenspezifisch erstellt und ist deshalb nur nach Absprache mit dem L" +
                "ieferanten zu verwenden!";
            // 
            // lbPostsplit
            // 
            this.lbPostsplit.Location = new System.Drawing.Point(240, 160);
            this.lbPostsplit.Name = "lbPostsplit";
            this.lbPostsplit.Size = new System.Drawing.Size(224, 32);
            this.lbPostsplit.TabIndex = 21;
            this.lbPostsplit.Text = "(bearbeitet jedes einzelne erkannte Wort)";
            // 
            // lbCustomerFilter
            // 
            this.lbCustomerFilter.Location = new System.Drawing.Point(240, 96);
            this.lbCustomerFilter.Name = "lbCustomerFilter";
            this.lbCustomerFilter.Size = new System.Drawing.Size(224, 32);
            this.lbCustomerFilter.TabIndex = 20;
            this.lbCustomerFilter.Text = "(erkennt spezielle Wörter und wendet auf diese keinen weiteren Filter an)";
            // 
            // lbPresplit
            // 
            this.lbPresplit.Location = new System.Drawing.Point(240, 128);
            this.lbPresplit.Name = "lbPresplit";
            this.lbPresplit.Size = new System.Drawing.Size(224, 32);
            this.lbPresplit.TabIndex = 19;
            this.lbPresplit.Text = "(bearbeitet den Rohtext vor der Auftrennung in Worte)";
            // 
            // chkPostsplit
            // 
            this.chkPostsplit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPostsplit.Location = new System.Drawing.Point(8, 160);
            this.chkPostsplit.Name = "chkPostsplit";
            this.chkPostsplit.Size = new System.Drawing.Size(224, 24);
            this.chkPostsplit.TabIndex = 18;
            this.chkPostsplit.Text = "Post-Split Filter verwenden";
            // 
            // chkPresplit
            // 
            this.chkPresplit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPresplit.Location = new System.Drawing.Point(8, 128);
            this.chkPresplit.Name = "chkPresplit";
            this.chkPresplit.Size = new System.Drawing.Size(224, 24);
            this.chkPresplit.TabIndex = 17;
            this.chkPresplit.Text = "Pre-Split Filter verwenden";
            // 
            // chkCustomerFilter
            // 
            this.chkCustomerFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCustomerFilter.Location = new System.Drawing.Point(8, 96);
            this.chkCustomerFilter.Name = "chkCustomerFilter";
            this.chkCustomerFilter.Size = new System.Drawing.Size(224, 24);
            this.chkCustomerFilter.TabIndex = 16;
            this.chkCustomerFilter.Text = "Kundenwörter Filter verwenden";
            // 
            // titleBarStep11
            // 
            this.titleBarStep11.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarStep11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.titleBarStep11.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaption;
            this.titleBarStep11.Location = new System.Drawing.Point(0, 0);
            this.titleBarStep11.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBarStep11.Name = "titleBarStep11";
            this.titleBarStep11.Size = new System.Drawing.Size(470, 23);
            this.titleBarStep11.TabIndex = 5;
            this.titleBarStep11.Text = "Customizing";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "C:\\Programme\\BrameRia\\ELVAVIO Index Server Files\\SearchServer.xml";
            this.openFileDialog1.Filter = "XML Dateien|*.xml";
            this.openFileDialog1.Title = "Konfigurationsdatei öffnen";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(488, 379);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrameRia";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageStep1.ResumeLayout(false);
            this.panStep1Top.ResumeLayout(false);
            this.tabPageStep2.ResumeLayout(false);
            this.panStep2Top.ResumeLayout(false);
            this.tabPageStep3.ResumeLayout(false);
            this.panStep3Top.ResumeLayout(false);
            this.tabPageStep4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxChars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxLengthNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinLengthNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinLength)).EndInit();
            this.panStep4Top.ResumeLayout(false);
            this.tabPageStep5.ResumeLayout(false);
            this.panStep5Top.ResumeLayout(false);
            this.tabPageStep6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMixedFilterChar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMixedFilterDigit)).EndInit();
            this.tabPageStep7.ResumeLayout(false);
            this.tabPageStep8.ResumeLayout(false);
            this.tabPageStep9.ResumeLayout(false);
            this.tabPageStep10.ResumeLayout(false);
            this.tabPageStep11.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
