/*
 * frmPortalSettings edits settings that live on controls owned by its caller. The constructor
 * keeps references to the caller's controls, adds each of the caller's tab pages to its own tab
 * control, copies the result count and timeout into local controls, and then loads label text from
 * the resource manager. Changes stay on the local controls until the form closes. On closing, the
 * tab pages are handed back to the caller's tab control, and the local values are written to the
 * caller's controls, falling back to 20 results or a 45 second timeout if a write throws.
 */
namespace BrameRia.ZalreVel
{
    /// <summary>
    /// Summary description for frmPortalSettings.
    /// </summary>
    public class frmPortalSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Panel panMainDefinitions;
        private System.Windows.Forms.Label lblDefaultMaxHits;
        private System.Windows.Forms.Label lblDefaultMaxTime;
        private System.Windows.Forms.Label lblPreferedEngine;
        public Crownwood.DotNetMagic.Controls.TabControl tabControlWeb;

        private System.Windows.Forms.Label lblValueSec;
        private System.Windows.Forms.Label lblTimeout;
        public System.Windows.Forms.TrackBar trkBarTimeOut;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblResults;
        public System.Windows.Forms.TextBox txtWebResults;

        private System.Windows.Forms.CheckedListBox lbSitelistMain;
        
        /// <summary>
        /// References to controls owned by the caller; the closing handler writes the edited values
        /// back through them.
        /// </summary>
        private BrameRia.MivaBex.ResManagement _myRM;
        private System.Windows.Forms.TextBox txtWebResultsMain;
        private System.Windows.Forms.TrackBar trkBarTimeOutMain;
        private Crownwood.DotNetMagic.Controls.TabControl tabControlWebMain;
        private System.ComponentModel.Container components = null;

        #region Constructors
        public frmPortalSettings(ref System.Windows.Forms.CheckedListBox _lbSitelist, BrameRia.MivaBex.ResManagement RM, Crownwood.DotNetMagic.Controls.TabControl _tabControlWeb,ref System.Windows.Forms.TextBox _txtWebResultsMain, ref System.Windows.Forms.TrackBar _trkBarTimeOutMain)
        {
            lbSitelistMain = _lbSitelist;
            _myRM = RM;
            txtWebResultsMain = _txtWebResultsMain;
            trkBarTimeOutMain = _trkBarTimeOutMain;
            tabControlWebMain = _tabControlWeb;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The engine tabs are shown inside this form, so the caller's tab control is refilled
            // when the form closes.
            foreach(Crownwood.DotNetMagic.Controls.TabPage tb in _tabControlWeb.TabPages)
            {
                this.tabControlWeb.TabPages.Add(tb);
            }

            this.txtWebResults.Text = this.txtWebResultsMain.Text;
            // A TrackBar throws if the value is outside its range, and this one is limited to 5 to
            // 60. The assignment raises ValueChanged only when the value differs from the
            // designer's 45, so 30 sets lblValue to "30", while 45 keeps the designer's text.
            this.trkBarTimeOut.Value = trkBarTimeOutMain.Value;
            // Runs after InitializeComponent because the labels must exist before their text is
            // set.
            LocalizeForm();
        }

        #endregion Constructors

