/*
 * Shows a reminder dialog for one task with a 60-second countdown, and hands the user's choice
 * back to the caller through the form's Tag. Load fills in the task details and starts a
 * one-second timer. If the timer runs out, the form closes with Tag "OK". Picking any radio option
 * stops the countdown for good. OK then sets Tag to "OK", "CANCEL" or the chosen postponement
 * DateTime. The postponement time starts at the given Now and can be moved forward in one-hour
 * steps within the same day, or reset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Common;

namespace BrameRia.TaskList
{
	public class frmReminder : System.Windows.Forms.Form
	{
		/// <summary>
		/// The timer ticks every 1000 ms, so this is the countdown length in seconds.
		/// </summary>
		private const int _iTicksMax = 60;
		private int _iTicksCount = 0;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Panel panBot;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.GroupBox gbTask;
		private System.Windows.Forms.Label lbTaskInfo;
		private System.Windows.Forms.RadioButton cbOK;
		private System.Windows.Forms.RadioButton cbCancel;
		private System.Windows.Forms.RadioButton cbRemove;
		private System.Windows.Forms.Label lbCountDown;
		private System.Windows.Forms.GroupBox gbRemoveTask;
		private System.Windows.Forms.TextBox txtNowPlus;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnAddDays;
		private System.Windows.Forms.Button btnAddHours;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbHeadline;
		private CTask _Task;
		private System.Windows.Forms.GroupBox gbPossibilities;
		private System.ComponentModel.IContainer components;
		private DateTime _dtNow;
		private DateTime _dtNowSave;
		private System.Drawing.Icon _TitleIcon;
		private CTaskList.RUN_AS_PART_OF _eRunAsPartOf;
		private BrameRia.MivaBex.ResManagement _myRM;
		
		public frmReminder(CTask Task,
						   DateTime Now,
						   BrameRia.MivaBex.ResManagement myRM,
						   CTaskList.RUN_AS_PART_OF RunAsPartOf	)
		{
			_myRM = myRM;

			try 
			{ 
				// The UI culture is set before InitializeComponent so that resource lookups use
				// the configured language; an invalid culture name is swallowed and the current
				// culture is kept.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(_myRM.TheLanguage.ToLower()); 
			} 
			catch 
			{
			}
			

			InitializeComponent();

			_Task		  = Task;
			// Closing with the window's X button ignores the task, as Cancel does.
			this.Tag	  = "CANCEL";
			_iTicksCount  = _iTicksMax;
			_dtNow		  = Now;
			// The untouched start time, used by the reset button and by the midnight guard in
			// btnAddHours_Click.
			_dtNowSave	  = Now;
			_eRunAsPartOf = RunAsPartOf;

			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// This icon replaces the one that InitializeComponent loaded from the form's
			// resources.
			if (_eRunAsPartOf == CTaskList.RUN_AS_PART_OF.ZALREVEL)
			{
				_TitleIcon	= new Icon(myAssembly.GetManifestResourceStream("BrameRia.TaskList.ZalreVel.ico"));
			}
			else if (_eRunAsPartOf == CTaskList.RUN_AS_PART_OF.PRITEREL)
			{
				_TitleIcon	= new Icon(myAssembly.GetManifestResourceStream("BrameRia.TaskList.logo.ico"));
			}
			else if (_eRunAsPartOf == CTaskList.RUN_AS_PART_OF.ELVAVIO)
			{
                 _TitleIcon = new Icon(myAssembly.GetManifestResourceStream("BrameRia.TaskList.Elvavio.ico"));
			}
			else
			{
				_TitleIcon	= new Icon(myAssembly.GetManifestResourceStream("BrameRia.TaskList.logo1.ico"));
			}

			this.Icon	= _TitleIcon;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReminder));
			this.panTop = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbCountDown = new System.Windows.Forms.Label();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.panBot = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.gbTask = new System.Windows.Forms.GroupBox();
			this.lbTaskInfo = new System.Windows.Forms.Label();
			this.cbOK = new System.Windows.Forms.RadioButton();
			this.gbPossibilities = new System.Windows.Forms.GroupBox();
			this.cbRemove = new System.Windows.Forms.RadioButton();
			this.gbRemoveTask = new System.Windows.Forms.GroupBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnAddHours = new System.Windows.Forms.Button();
			this.txtNowPlus = new System.Windows.Forms.TextBox();
			this.cbCancel = new System.Windows.Forms.RadioButton();
			this.btnAddDays = new System.Windows.Forms.Button();
			this.panTop.SuspendLayout();
			this.panBot.SuspendLayout();
			this.gbTask.SuspendLayout();
			this.gbPossibilities.SuspendLayout();
			this.gbRemoveTask.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.BackColor = System.Drawing.Color.White;
			this.panTop.Controls.Add(this.pictureBox1);
			this.panTop.Controls.Add(this.lbCountDown);
			this.panTop.Controls.Add(this.lbHeadline);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(504, 64);
			this.panTop.TabIndex = 3;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(456, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// lbCountDown
			// 
			this.lbCountDown.BackColor = System.Drawing.Color.White;
			this.lbCountDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCountDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.lbCountDown.ForeColor = System.Drawing.Color.Black;
			this.lbCountDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbCountDown.Location = new System.Drawing.Point(48, 40);
			this.lbCountDown.Name = "lbCountDown";
			this.lbCountDown.Size = new System.Drawing.Size(560, 32);
			this.lbCountDown.TabIndex = 4;
			this.lbCountDown.Text = "x";
			// 
			// lbHeadline
			// 
			this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbHeadline.ForeColor = System.Drawing.Color.Black;
			this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbHeadline.Location = new System.Drawing.Point(8, 8);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(560, 25);
			this.lbHeadline.TabIndex = 3;
			this.lbHeadline.Text = "Task Erinnerung";
			// 
			// panBot
			// 
			this.panBot.BackColor = System.Drawing.SystemColors.Control;
			this.panBot.Controls.Add(this.btnCancel);
			this.panBot.Controls.Add(this.btnClose);
			this.panBot.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBot.Location = new System.Drawing.Point(0, 317);
			this.panBot.Name = "panBot";
			this.panBot.Size = new System.Drawing.Size(504, 40);
			this.panBot.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(8, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(392, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "OK";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// gbTask
			// 
			this.gbTask.Controls.Add(this.lbTaskInfo);
			this.gbTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.gbTask.Location = new System.Drawing.Point(8, 72);
			this.gbTask.Name = "gbTask";
			this.gbTask.Size = new System.Drawing.Size(488, 84);
			this.gbTask.TabIndex = 5;
			this.gbTask.TabStop = false;
			this.gbTask.Text = "Task";
			// 
			// lbTaskInfo
			// 
			this.lbTaskInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbTaskInfo.Font = new System.Drawing.Font("Courier New", 9.75F);
			this.lbTaskInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbTaskInfo.Location = new System.Drawing.Point(8, 18);
			this.lbTaskInfo.Name = "lbTaskInfo";
			this.lbTaskInfo.Size = new System.Drawing.Size(472, 62);
			this.lbTaskInfo.TabIndex = 0;
			this.lbTaskInfo.Text = "x";
			// 
			// cbOK
			// 
			this.cbOK.Checked = true;
			this.cbOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbOK.Location = new System.Drawing.Point(16, 24);
			this.cbOK.Name = "cbOK";
			this.cbOK.Size = new System.Drawing.Size(152, 24);
			this.cbOK.TabIndex = 7;
			this.cbOK.TabStop = true;
			this.cbOK.Text = "Task ausführen";
			this.cbOK.CheckedChanged += new System.EventHandler(this.cbOK_CheckedChanged);
			// 
			// gbPossibilities
			// 
			this.gbPossibilities.Controls.Add(this.cbRemove);
			this.gbPossibilities.Controls.Add(this.gbRemoveTask);
			this.gbPossibilities.Controls.Add(this.cbCancel);
			this.gbPossibilities.Controls.Add(this.cbOK);
			this.gbPossibilities.Controls.Add(this.btnAddDays);
			this.gbPossibilities.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbPossibilities.Location = new System.Drawing.Point(8, 160);
			this.gbPossibilities.Name = "gbPossibilities";
			this.gbPossibilities.Size = new System.Drawing.Size(488, 144);
			this.gbPossibilities.TabIndex = 6;
			this.gbPossibilities.TabStop = false;
			this.gbPossibilities.Text = "Möglichkeiten";
			// 
			// cbRemove
			// 
			this.cbRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbRemove.Location = new System.Drawing.Point(16, 80);
			this.cbRemove.Name = "cbRemove";
			this.cbRemove.Size = new System.Drawing.Size(152, 24);
			this.cbRemove.TabIndex = 9;
			this.cbRemove.Text = "Task verschieben";
			this.cbRemove.CheckedChanged += new System.EventHandler(this.cbOK_CheckedChanged);
			// 
			// gbRemoveTask
			// 
			this.gbRemoveTask.Controls.Add(this.btnReset);
			this.gbRemoveTask.Controls.Add(this.btnAddHours);
			this.gbRemoveTask.Controls.Add(this.txtNowPlus);
			this.gbRemoveTask.Location = new System.Drawing.Point(8, 88);
			this.gbRemoveTask.Name = "gbRemoveTask";
			this.gbRemoveTask.Size = new System.Drawing.Size(472, 48);
			this.gbRemoveTask.TabIndex = 10;
			this.gbRemoveTask.TabStop = false;
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReset.Location = new System.Drawing.Point(376, 16);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(88, 23);
			this.btnReset.TabIndex = 3;
			this.btnReset.Text = "Zurücksetzen";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnAddHours
			// 
			this.btnAddHours.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddHours.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAddHours.Location = new System.Drawing.Point(296, 16);
			this.btnAddHours.Name = "btnAddHours";
			this.btnAddHours.Size = new System.Drawing.Size(72, 23);
			this.btnAddHours.TabIndex = 1;
			this.btnAddHours.Text = "+ 1 Stunde";
			this.btnAddHours.Click += new System.EventHandler(this.btnAddHours_Click);
			// 
			// txtNowPlus
			// 
			this.txtNowPlus.Location = new System.Drawing.Point(8, 16);
			this.txtNowPlus.Name = "txtNowPlus";
			this.txtNowPlus.ReadOnly = true;
			this.txtNowPlus.Size = new System.Drawing.Size(280, 20);
			this.txtNowPlus.TabIndex = 0;
			this.txtNowPlus.Text = "";
			// 
			// cbCancel
			// 
			this.cbCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbCancel.Location = new System.Drawing.Point(16, 52);
			this.cbCancel.Name = "cbCancel";
			this.cbCancel.Size = new System.Drawing.Size(152, 24);
			this.cbCancel.TabIndex = 8;
			this.cbCancel.Text = "Task ignorieren";
			this.cbCancel.CheckedChanged += new System.EventHandler(this.cbOK_CheckedChanged);
			// 
			// btnAddDays
			// 
			this.btnAddDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAddDays.Location = new System.Drawing.Point(408, 16);
			this.btnAddDays.Name = "btnAddDays";
			this.btnAddDays.TabIndex = 2;
			this.btnAddDays.Text = "+ 1 Tag";
			this.btnAddDays.Visible = false;
			this.btnAddDays.Click += new System.EventHandler(this.btnAddDays_Click);
			// 
			// frmReminder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Controls.Add(this.gbPossibilities);
			this.Controls.Add(this.gbTask);
			this.Controls.Add(this.panBot);
			this.Controls.Add(this.panTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReminder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " BrameRia";
			this.Load += new System.EventHandler(this.frmReminder_Load);
			this.panTop.ResumeLayout(false);
			this.panBot.ResumeLayout(false);
			this.gbTask.ResumeLayout(false);
			this.gbPossibilities.ResumeLayout(false);
			this.gbRemoveTask.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			// The count is decremented before it is shown, so the first tick displays 59; after 60
			// ticks it reaches 0 and the form closes with "OK", meaning the task runs.
			_iTicksCount--;
			lbCountDown.Text = _myRM.GetString("frmReminder.Still") + _iTicksCount.ToString() + _myRM.GetString("frmReminder.Seconds");
			
			
			if (_iTicksCount <= 0) 
			{
				timer.Stop();
				this.Tag = "OK";
				this.Close();
			}
		}

		private void frmReminder_Load(object sender, System.EventArgs e)
		{
			string sInfo = "";
			int i;
			
			
			// The padding spaces align the values in the fixed-width Courier New label.
			sInfo = sInfo + _myRM.GetString("frmTaskList.Description") + "             : " + _Task.Assignment + "\n";
			sInfo = sInfo + _myRM.GetString("frmTaskList.Frequency")   + "              : " + _Task.GetEnumFrequencyText(_Task.Frequency) + "\n";
			sInfo = sInfo + _myRM.GetString("frmTaskList.Start")	   + "                   : " + _Task.StartDate.ToShortDateString() + " - ";
			
			// Every scheduled time is appended with a "; " separator, including after the last
			// one.
			for (i = 0; i < _Task.Times.Count; i++) 
			{
				sInfo = sInfo + _Task.Times.GetEntryByID(i).ToShortTimeString() + "; ";
			}
			sInfo = sInfo + "\n";
			
			lbTaskInfo.Text			= sInfo;
			txtNowPlus.Text			= _dtNow.ToShortDateString() + " - " + _dtNow.ToShortTimeString();
			// The postponement box starts disabled because cbOK is checked by default.
			gbRemoveTask.Enabled	= false;

			Crownwood.DotNetMagic.Common.ThemeColorHelper themeColorHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();

			this.BackColor			= themeColorHelper.BaseColor();
			panBot.BackColor		= themeColorHelper.BaseColor();

			LocalizeForm();

			if (_eRunAsPartOf == CTaskList.RUN_AS_PART_OF.PRITEREL)
			{
				this.Text = "PRITEREL HIT";
			}

			if (_eRunAsPartOf == CTaskList.RUN_AS_PART_OF.ELVAVIO)
			{
                this.Text = "ELVAVIO Desktop Search";
			}

			// The full count is shown here because the first Tick only arrives after one second.
			lbCountDown.Text = _myRM.GetString("frmReminder.Still") + _iTicksMax.ToString() + _myRM.GetString("frmReminder.Seconds");
			timer.Start();
		}


		
		
		/// <summary>
		/// All three radio buttons share this handler, and it also fires for the button being
		/// unchecked. Any change stops the timer permanently, so the form no longer closes by
		/// itself, and the label then shows the seconds left when the timer stopped.
		/// </summary>
		private void cbOK_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cbOK.Checked)
			{
				gbRemoveTask.Enabled	= false;
				txtNowPlus.Text			= "";
			}
			else if (cbCancel.Checked)
			{
				gbRemoveTask.Enabled	= false;
				txtNowPlus.Text			= "";
			}
			else
			{
				gbRemoveTask.Enabled	= true;
				txtNowPlus.Text			= _dtNow.ToShortDateString() + " - " + _dtNow.ToShortTimeString();
			}

			timer.Stop();
            lbCountDown.Text = _myRM.GetString("frmReminder.Countdown1") + _iTicksCount.ToString() + _myRM.GetString("frmReminder.Countdown2");
		}
		
		/// <summary>
		/// The hour is only kept if the time stays on the same day; otherwise the time returns to
		/// the start. Example: start 22:15, two clicks give 00:15 on the next day, which falls back
		/// to 22:15.
		/// </summary>
		private void btnAddHours_Click(object sender, System.EventArgs e)
		{
			int iDay1 = _dtNow.Day;
			_dtNow = _dtNow.AddHours(1);
			int iDay2 = _dtNow.Day;
			if (iDay1 != iDay2)
			{
				_dtNow = _dtNowSave;
			}
			
			txtNowPlus.Text			= _dtNow.ToShortDateString() + " - " + _dtNow.ToShortTimeString();
		}
		
		/// <summary>
		/// There is no same-day check here, unlike the hour step; the button is created hidden.
		/// </summary>
		private void btnAddDays_Click(object sender, System.EventArgs e)
		{
			_dtNow = _dtNow.AddDays(1);
			txtNowPlus.Text			= _dtNow.ToShortDateString() + " - " + _dtNow.ToShortTimeString();
		}
		
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			_dtNow = _dtNowSave;
			txtNowPlus.Text			= _dtNow.ToShortDateString() + " - " + _dtNow.ToShortTimeString();
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Tag = "CANCEL";
			this.Close();
		}
		
		/// <summary>
		/// The three radio buttons share gbPossibilities, so at most one branch applies.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if (cbOK.Checked)
			{
				this.Tag = "OK";
				this.Close();
			}

			if (cbCancel.Checked)
			{
				this.Tag = "CANCEL";
				this.Close();
			}

			if (cbRemove.Checked)
			{
				// Tag holds a DateTime here instead of a string, which tells the caller to
				// postpone the task to that time.
				this.Tag = _dtNow;
				this.Close();
			}
		}


		
		/// <summary>
		/// Replaces the German designer texts with strings from _myRM; it runs in Load, so the
		/// title overrides below win over anything set earlier.
		/// </summary>
		private void LocalizeForm()
		{
			lbHeadline.Text			= _myRM.GetString("frmReminder.lbHeadline");
			gbTask.Text				= _myRM.GetString("frmReminder.gbTask");
			gbPossibilities.Text	= _myRM.GetString("frmReminder.gbPossibilities");
			cbOK.Text				= _myRM.GetString("frmreminder.cbOK");
			cbCancel.Text			= _myRM.GetString("frmreminder.cbCancel");
			cbRemove.Text			= _myRM.GetString("frmreminder.cbRemove");
			btnAddHours.Text		= _myRM.GetString("frmreminder.btnAddHours");
			btnReset.Text			= _myRM.GetString("frmreminder.btnReset");
			btnCancel.Text			= _myRM.GetString("frmreminder.btnCancel");
 			
		}

	}
}
