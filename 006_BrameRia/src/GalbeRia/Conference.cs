/*
 * Builds a conference window: a chat area with a header label, a message area, an input strip with
 * send, file and picture controls, and a row of seven smiley buttons; a contacts column on the
 * right; a white banner at the top; and a close bar at the bottom. The constructor runs
 * InitializeComponent, which does all the layout. No event handlers are attached here. Images are
 * loaded from the form's resource file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using OOGroup.Windows.Forms;
using System.Windows.Forms;

namespace GalbeRia
{
	public class Conference : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panChatMain;
		private System.Windows.Forms.Panel panChatProgress;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panChatInputBottom;
		private System.Windows.Forms.Panel panChatInputBottomFill;
		private System.Windows.Forms.Panel panChatInputBottomLeft;
		private System.Windows.Forms.CheckBox chkPictures;
		private System.Windows.Forms.Button btnSendFile;
		private OOGroup.Windows.Forms.ImageButton btnOpenSmile;
		/// <summary>
		/// btnSend is the only public control field, so code outside the form can reach it.
		/// </summary>
		public System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Panel panChatLineBottom;
		private System.Windows.Forms.Panel panChatLineRight;
		private System.Windows.Forms.Panel panChatLineTop;
		private System.Windows.Forms.Panel panLeft;
		private System.Windows.Forms.Button btnSmileyInfo;
		private System.Windows.Forms.Panel panSmileLineRight;
		private System.Windows.Forms.Panel panSmileLineBottom;
		private XPPanel.XPPanel xpPanChatMainTop;
		private System.Windows.Forms.Label lbPartner;
		private System.Windows.Forms.ImageList imgSmileyRude;
		private System.Windows.Forms.ImageList imgSmileySad;
		private System.Windows.Forms.ImageList imgOpenClose;
		private System.Windows.Forms.ImageList imgSmileyHappy;
		private System.Windows.Forms.Button btnSmiley7;
		private System.Windows.Forms.Button btnSmiley6;
		private System.Windows.Forms.Button btnSmiley5;
		private System.Windows.Forms.Button btnSmiley4;
		private System.Windows.Forms.Button btnSmiley3;
		private System.Windows.Forms.Button btnSmiley2;
		private System.Windows.Forms.Button btnSmiley1;
		private System.Windows.Forms.Panel panBottom;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbHeadline;
		private System.Windows.Forms.Panel panMain;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Panel panRight;
		private XPPanel.XPPanel panTreeTop;
		private System.Windows.Forms.Label lbTreeTop;
		/// <summary>
		/// Owns the four image lists, which receive it in their constructors, so disposing it frees
		/// them too.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Conference()
		{
			// Every control field stays null until this call returns.
			InitializeComponent();			
		}
		protected override void Dispose( bool disposing )
		{
			// disposing is false when called from a finalizer, so the container is released only
			// on an explicit Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Docking runs from the last added control back to the first. On the form, panBottom takes
		/// 40 px at the bottom, panTop takes 72 px at the top, panRight takes 152 px on the right,
		/// and panMain fills what is left: 624−152 = 472 wide by 438−72−40 = 326 high.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Conference));
			this.panMain = new System.Windows.Forms.Panel();
			this.panChatMain = new System.Windows.Forms.Panel();
			this.panChatProgress = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panChatInputBottom = new System.Windows.Forms.Panel();
			this.panChatInputBottomFill = new System.Windows.Forms.Panel();
			this.panChatInputBottomLeft = new System.Windows.Forms.Panel();
			this.chkPictures = new System.Windows.Forms.CheckBox();
			this.btnSendFile = new System.Windows.Forms.Button();
			this.btnOpenSmile = new OOGroup.Windows.Forms.ImageButton();
			this.btnSend = new System.Windows.Forms.Button();
			this.panChatLineBottom = new System.Windows.Forms.Panel();
			this.panChatLineRight = new System.Windows.Forms.Panel();
			this.panChatLineTop = new System.Windows.Forms.Panel();
			this.panLeft = new System.Windows.Forms.Panel();
			this.btnSmiley7 = new System.Windows.Forms.Button();
			this.imgSmileyRude = new System.Windows.Forms.ImageList(this.components);
			this.btnSmiley6 = new System.Windows.Forms.Button();
			this.btnSmiley5 = new System.Windows.Forms.Button();
			this.imgSmileySad = new System.Windows.Forms.ImageList(this.components);
			this.btnSmiley4 = new System.Windows.Forms.Button();
			this.btnSmiley3 = new System.Windows.Forms.Button();
			this.imgSmileyHappy = new System.Windows.Forms.ImageList(this.components);
			this.btnSmiley2 = new System.Windows.Forms.Button();
			this.btnSmiley1 = new System.Windows.Forms.Button();
			this.btnSmileyInfo = new System.Windows.Forms.Button();
			this.panSmileLineRight = new System.Windows.Forms.Panel();
			this.panSmileLineBottom = new System.Windows.Forms.Panel();
			this.xpPanChatMainTop = new XPPanel.XPPanel();
			this.lbPartner = new System.Windows.Forms.Label();
			this.imgOpenClose = new System.Windows.Forms.ImageList(this.components);
			this.panBottom = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.panTop = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.panRight = new System.Windows.Forms.Panel();
			this.panTreeTop = new XPPanel.XPPanel();
			this.lbTreeTop = new System.Windows.Forms.Label();
			this.panMain.SuspendLayout();
			this.panChatMain.SuspendLayout();
			this.panChatInputBottom.SuspendLayout();
			this.panChatInputBottomLeft.SuspendLayout();
			this.panLeft.SuspendLayout();
			this.xpPanChatMainTop.SuspendLayout();
			this.panBottom.SuspendLayout();
			this.panTop.SuspendLayout();
			this.panRight.SuspendLayout();
			this.panTreeTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panMain
			// 
			this.panMain.Controls.Add(this.panChatMain);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 72);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(472, 326);
			this.panMain.TabIndex = 18;
			// 
			// panChatMain
			// 
			this.panChatMain.Controls.Add(this.panChatProgress);
			this.panChatMain.Controls.Add(this.splitter1);
			this.panChatMain.Controls.Add(this.panChatInputBottom);
			this.panChatMain.Controls.Add(this.panLeft);
			this.panChatMain.Controls.Add(this.xpPanChatMainTop);
			this.panChatMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panChatMain.Location = new System.Drawing.Point(0, 0);
			this.panChatMain.Name = "panChatMain";
			this.panChatMain.Size = new System.Drawing.Size(472, 326);
			this.panChatMain.TabIndex = 14;
			// 
			// panChatProgress
			// 
			this.panChatProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panChatProgress.Location = new System.Drawing.Point(0, 24);
			this.panChatProgress.Name = "panChatProgress";
			this.panChatProgress.Size = new System.Drawing.Size(472, 203);
			this.panChatProgress.TabIndex = 12;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 227);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(472, 3);
			this.splitter1.TabIndex = 11;
			this.splitter1.TabStop = false;
			// 
			// panChatInputBottom
			// 
			this.panChatInputBottom.Controls.Add(this.panChatInputBottomFill);
			this.panChatInputBottom.Controls.Add(this.panChatInputBottomLeft);
			this.panChatInputBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panChatInputBottom.Location = new System.Drawing.Point(0, 230);
			this.panChatInputBottom.Name = "panChatInputBottom";
			this.panChatInputBottom.Size = new System.Drawing.Size(472, 72);
			this.panChatInputBottom.TabIndex = 2;
			// 
			// panChatInputBottomFill
			// 
			this.panChatInputBottomFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panChatInputBottomFill.Location = new System.Drawing.Point(0, 0);
			this.panChatInputBottomFill.Name = "panChatInputBottomFill";
			this.panChatInputBottomFill.Size = new System.Drawing.Size(344, 72);
			this.panChatInputBottomFill.TabIndex = 1;
			// 
			// panChatInputBottomLeft
			// 
			this.panChatInputBottomLeft.Controls.Add(this.chkPictures);
			this.panChatInputBottomLeft.Controls.Add(this.btnSendFile);
			this.panChatInputBottomLeft.Controls.Add(this.btnOpenSmile);
			this.panChatInputBottomLeft.Controls.Add(this.btnSend);
			this.panChatInputBottomLeft.Controls.Add(this.panChatLineBottom);
			this.panChatInputBottomLeft.Controls.Add(this.panChatLineRight);
			this.panChatInputBottomLeft.Controls.Add(this.panChatLineTop);
			this.panChatInputBottomLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.panChatInputBottomLeft.Location = new System.Drawing.Point(344, 0);
			this.panChatInputBottomLeft.Name = "panChatInputBottomLeft";
			this.panChatInputBottomLeft.Size = new System.Drawing.Size(128, 72);
			this.panChatInputBottomLeft.TabIndex = 0;
			// 
			// chkPictures
			// 
			this.chkPictures.Checked = true;
			this.chkPictures.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPictures.Location = new System.Drawing.Point(3, 28);
			this.chkPictures.Name = "chkPictures";
			this.chkPictures.Size = new System.Drawing.Size(104, 16);
			this.chkPictures.TabIndex = 36;
			this.chkPictures.Text = "Bilder anzeigen";
			// 
			// btnSendFile
			// 
			this.btnSendFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSendFile.Location = new System.Drawing.Point(3, 3);
			this.btnSendFile.Name = "btnSendFile";
			this.btnSendFile.Size = new System.Drawing.Size(86, 23);
			this.btnSendFile.TabIndex = 35;
			this.btnSendFile.Text = "Datei senden";
			// 
			// btnOpenSmile
			// 
			this.btnOpenSmile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOpenSmile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOpenSmile.Location = new System.Drawing.Point(90, 46);
			this.btnOpenSmile.Name = "btnOpenSmile";
			this.btnOpenSmile.Size = new System.Drawing.Size(36, 23);
			this.btnOpenSmile.TabIndex = 34;
			// 
			// btnSend
			// 
			this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSend.Location = new System.Drawing.Point(3, 46);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(86, 23);
			this.btnSend.TabIndex = 14;
			this.btnSend.Text = "Absenden";
			// 
			// panChatLineBottom
			// 
			this.panChatLineBottom.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panChatLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panChatLineBottom.Location = new System.Drawing.Point(0, 71);
			this.panChatLineBottom.Name = "panChatLineBottom";
			this.panChatLineBottom.Size = new System.Drawing.Size(127, 1);
			this.panChatLineBottom.TabIndex = 5;
			// 
			// panChatLineRight
			// 
			this.panChatLineRight.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panChatLineRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panChatLineRight.Location = new System.Drawing.Point(127, 1);
			this.panChatLineRight.Name = "panChatLineRight";
			this.panChatLineRight.Size = new System.Drawing.Size(1, 71);
			this.panChatLineRight.TabIndex = 4;
			// 
			// panChatLineTop
			// 
			this.panChatLineTop.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panChatLineTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panChatLineTop.Location = new System.Drawing.Point(0, 0);
			this.panChatLineTop.Name = "panChatLineTop";
			this.panChatLineTop.Size = new System.Drawing.Size(128, 1);
			this.panChatLineTop.TabIndex = 3;
			// 
			// panLeft
			// 
			this.panLeft.Controls.Add(this.btnSmiley7);
			this.panLeft.Controls.Add(this.btnSmiley6);
			this.panLeft.Controls.Add(this.btnSmiley5);
			this.panLeft.Controls.Add(this.btnSmiley4);
			this.panLeft.Controls.Add(this.btnSmiley3);
			this.panLeft.Controls.Add(this.btnSmiley2);
			this.panLeft.Controls.Add(this.btnSmiley1);
			this.panLeft.Controls.Add(this.btnSmileyInfo);
			this.panLeft.Controls.Add(this.panSmileLineRight);
			this.panLeft.Controls.Add(this.panSmileLineBottom);
			this.panLeft.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panLeft.Location = new System.Drawing.Point(0, 302);
			this.panLeft.Name = "panLeft";
			this.panLeft.Size = new System.Drawing.Size(472, 24);
			this.panLeft.TabIndex = 10;
			// 
			// btnSmiley7
			// 
			this.btnSmiley7.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley7.ImageIndex = 0;
			this.btnSmiley7.ImageList = this.imgSmileyRude;
			this.btnSmiley7.Location = new System.Drawing.Point(192, 0);
			this.btnSmiley7.Name = "btnSmiley7";
			this.btnSmiley7.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley7.TabIndex = 27;
			// 
			// imgSmileyRude
			// 
			this.imgSmileyRude.ImageSize = new System.Drawing.Size(24, 18);
			this.imgSmileyRude.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileyRude.ImageStream")));
			this.imgSmileyRude.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSmiley6
			// 
			this.btnSmiley6.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley6.ImageIndex = 1;
			this.btnSmiley6.ImageList = this.imgSmileyRude;
			this.btnSmiley6.Location = new System.Drawing.Point(160, 0);
			this.btnSmiley6.Name = "btnSmiley6";
			this.btnSmiley6.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley6.TabIndex = 26;
			// 
			// btnSmiley5
			// 
			this.btnSmiley5.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley5.ImageIndex = 0;
			this.btnSmiley5.ImageList = this.imgSmileySad;
			this.btnSmiley5.Location = new System.Drawing.Point(128, 0);
			this.btnSmiley5.Name = "btnSmiley5";
			this.btnSmiley5.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley5.TabIndex = 25;
			// 
			// imgSmileySad
			// 
			this.imgSmileySad.ImageSize = new System.Drawing.Size(15, 15);
			this.imgSmileySad.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileySad.ImageStream")));
			this.imgSmileySad.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSmiley4
			// 
			this.btnSmiley4.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley4.ImageIndex = 1;
			this.btnSmiley4.ImageList = this.imgSmileySad;
			this.btnSmiley4.Location = new System.Drawing.Point(96, 0);
			this.btnSmiley4.Name = "btnSmiley4";
			this.btnSmiley4.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley4.TabIndex = 24;
			// 
			// btnSmiley3
			// 
			this.btnSmiley3.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley3.ImageIndex = 2;
			this.btnSmiley3.ImageList = this.imgSmileyHappy;
			this.btnSmiley3.Location = new System.Drawing.Point(64, 0);
			this.btnSmiley3.Name = "btnSmiley3";
			this.btnSmiley3.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley3.TabIndex = 23;
			// 
			// imgSmileyHappy
			// 
			this.imgSmileyHappy.ImageSize = new System.Drawing.Size(15, 15);
			this.imgSmileyHappy.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmileyHappy.ImageStream")));
			this.imgSmileyHappy.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSmiley2
			// 
			this.btnSmiley2.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley2.ImageIndex = 1;
			this.btnSmiley2.ImageList = this.imgSmileyHappy;
			this.btnSmiley2.Location = new System.Drawing.Point(32, 0);
			this.btnSmiley2.Name = "btnSmiley2";
			this.btnSmiley2.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley2.TabIndex = 22;
			// 
			// btnSmiley1
			// 
			this.btnSmiley1.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSmiley1.ImageIndex = 0;
			this.btnSmiley1.ImageList = this.imgSmileyHappy;
			this.btnSmiley1.Location = new System.Drawing.Point(0, 0);
			this.btnSmiley1.Name = "btnSmiley1";
			this.btnSmiley1.Size = new System.Drawing.Size(32, 23);
			this.btnSmiley1.TabIndex = 21;
			// 
			// btnSmileyInfo
			// 
			this.btnSmileyInfo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSmileyInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnSmileyInfo.Image")));
			this.btnSmileyInfo.Location = new System.Drawing.Point(435, 0);
			this.btnSmileyInfo.Name = "btnSmileyInfo";
			this.btnSmileyInfo.Size = new System.Drawing.Size(36, 23);
			this.btnSmileyInfo.TabIndex = 20;
			// 
			// panSmileLineRight
			// 
			this.panSmileLineRight.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panSmileLineRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panSmileLineRight.Location = new System.Drawing.Point(471, 0);
			this.panSmileLineRight.Name = "panSmileLineRight";
			this.panSmileLineRight.Size = new System.Drawing.Size(1, 23);
			this.panSmileLineRight.TabIndex = 19;
			// 
			// panSmileLineBottom
			// 
			this.panSmileLineBottom.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panSmileLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panSmileLineBottom.Location = new System.Drawing.Point(0, 23);
			this.panSmileLineBottom.Name = "panSmileLineBottom";
			this.panSmileLineBottom.Size = new System.Drawing.Size(472, 1);
			this.panSmileLineBottom.TabIndex = 18;
			// 
			// xpPanChatMainTop
			// 
			this.xpPanChatMainTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("xpPanChatMainTop.BackgroundImage")));
			this.xpPanChatMainTop.Controls.Add(this.lbPartner);
			this.xpPanChatMainTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.xpPanChatMainTop.Farbe1 = System.Drawing.SystemColors.ControlDarkDark;
			this.xpPanChatMainTop.Farbe2 = System.Drawing.SystemColors.ControlLight;
			this.xpPanChatMainTop.is3Dimensional = true;
			this.xpPanChatMainTop.isHorizontal = false;
			this.xpPanChatMainTop.Location = new System.Drawing.Point(0, 0);
			this.xpPanChatMainTop.Name = "xpPanChatMainTop";
			this.xpPanChatMainTop.Size = new System.Drawing.Size(472, 24);
			this.xpPanChatMainTop.TabIndex = 1;
			this.xpPanChatMainTop.XPStyle = true;
			// 
			// lbPartner
			// 
			this.lbPartner.BackColor = System.Drawing.Color.Transparent;
			this.lbPartner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbPartner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbPartner.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbPartner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbPartner.Location = new System.Drawing.Point(0, 0);
			this.lbPartner.Name = "lbPartner";
			this.lbPartner.Size = new System.Drawing.Size(472, 24);
			this.lbPartner.TabIndex = 1;
			this.lbPartner.Text = " Chat";
			this.lbPartner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imgOpenClose
			// 
			this.imgOpenClose.ImageSize = new System.Drawing.Size(26, 16);
			this.imgOpenClose.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgOpenClose.ImageStream")));
			this.imgOpenClose.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panBottom
			// 
			this.panBottom.Controls.Add(this.btnClose);
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 398);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(624, 40);
			this.panBottom.TabIndex = 19;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(260, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Schliessen";
			// 
			// panTop
			// 
			this.panTop.BackColor = System.Drawing.Color.White;
			this.panTop.Controls.Add(this.pictureBox1);
			this.panTop.Controls.Add(this.lbHeadline);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(624, 72);
			this.panTop.TabIndex = 20;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(56, 50);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// lbHeadline
			// 
			this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbHeadline.ForeColor = System.Drawing.Color.Black;
			this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbHeadline.Location = new System.Drawing.Point(80, 24);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(720, 25);
			this.lbHeadline.TabIndex = 1;
			this.lbHeadline.Text = "_";
			// 
			// panRight
			// 
			this.panRight.Controls.Add(this.panTreeTop);
			this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panRight.Location = new System.Drawing.Point(472, 72);
			this.panRight.Name = "panRight";
			this.panRight.Size = new System.Drawing.Size(152, 326);
			this.panRight.TabIndex = 19;
			// 
			// panTreeTop
			// 
			this.panTreeTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panTreeTop.BackgroundImage")));
			this.panTreeTop.Controls.Add(this.lbTreeTop);
			this.panTreeTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTreeTop.Farbe1 = System.Drawing.SystemColors.ControlDarkDark;
			this.panTreeTop.Farbe2 = System.Drawing.SystemColors.ControlLight;
			this.panTreeTop.is3Dimensional = true;
			this.panTreeTop.isHorizontal = false;
			this.panTreeTop.Location = new System.Drawing.Point(0, 0);
			this.panTreeTop.Name = "panTreeTop";
			this.panTreeTop.Size = new System.Drawing.Size(152, 24);
			this.panTreeTop.TabIndex = 2;
			this.panTreeTop.XPStyle = true;
			// 
			// lbTreeTop
			// 
			this.lbTreeTop.BackColor = System.Drawing.Color.Transparent;
			this.lbTreeTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbTreeTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTreeTop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbTreeTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbTreeTop.Location = new System.Drawing.Point(0, 0);
			this.lbTreeTop.Name = "lbTreeTop";
			this.lbTreeTop.Size = new System.Drawing.Size(152, 24);
			this.lbTreeTop.TabIndex = 1;
			this.lbTreeTop.Text = "Contacts";
			this.lbTreeTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Conference
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 438);
			this.Controls.Add(this.panMain);
			this.Controls.Add(this.panRight);
			this.Controls.Add(this.panTop);
			this.Controls.Add(this.panBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Conference";
			this.Text = "Konferenz";
			this.panMain.ResumeLayout(false);
			this.panChatMain.ResumeLayout(false);
			this.panChatInputBottom.ResumeLayout(false);
			this.panChatInputBottomLeft.ResumeLayout(false);
			this.panLeft.ResumeLayout(false);
			this.xpPanChatMainTop.ResumeLayout(false);
			this.panBottom.ResumeLayout(false);
			this.panTop.ResumeLayout(false);
			this.panRight.ResumeLayout(false);
			this.panTreeTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
