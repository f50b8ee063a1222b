/*
 * Windows Forms dialog for a server configuration, laid out as eleven numbered steps, each with
 * its own tab page and title bar, and moved through with Previous, Next, Ok and Cancel buttons.
 * The constructor first builds the controls with InitializeComponent and then reads one
 * space-separated argument string into a language code, three boolean flags and a list of step
 * numbers. These values stay in fields as state that the rest of the form reads. Dispose releases
 * the designer's component container before handing off to the base Form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace BrameRia.ServerConfig
{
    public partial class Form1 : System.Windows.Forms.Form
	{	// STEP_COUNT = number of needed Steps for this Dialogbox
		/// <summary>
		/// Matches the eleven tab pages declared below (tabPageStep1 to tabPageStep11), so changing
		/// the number of steps means changing this value and the page set together.
		/// </summary>
		private int _STEP_COUNT = 11;
		// _iActStepPos is the index of the Step shown in Dialogbox
		private int _iActStepPos = 1;
		/// <summary>
		/// Starts as null and is not loaded by the constructor or by Dispose.
		/// </summary>
		private System.Xml.XmlDocument xdoc = null;

		private ResManagement myRM = null;
		/// <summary>
		/// Set only by the /internuse flag in the constructor and otherwise stays false.
		/// </summary>
		private bool UseIntern = false;
		/// <summary>
		/// Besides being a flag, this also decides whether step number 10 is accepted into
		/// visiblePages during argument parsing.
		/// </summary>
		private bool ShowExchange = false;
		private bool ShowDB = false;
		/// <summary>
		/// Holds boxed int step numbers in the order they appear in the argument string. Nothing
		/// checks that a number lies within 1 to _STEP_COUNT, so 0, 99 or -3 are kept as given, and
		/// a number repeated in the arguments is stored twice.
		/// </summary>
		private ArrayList visiblePages = new ArrayList();
		/// <summary>
		/// The "en" default is always overwritten, because the constructor assigns the first
		/// argument token, and Split always returns at least one element.
		/// </summary>
		private string language = "en";
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnPrevious;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep1;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep2;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep3;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep1;
		private System.Windows.Forms.Panel panStep1Top;
		private System.Windows.Forms.Label lbStep1Text1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panStep2Top;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep2;
		private System.Windows.Forms.Panel panStep3Top;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep3;
		private System.Windows.Forms.CheckBox cboxUseAcl;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.Label lbStep3Domain;
		private System.Windows.Forms.RadioButton rbtnAllUser;
		private System.Windows.Forms.RadioButton rbtnDomainOnly;
		private System.Windows.Forms.RadioButton rbtnLocalOnly;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep4;
		private System.Windows.Forms.Panel panStep4Top;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep4;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep5;
		private System.Windows.Forms.Panel panStep5Top;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep5;
		private System.Windows.Forms.Label lbSteps;
		private System.Windows.Forms.Label lbADRefresh;
		private System.Windows.Forms.CheckBox cboxExternAcl;
		private System.Windows.Forms.CheckBox cboxWaitForExtAcl;
		private System.Windows.Forms.CheckBox cboxUseNumbers;
		private System.Windows.Forms.CheckBox cboxUseStopWords;
		private System.Windows.Forms.CheckBox cboxUseFileInfos;
		private System.Windows.Forms.Label lbMaxLengthNumbers;
		private System.Windows.Forms.Label lbMaxChars;
		private System.Windows.Forms.Label lbProcessTimeout;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnOpenFile;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TextBox txtFTPPort;
		private System.Windows.Forms.TextBox txtWWWPort;
		private System.Windows.Forms.ComboBox txtADRefresh;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.CheckBox cboxMsgWithStellent;
		private System.Windows.Forms.Label lbMsgWithStellent;
		private System.Windows.Forms.CheckedListBox chkListBoxWordSeperator;
		private System.Windows.Forms.Label lbWordSeperators;
		private System.Windows.Forms.Button btnDeleteWordSeperator;
		private System.Windows.Forms.Button btnAddWordSeperator;
		private System.Windows.Forms.TextBox txtAddWordSeperator;
		private System.Windows.Forms.CheckBox cboxWriteErrorToFile;
		private System.Windows.Forms.Label lbWordSeperatorsDescr;
		private System.Windows.Forms.CheckBox cboxWriteBridgeParameter;
		private System.Windows.Forms.CheckBox cboxWriteBridgeOutput;
		private System.Windows.Forms.CheckBox cboxProtocolLogOnOff;
		private System.Windows.Forms.CheckBox cboxIndexerProtocolOnlyError;
		private System.Windows.Forms.CheckBox cboxBuildIndexerProtocol;
		private System.Windows.Forms.CheckBox cboxUseMailService;
		private System.Windows.Forms.TextBox txtMailServiceSMTPServer;
		private System.Windows.Forms.Label lbMailServiceSMTPServer;
		private System.Windows.Forms.TextBox txtMailServiceTargetMail;
		private System.Windows.Forms.Label lbMailServiceTargetMail;
		private System.Windows.Forms.Label lbMailServiceFromMail;
		private System.Windows.Forms.TextBox txtMailServiceFromMail;
		private System.Windows.Forms.Label lbMailServiceSubject;
		private System.Windows.Forms.TextBox txtMailServiceSubject;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep7;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep8;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep6;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep7;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep8;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep6;
		private System.Windows.Forms.CheckBox cboxUseMixedFilter;
		private System.Windows.Forms.NumericUpDown txtMixedFilterDigit;
		private System.Windows.Forms.NumericUpDown txtMixedFilterChar;
		private System.Windows.Forms.Label lbMixedFilterDigit;
		private System.Windows.Forms.Label lbMixedFilterChar;
		private System.Windows.Forms.Label lbMixedFilterDescr;
		private System.Windows.Forms.CheckBox cboxUseSpecialCharFilter;
		private System.Windows.Forms.CheckBox cboxUseEmailCleaner;
		private System.Windows.Forms.CheckBox cboxUseOneDigitWordFilter;
		private System.Windows.Forms.Label lbUseEmailCleaner;
		private System.Windows.Forms.Label lbUseSpecialCharFilter;
		private System.Windows.Forms.Label lbUseOneDigitWordFilter;
        private System.Windows.Forms.NumericUpDown txtMinLength;
        private System.Windows.Forms.NumericUpDown txtMinLengthNumbers;
        private System.Windows.Forms.NumericUpDown txtMaxLengthNumbers;
        private System.Windows.Forms.NumericUpDown txtMaxChars;
        private System.Windows.Forms.NumericUpDown txtProcessTimeout;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep9;
		/// <summary>
		/// Unlike the control fields, this helper is created by the field initializer when the form
		/// is constructed, before InitializeComponent runs.
		/// </summary>
		private Crownwood.DotNetMagic.Common.ThemeColorHelper _myThemeColorHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep9;
		private System.Windows.Forms.CheckBox cboxUseDiskWatcher;
		private System.Windows.Forms.CheckBox cboxUseBigIndexMode;
		private System.Windows.Forms.Label lbUseBigIndexMode;
		private System.Windows.Forms.Label lbUseDiskWatcher;
		private System.Windows.Forms.Label lbHeading;
		private System.Windows.Forms.Label lbSubHeading;
		private System.Windows.Forms.Label lbAllowedLogins;
		private System.Windows.Forms.Label lbMinLengthWords;
		private System.Windows.Forms.Label lbMinLengthNumbers;
        private System.Windows.Forms.NumericUpDown txtMaxLength;
		private System.Windows.Forms.Label lbMaxLengthWords;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep10;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep10;
		private System.Windows.Forms.Label lbExchangeAccount;
		private System.Windows.Forms.TextBox txtExchangeAccount;
		private System.Windows.Forms.Label lbExchangeAddress;
		private System.Windows.Forms.TextBox txtExchangeAddress;
		private System.Windows.Forms.CheckBox chkExchangeModul;
		private System.Windows.Forms.Label lbSharedMailboxDescr;
		private System.Windows.Forms.CheckedListBox txtSharedMailboxes;
		private System.Windows.Forms.TextBox txtAddSharedMailbox;
		private System.Windows.Forms.Button btnAddSharedMailbox;
		private System.Windows.Forms.Button btnDeleteSharedMailbox;
		private System.Windows.Forms.Label lbSharedMailboxes;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStep11;
		private Crownwood.DotNetMagic.Controls.TitleBar titleBarStep11;
		private System.Windows.Forms.Label lbPostsplit;
		private System.Windows.Forms.Label lbCustomerFilter;
		private System.Windows.Forms.Label lbPresplit;
		private System.Windows.Forms.CheckBox chkPostsplit;
		private System.Windows.Forms.CheckBox chkPresplit;
		private System.Windows.Forms.CheckBox chkCustomerFilter;
		private System.Windows.Forms.Label lbCustomizingDescr;
        private System.Windows.Forms.Label lbFTPPort;
        private System.Windows.Forms.Label lbWebPort;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Expects args as "language [flags] [step numbers]", for example "EN /ShowExchange 3 10".
		/// A null args throws NullReferenceException at the Split call, after InitializeComponent
		/// has already run.
		/// </summary>
		public Form1(string args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Split(' ') cuts at every single space, so "en  3" gives an empty middle token. That
			// token matches no flag, fails conversion and is dropped.
			string[] strParts = args.Split(' ');

			// An empty args string gives language "". The lowercasing uses the current culture.
			language = strParts[0].ToLower();
			// The loop starts at 1 because token 0 has already been used as the language.
			for(int i = 1; i < strParts.Length; i++)
			{
				// Each token is lowercased before comparison, so "/InternUse" and "/INTERNUSE"
				// both match. A matched flag token is never treated as a step number.
				if (strParts[i].ToLower() == "/internuse")
				{
					UseIntern = true;
				}
				else if (strParts[i].ToLower() == "/showexchange")
				{
					ShowExchange = true;
				}
				else if (strParts[i].ToLower() == "/showdb")
				{
					ShowDB = true;
				}
				else
				{
					// The empty catch swallows the FormatException and OverflowException thrown by
					// Convert.ToInt32. Unknown words and numbers outside the int range are
					// therefore skipped silently instead of stopping the form from opening.
					try
					{
						// Convert.ToInt32 accepts a leading sign and surrounding whitespace, so
						// "-2" becomes -2 and is added like any other number.
						int visiblePasge = System.Convert.ToInt32(strParts[i]);
                        // Whether step 10 is kept depends on token order, because ShowExchange
                        // must already be true when the 10 is reached. For example, "en
                        // /showexchange 10" adds 10, but "en 10 /showexchange" drops it while
                        // still setting the flag.
                        if (visiblePasge == 10)
                        {
                            if (ShowExchange)
                            {
                                visiblePages.Add(visiblePasge);
                            }
                        }
                        else
                        {
                            // Every other parsed number is added unconditionally, including ones
                            // that repeat an earlier token.
                            visiblePages.Add(visiblePasge);
                        }
					}
					catch 
					{
					}
					
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call (disposing true) releases the designer-created
			// components. A finalizer call (disposing false) skips them and leaves managed objects
			// alone.
			if( disposing )
			{
				// components stays null unless the designer code assigns a container, so the check
				// avoids dereferencing null.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called in both cases so the Form base class can release its window handle and child
			// controls.
			base.Dispose( disposing );
		}
	}
}