        #region Functions
        /// <summary>
        /// Localize the form
        /// </summary>
        private void LocalizeForm()
        {
            lblPreferedEngine.Text = _myRM.GetString("frmPortal.lbPreferedEngine");
            lblDefaultMaxTime.Text = _myRM.GetString("frmPortal.lbDefaultMaxTime");
            lblTimeout.Text = _myRM.GetString("frmPortal.lbTimeout");
            lblValueSec.Text = _myRM.GetString("frmPortal.lbValueSec");
            lblDefaultMaxHits.Text = _myRM.GetString("frmPortal.lbDefaultMaxHits");
            lblResults.Text = _myRM.GetString("frmPortal.lbResults");
        }
        #endregion Functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPortalSettings));
            this.panMain = new System.Windows.Forms.Panel();
            this.panMainDefinitions = new System.Windows.Forms.Panel();
            this.lblDefaultMaxHits = new System.Windows.Forms.Label();
            this.lblDefaultMaxTime = new System.Windows.Forms.Label();
            this.lblPreferedEngine = new System.Windows.Forms.Label();
            this.tabControlWeb = new Crownwood.DotNetMagic.Controls.TabControl();
            this.lblValueSec = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.trkBarTimeOut = new System.Windows.Forms.TrackBar();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblResults = new System.Windows.Forms.Label();
            this.txtWebResults = new System.Windows.Forms.TextBox();
            this.panMain.SuspendLayout();
            this.panMainDefinitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarTimeOut)).BeginInit();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panMainDefinitions);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(384, 430);
            this.panMain.TabIndex = 0;
            // 
            // panMainDefinitions
            // 
            this.panMainDefinitions.BackColor = System.Drawing.Color.White;
            this.panMainDefinitions.Controls.Add(this.lblDefaultMaxHits);
            this.panMainDefinitions.Controls.Add(this.lblDefaultMaxTime);
            this.panMainDefinitions.Controls.Add(this.lblPreferedEngine);
            this.panMainDefinitions.Controls.Add(this.tabControlWeb);
            this.panMainDefinitions.Controls.Add(this.lblValueSec);
            this.panMainDefinitions.Controls.Add(this.lblTimeout);
            this.panMainDefinitions.Controls.Add(this.trkBarTimeOut);
            this.panMainDefinitions.Controls.Add(this.lblValue);
            this.panMainDefinitions.Controls.Add(this.lblResults);
            this.panMainDefinitions.Controls.Add(this.txtWebResults);
            this.panMainDefinitions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMainDefinitions.Location = new System.Drawing.Point(0, 0);
            this.panMainDefinitions.Name = "panMainDefinitions";
            this.panMainDefinitions.Size = new System.Drawing.Size(384, 430);
            this.panMainDefinitions.TabIndex = 1;
            // 
            // lblDefaultMaxHits
            // 
            this.lblDefaultMaxHits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDefaultMaxHits.Location = new System.Drawing.Point(16, 336);
            this.lblDefaultMaxHits.Name = "lblDefaultMaxHits";
            this.lblDefaultMaxHits.Size = new System.Drawing.Size(320, 24);
            this.lblDefaultMaxHits.TabIndex = 41;
            this.lblDefaultMaxHits.Text = "Please define the hits per site:";
            // 
            // lblDefaultMaxTime
            // 
            this.lblDefaultMaxTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDefaultMaxTime.Location = new System.Drawing.Point(16, 224);
            this.lblDefaultMaxTime.Name = "lblDefaultMaxTime";
            this.lblDefaultMaxTime.Size = new System.Drawing.Size(320, 32);
            this.lblDefaultMaxTime.TabIndex = 40;
            this.lblDefaultMaxTime.Text = "Please define the max time (in seconds) to wait for a result.";
            // 
            // lblPreferedEngine
            // 
            this.lblPreferedEngine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPreferedEngine.Location = new System.Drawing.Point(16, 8);
            this.lblPreferedEngine.Name = "lblPreferedEngine";
            this.lblPreferedEngine.Size = new System.Drawing.Size(360, 24);
            this.lblPreferedEngine.TabIndex = 39;
            this.lblPreferedEngine.Text = "Please select your prefered Search Engine:";
            // 
            // tabControlWeb
            // 
            this.tabControlWeb.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControlWeb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControlWeb.Location = new System.Drawing.Point(32, 32);
            this.tabControlWeb.Name = "tabControlWeb";
            this.tabControlWeb.OfficeDockSides = false;
            this.tabControlWeb.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.MicrosoftOffice2003Style;
            this.tabControlWeb.ShowArrows = false;
            this.tabControlWeb.ShowClose = false;
            this.tabControlWeb.Size = new System.Drawing.Size(290, 164);
            this.tabControlWeb.TabIndex = 38;
            this.tabControlWeb.TextTips = true;
            // 
            // lblValueSec
            // 
            this.lblValueSec.Location = new System.Drawing.Point(240, 286);
            this.lblValueSec.Name = "lblValueSec";
            this.lblValueSec.Size = new System.Drawing.Size(24, 16);
            this.lblValueSec.TabIndex = 37;
            this.lblValueSec.Text = "sec";
            this.lblValueSec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeout
            // 
            this.lblTimeout.Location = new System.Drawing.Point(24, 264);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(160, 16);
            this.lblTimeout.TabIndex = 35;
            this.lblTimeout.Text = "Timeout";
            // 
            // trkBarTimeOut
            // 
            this.trkBarTimeOut.Location = new System.Drawing.Point(24, 280);
            this.trkBarTimeOut.Maximum = 60;
            this.trkBarTimeOut.Minimum = 5;
            this.trkBarTimeOut.Name = "trkBarTimeOut";
            this.trkBarTimeOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trkBarTimeOut.Size = new System.Drawing.Size(179, 45);
            this.trkBarTimeOut.TabIndex = 34;
            this.trkBarTimeOut.TickFrequency = 5;
            this.trkBarTimeOut.Value = 45;
            this.trkBarTimeOut.ValueChanged += new System.EventHandler(this.trkBarTimeOut_ValueChanged);
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(216, 286);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(23, 16);
            this.lblValue.TabIndex = 36;
            this.lblValue.Text = "45";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResults
            // 
            this.lblResults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblResults.Location = new System.Drawing.Point(96, 371);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(75, 16);
            this.lblResults.TabIndex = 19;
            this.lblResults.Tag = "";
            // 
            // txtWebResults
            // 
            this.txtWebResults.Location = new System.Drawing.Point(40, 368);
            this.txtWebResults.Name = "txtWebResults";
            this.txtWebResults.Size = new System.Drawing.Size(40, 20);
            this.txtWebResults.TabIndex = 18;
            this.txtWebResults.Text = "20";
            this.txtWebResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmPortalSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 430);
            this.Controls.Add(this.panMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPortalSettings";
            this.Text = "SiteSearch - Settings";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPortalSettings_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPortalSettings_KeyPress);
            this.panMain.ResumeLayout(false);
            this.panMainDefinitions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkBarTimeOut)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on every close, Escape included, and never cancels, so the values and the engine tabs
        /// are always given back.
        /// </summary>
        private void frmPortalSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The pages are copied to an array first because clearing the collection would
            // otherwise lose them before they can be added to the caller's control.
            Crownwood.DotNetMagic.Controls.TabPage[] pages = new Crownwood.DotNetMagic.Controls.TabPage[tabControlWeb.TabPages.Count];
            tabControlWeb.TabPages.CopyTo(pages, 0);
            tabControlWeb.TabPages.Clear();
            tabControlWebMain.TabPages.Clear();
            tabControlWebMain.TabPages.AddRange(pages);
            try
            {
                this.txtWebResultsMain.Text = this.txtWebResults.Text;
            }
            catch
            {
                this.txtWebResultsMain.Text = "20";
            }
            try
            {
                // Throws if the caller's track bar has a narrower range than this one; the value
                // 45 is used instead.
                this.trkBarTimeOutMain.Value = this.trkBarTimeOut.Value;
            }
            catch
            {
                this.trkBarTimeOutMain.Value = 45;
            }
        }

        private void trkBarTimeOut_ValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the number beside the track bar in step with its position.
            this.lblValue.Text = this.trkBarTimeOut.Value.ToString();
        }

        /// <summary>
        /// KeyPreview is set, so the form sees Escape whichever control has focus, and closing
        /// through here still runs the closing handler.
        /// </summary>
        private void frmPortalSettings_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = (char)27;
            if (e.KeyChar == c) //27 is ESC
            {
                this.Close();
            }
        }
        #endregion events
    }
}
