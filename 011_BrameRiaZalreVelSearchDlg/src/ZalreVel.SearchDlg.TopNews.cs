/*
 * Shows a borderless, topmost popup that slides in from the right edge of the primary screen,
 * optionally slides back out after a pause, and raises TitleClicked when its title is clicked.
 * Each instance claims the lowest free slot number in a static list shared by all instances, and
 * that slot sets its height so open popups stack upward. The constructor starts a 10 ms timer that
 * slides the form in; once it is in place, a second timer waits 5000 ms and slides it out if
 * selfDestruct is set. Hovering pauses the slide-out, and closing by button, link or slide-out
 * returns the slot to the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Crownwood.DotNetMagic.Common;
using System.Runtime.InteropServices;
using System.Threading;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// Summary description for TopNews.
	/// </summary>
	public class TopNews : System.Windows.Forms.Form
	{
		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags); 

		/// <summary>
		/// Arguments for SetWindowPos in TopNews_Load: the insert-after handle and the flags that
		/// keep position and size and avoid activating the window.
		/// </summary>
		public const int HWND_TOPMOST  = -1;
		public const int HWND_NOTOPMOST = -2;
		public const uint SWP_NOSIZE = 0x0001;
		public const uint SWP_NOMOVE = 0x0002;
		public const uint SWP_NOACTIVATE = 0x0010;
		public const uint SWP_SHOWWINDOW = 0x0040;

		/// <summary>
		/// The delegate for the event
		/// </summary>
		public delegate   void TitleClickedHandler(object sender,	System.EventArgs    e);
		/// <summary>
		/// The event.
		/// </summary>
		public event      TitleClickedHandler     TitleClicked;

		/// <summary>
		/// on tilte clicked
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTitleClicked(EventArgs e)
		{
			if(TitleClicked!=null)
			{
				TitleClicked(this,e);
			}
		}

		public string title;
		public string descr;
		public string link;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Panel pnlTop;
		public System.Windows.Forms.Label lbTop;
		private System.Windows.Forms.ImageList imageList1;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnClose;
		private System.Windows.Forms.Panel pnlAlert;
		private System.Windows.Forms.Panel pnlClose;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Panel pnlDescr;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox lbDescr;
		private System.Windows.Forms.Panel pnlDescrInner;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlBottomInner;
		public System.Windows.Forms.CheckBox chkSkip;
		/// <summary>
		/// Slot index claimed in the constructor; each slot lifts the popup by one form height, and
		/// it must be removed from counter when the form goes away.
		/// </summary>
		private int deskPos;
		private bool selfDestruct;		
		public System.Windows.Forms.LinkLabel lbClose;
		private System.Windows.Forms.Panel PanTitelInner;
		private System.Windows.Forms.LinkLabel lbTitle_old;
		private System.Windows.Forms.Label lbTitle;

		/// <summary>
		/// Slots held by open popups, stored as boxed ints and shared by all instances; IndexOf and
		/// Remove compare them by value.
		/// </summary>
		static private ArrayList counter = new ArrayList();
		
		/// <summary>
		/// Sets selfDestruct after the chained constructors force it to true; timer_Tick reads it
		/// only on a later message-loop tick, so this value is the one used.
		/// </summary>
		public TopNews(string _title,string _descr,string _link,bool hasCheckbox,bool _selfDestruct):this(_title,_descr,_link,hasCheckbox)
		{
			this.selfDestruct = _selfDestruct;
		}

		/// <summary>
		/// Runs after the three-argument constructor hides chkSkip, so hasCheckbox decides its
		/// final visibility.
		/// </summary>
		public TopNews(string _title,string _descr,string _link,bool hasCheckbox):
			this(_title,_descr,_link)
		{
			chkSkip.Visible = hasCheckbox;
		}

		public TopNews(string _title,string _descr,string _link)
		{
			selfDestruct = true;
			// Takes the lowest slot not in use, e.g. with slots 0 and 2 taken this yields 1; the
			// loop ends at the first free value.
			for ( deskPos = 0;; deskPos++)
			{
				if (counter.IndexOf(deskPos)==-1)
				{
					counter.Add(deskPos);
					break;
				}
			}

			InitializeComponent();
			ThemeColorHelper helper = new ThemeColorHelper();
			this.pnlAlert.BackColor = helper.CaptionColor2();
			this.pnlBottom.BackColor = helper.CaptionColor2();
			this.pnlDescr.BackColor = helper.CaptionColor2();
			this.pnlTitle.BackColor = helper.CaptionColor2();
			this.pnlTop.BackColor = helper.CaptionColor2();

			this.lbTop.BackColor = helper.DarkBaseColor();
			this.lbTop.ForeColor = Color.White;
			this.pnlClose.BackColor = helper.DarkBaseColor();

			this.title = _title;
			this.descr = _descr;
			this.link = _link;

			this.lbTitle.Text = this.title;
			Graphics g = this.lbTitle.CreateGraphics();
			// Titles wider than the form less 20 pixels are cut to 40 characters plus an ellipsis,
			// and the full title goes into a tooltip.
			if((int)g.MeasureString(title,this.lbTitle.Font).Width+20 > this.Width)
			{
				this.lbTitle.Text = title.Substring(0,Math.Min(40,title.Length)) + "...";
				toolTip1.SetToolTip(this.lbTitle,title);
			}
			g.Dispose();
			
			this.lbDescr.Text = this.descr;
			// Starts just off the right screen edge; Y stacks by slot, e.g. working area 1000,
			// height 136, slot 1 gives 1000-136-30-136 = 698.
			this.DesktopLocation = new Point(Screen.PrimaryScreen.Bounds.Width,Screen.PrimaryScreen.WorkingArea.Height-this.Height - 30 -deskPos*this.Height); 
			chkSkip.Visible = false;
			this.Visible = true;
			timer = new System.Windows.Forms.Timer();
			timer.Interval = 10;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}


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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TopNews));
			this.lbTitle_old = new System.Windows.Forms.LinkLabel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlAlert = new System.Windows.Forms.Panel();
			this.lbTop = new System.Windows.Forms.Label();
			this.pnlClose = new System.Windows.Forms.Panel();
			this.btnClose = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.PanTitelInner = new System.Windows.Forms.Panel();
			this.pnlDescr = new System.Windows.Forms.Panel();
			this.pnlDescrInner = new System.Windows.Forms.Panel();
			this.lbDescr = new System.Windows.Forms.RichTextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlBottomInner = new System.Windows.Forms.Panel();
			this.lbClose = new System.Windows.Forms.LinkLabel();
			this.chkSkip = new System.Windows.Forms.CheckBox();
			this.lbTitle = new System.Windows.Forms.Label();
			this.pnlTop.SuspendLayout();
			this.pnlAlert.SuspendLayout();
			this.pnlClose.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			this.PanTitelInner.SuspendLayout();
			this.pnlDescr.SuspendLayout();
			this.pnlDescrInner.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlBottomInner.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbTitle_old
			// 
			this.lbTitle_old.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbTitle_old.BackColor = System.Drawing.Color.White;
			this.lbTitle_old.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTitle_old.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.lbTitle_old.LinkColor = System.Drawing.Color.Blue;
			this.lbTitle_old.Location = new System.Drawing.Point(272, 0);
			this.lbTitle_old.Name = "lbTitle_old";
			this.lbTitle_old.Size = new System.Drawing.Size(24, 21);
			this.lbTitle_old.TabIndex = 1;
			this.lbTitle_old.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbTitle_old.Visible = false;
			this.lbTitle_old.VisitedLinkColor = System.Drawing.Color.Black;
			this.lbTitle_old.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbTitle_LinkClicked);
			this.lbTitle_old.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.lbTitle_old.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlAlert);
			this.pnlTop.Controls.Add(this.pnlClose);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(312, 20);
			this.pnlTop.TabIndex = 3;
			this.pnlTop.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlTop.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// pnlAlert
			// 
			this.pnlAlert.Controls.Add(this.lbTop);
			this.pnlAlert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAlert.Location = new System.Drawing.Point(0, 0);
			this.pnlAlert.Name = "pnlAlert";
			this.pnlAlert.Size = new System.Drawing.Size(294, 20);
			this.pnlAlert.TabIndex = 2;
			this.pnlAlert.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlAlert.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// lbTop
			// 
			this.lbTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbTop.BackColor = System.Drawing.Color.LightGray;
			this.lbTop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTop.Image = ((System.Drawing.Image)(resources.GetObject("lbTop.Image")));
			this.lbTop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbTop.Location = new System.Drawing.Point(1, 1);
			this.lbTop.Name = "lbTop";
			this.lbTop.Size = new System.Drawing.Size(292, 18);
			this.lbTop.TabIndex = 0;
			this.lbTop.Text = "     Alert";
			this.lbTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbTop.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.lbTop.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// pnlClose
			// 
			this.pnlClose.Controls.Add(this.btnClose);
			this.pnlClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlClose.Location = new System.Drawing.Point(294, 0);
			this.pnlClose.Name = "pnlClose";
			this.pnlClose.Size = new System.Drawing.Size(18, 20);
			this.pnlClose.TabIndex = 3;
			this.pnlClose.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlClose.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(2, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(15, 15);
			this.btnClose.TabIndex = 1;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnClose.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.btnClose.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(11, 11);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlTitle
			// 
			this.pnlTitle.Controls.Add(this.PanTitelInner);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 20);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(312, 24);
			this.pnlTitle.TabIndex = 4;
			this.pnlTitle.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlTitle.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// PanTitelInner
			// 
			this.PanTitelInner.BackColor = System.Drawing.Color.White;
			this.PanTitelInner.Controls.Add(this.lbTitle);
			this.PanTitelInner.Controls.Add(this.lbTitle_old);
			this.PanTitelInner.Location = new System.Drawing.Point(1, 1);
			this.PanTitelInner.Name = "PanTitelInner";
			this.PanTitelInner.Size = new System.Drawing.Size(310, 23);
			this.PanTitelInner.TabIndex = 2;
			// 
			// pnlDescr
			// 
			this.pnlDescr.Controls.Add(this.pnlDescrInner);
			this.pnlDescr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDescr.Location = new System.Drawing.Point(0, 44);
			this.pnlDescr.Name = "pnlDescr";
			this.pnlDescr.Size = new System.Drawing.Size(312, 68);
			this.pnlDescr.TabIndex = 5;
			this.pnlDescr.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlDescr.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// pnlDescrInner
			// 
			this.pnlDescrInner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlDescrInner.BackColor = System.Drawing.Color.White;
			this.pnlDescrInner.Controls.Add(this.lbDescr);
			this.pnlDescrInner.Location = new System.Drawing.Point(1, 0);
			this.pnlDescrInner.Name = "pnlDescrInner";
			this.pnlDescrInner.Size = new System.Drawing.Size(310, 67);
			this.pnlDescrInner.TabIndex = 2;
			this.pnlDescrInner.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.pnlDescrInner.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// lbDescr
			// 
			this.lbDescr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lbDescr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbDescr.Location = new System.Drawing.Point(5, 2);
			this.lbDescr.Name = "lbDescr";
			this.lbDescr.ReadOnly = true;
			this.lbDescr.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.lbDescr.Size = new System.Drawing.Size(300, 60);
			this.lbDescr.TabIndex = 1;
			this.lbDescr.Text = "";
			this.lbDescr.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.lbDescr.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlBottomInner);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 112);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(312, 24);
			this.pnlBottom.TabIndex = 6;
			// 
			// pnlBottomInner
			// 
			this.pnlBottomInner.BackColor = System.Drawing.Color.White;
			this.pnlBottomInner.Controls.Add(this.lbClose);
			this.pnlBottomInner.Controls.Add(this.chkSkip);
			this.pnlBottomInner.Location = new System.Drawing.Point(1, 0);
			this.pnlBottomInner.Name = "pnlBottomInner";
			this.pnlBottomInner.Size = new System.Drawing.Size(310, 23);
			this.pnlBottomInner.TabIndex = 0;
			// 
			// lbClose
			// 
			this.lbClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbClose.Location = new System.Drawing.Point(238, 0);
			this.lbClose.Name = "lbClose";
			this.lbClose.Size = new System.Drawing.Size(72, 23);
			this.lbClose.TabIndex = 1;
			this.lbClose.TabStop = true;
			this.lbClose.Text = "Schliessen";
			this.lbClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// chkSkip
			// 
			this.chkSkip.Location = new System.Drawing.Point(8, 0);
			this.chkSkip.Name = "chkSkip";
			this.chkSkip.Size = new System.Drawing.Size(160, 24);
			this.chkSkip.TabIndex = 0;
			this.chkSkip.Text = "Skip next time";
			// 
			// lbTitle
			// 
			this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTitle.ForeColor = System.Drawing.Color.Blue;
			this.lbTitle.Location = new System.Drawing.Point(7, 0);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(256, 24);
			this.lbTitle.TabIndex = 2;
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbTitle.Click += delegate { OnTitleClicked(new System.EventArgs()); };
			// 
			// TopNews
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.GrayText;
			this.ClientSize = new System.Drawing.Size(312, 136);
			this.Controls.Add(this.pnlDescr);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TopNews";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Breaking News!";
			this.Load += new System.EventHandler(this.TopNews_Load);
			this.MouseEnter += new System.EventHandler(this.TopNews_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.TopNews_MouseLeave);
			this.pnlTop.ResumeLayout(false);
			this.pnlAlert.ResumeLayout(false);
			this.pnlClose.ResumeLayout(false);
			this.pnlTitle.ResumeLayout(false);
			this.PanTitelInner.ResumeLayout(false);
			this.pnlDescr.ResumeLayout(false);
			this.pnlDescrInner.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottomInner.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void lbTitle_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnTitleClicked( new System.EventArgs());
		}
	
		private void timer_Tick(object sender, System.EventArgs e)
		{

			// Slides left 20 px per tick, then snaps to the edge; e.g. screen 1280 and width 312
			// give target 968, reached by 16 steps to 960 and a snap back to 968.
			if(this.DesktopLocation.X  > Screen.PrimaryScreen.Bounds.Width - this.Width)
			{
				this.Left = this.Left - 20;
				return;
			}
			else
			{
				this.Left =Screen.PrimaryScreen.Bounds.Width-this.Width;
				// A slot high enough to push the form above the screen is moved lower and one form
				// width further left.
				if (this.Top < 0)
				{
					this.DesktopLocation = new Point(Screen.PrimaryScreen.Bounds.Width-this.Width * 2,Screen.PrimaryScreen.WorkingArea.Height-this.Height -30-deskPos*20); 
				}
				timer.Stop();
				timer.Dispose();
			}

			// Reached only on the tick that finishes the slide-in, because the moving branch
			// returns.
			if(selfDestruct == true)
			{		
				timer2 = new System.Windows.Forms.Timer();
				timer2.Interval = 5000;
				timer2.Tick+= new EventHandler(timer2_Tick);
				timer2.Start();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Frees the slot first so a new popup can reuse this position.
			counter.Remove(deskPos);
			base.Close();
			if(timer != null)
			{
				timer.Stop();
				timer.Dispose();
			}
			if(timer2 != null)
			{
				timer2.Stop();
				timer2.Dispose();
			}
			base.Dispose();
		}

		private void timer2_Tick (object sender, System.EventArgs e)
		{
			// The first tick ends the 5000 ms wait; later ticks move the form every 10 ms.
			if(timer2.Interval == 5000)
			{
				timer2.Interval = 10;
			}
			// Slides right until the left edge reaches the screen width, then frees the slot and
			// closes the form.
			if(this.DesktopLocation.X < Screen.PrimaryScreen.Bounds.Width )
			{
				this.Left = this.Left + 20;
				return;
			}
			else
			{
				counter.Remove(deskPos);
				timer2.Stop();
				timer2.Dispose();
				base.Close();
				base.Dispose();
			}
		}

		private void TopNews_MouseEnter(object sender, System.EventArgs e)
		{
			// timer2 is null until a self-destructing popup finishes sliding in, so the exception
			// is swallowed; hovering any part pauses the slide-out.
			try
			{
				timer2.Stop();
			}
			catch{}
		}

		private void TopNews_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving restarts timer2, so the wait or slide-out resumes from a fresh interval.
			try
			{
				timer2.Start();
			}
			catch{}
		}

		private void TopNews_Load(object sender, System.EventArgs e)
		{
			// Makes the window topmost without moving, resizing or activating it, so the popup
			// does not take focus.
			TopNews.SetWindowPos((int)this.Handle, HWND_TOPMOST,0,0,0,0, SWP_SHOWWINDOW|SWP_NOACTIVATE|SWP_NOMOVE|SWP_NOSIZE); 
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Shares btnClose_Click's cleanup, so the slot and timers are released whichever
			// control closes the popup.
			btnClose.PerformClick();
		}

   }
}
