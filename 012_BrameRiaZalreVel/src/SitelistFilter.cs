namespace BrameRia.ZalreVel
{
	/// <summary>
	/// Summary description for SitelistFilter.
	/// </summary>
	public class SitelistFilter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds one fixed label inside a filling panel; it reads no input and sets no state.
		/// </summary>
		private System.Windows.Forms.Panel pnMain;
		private System.Windows.Forms.Label lblM;
		private System.ComponentModel.Container components = null;

		public SitelistFilter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true, not during finalization.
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
			this.pnMain = new System.Windows.Forms.Panel();
			this.lblM = new System.Windows.Forms.Label();
			this.pnMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnMain
			// 
			this.pnMain.Controls.Add(this.lblM);
			this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnMain.Location = new System.Drawing.Point(0, 0);
			this.pnMain.Name = "pnMain";
			this.pnMain.Size = new System.Drawing.Size(200, 350);
			this.pnMain.TabIndex = 0;
			// 
			// lblM
			// 
			this.lblM.Location = new System.Drawing.Point(48, 32);
			this.lblM.Name = "lblM";
			this.lblM.Size = new System.Drawing.Size(136, 56);
			this.lblM.TabIndex = 0;
			this.lblM.Text = "My Sitelist";
			// 
			// SitelistFilter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(200, 350);
			this.Controls.Add(this.pnMain);
			this.Name = "SitelistFilter";
			this.Text = "SitelistFilter";
			this.pnMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
