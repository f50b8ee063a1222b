/*
 * Sets up a portal window that works with site list files, .wss by default, kept in a settings
 * folder with MyList and RemList subfolders. It also holds counters, lists and designer controls
 * for login, lists and messages. The constructor stores the controls and settings handed in by the
 * caller and makes sure the three settings folders exist. It then builds the controls, creates a
 * oneLogin object and calls InitCustomer on it, loads user settings, disables the three list
 * toolbars and localizes the form. Disposal only happens while the PortalAllowedToDispose flag
 * allows it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Web;
using System.Resources;
using System.Windows.Forms ;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary; 

using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.TaskDialog;

using BrameRia.MivaBex;

namespace BrameRia.ZalreVel
{
    /// <summary>
    /// Zusammenfassung für frmPortal. 
    /// </summary>
    public partial class frmPortal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Proxy settings from the caller; the constructor parameter has the same name, so the
        /// constructor must assign this field through this.
        /// </summary>
        private ProxyInfo proxyInfo;
        /// <summary>
        /// Resource manager passed in as RM; it is set before InitializeComponent and LocalizeForm
        /// run in the constructor.
        /// </summary>
        private ResManagement _myRM;

        public System.Windows.Forms.ListBox lbPublicSitelist;
        /// <summary>
        /// The form does not create this list box: the constructor points it at the caller's
        /// checked list box, so any change made through this field shows in the caller's control.
        /// </summary>
        private CheckedListBox lbSitelistMain;

        private bool HttpUsePost = true;

        /// <summary>
        /// SortedList keeps its entries ordered by key whatever order they are added in; it is
        /// created empty along with the form.
        /// </summary>
        private SortedList Files = new SortedList();
        /// <summary>
        /// The base address ends with a slash, so a file name can be appended directly to form a
        /// download address.
        /// </summary>
        private string SiteListPath = "http://www.sitelists.example/Download/SL/";
        /// <summary>
        /// Extension is a search pattern with a wildcard, while FileExtension is the bare suffix;
        /// the constructor replaces Extension with the caller's value but leaves FileExtension at
        /// .wss whatever pattern the caller passes.
        /// </summary>
        public string Extension = "*.wss";
        public string FileExtension = ".wss";
        /// <summary>
        /// Set from the constructor argument and used exactly as given, so it needs its own
        /// trailing separator: "C:\\Data\\" gives "C:\\Data\\MyList", while "C:\\Data" gives
        /// "C:\\DataMyList", a sibling folder instead of a subfolder.
        /// </summary>
        private string SettingsPath = "";
        /// <summary>
        /// Both list paths are empty until the constructor builds them from SettingsPath.
        /// </summary>
        private string SettingsPathMyList = "";
        private string SettingsPathRemList = "";

        public string SupportedSiteSearch = "";

        private bool m_status = false;
        public int m_id = 0;

        /// <summary>
        /// Created in the constructor and given InitCustomer before the user settings are loaded.
        /// </summary>
        private frmPortal.oneLogin oL;

        private int postIn = 0;
        private int postInG = 0; 
        private int postOut = 0;
        private int gemUser = 0;
        private int gemUserMy = 0;
        private int gemList = 0;
        private int myList = 0;

        /// <summary>
        /// Declared without a size, so both arrays stay null until something assigns them, and
        /// indexing them before that throws.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage[] tabPageTabs;
        private TreeControl[] treeControlTabs;

        /// <summary>
        /// All of these lists are created empty along with the form, so entries can be added to
        /// them without a null check.
        /// </summary>
        private ArrayList _Login = new ArrayList();
        private ArrayList _Titel = new ArrayList();
        private ArrayList _Description = new ArrayList();
        private ArrayList _Url = new ArrayList();
        private ArrayList _ListID = new ArrayList();
        private ArrayList _gemTitel = new ArrayList();
        private ArrayList _gemDescription = new ArrayList();
        private ArrayList _gemFile = new ArrayList();
        private ArrayList _gemUrl = new ArrayList();
        private ArrayList _TitelML = new ArrayList();
        private ArrayList _DescriptionML = new ArrayList();
        private ArrayList _FileML = new ArrayList();

        private string login;
        private string xmllist;
        private string gemXmllist;
        private System.Data.DataTable ListData;
        private System.Data.DataTable gemListData;
        private System.Drawing.Font nfont;
        private System.Drawing.Color colorn;

        // Standardhorizontalabstand der Spalten vom linken Rand 
        private int leftMargines;
        // Standardvertikalabstand Zeilen vom Oberen Rand
        private int topMargines;
        // Standardabstand der Objekte voneinander
        private int distance ;

        private System.Drawing.Font tfont;
        private System.Data.DataTable ListDataML;

        private Crownwood.DotNetMagic.Common.ThemeColorHelper myTCH = new ThemeColorHelper();

        /// <summary>
        /// These portal strings start as empty strings rather than null, so they can be
        /// concatenated or compared before they are given real values.
        /// </summary>
        private string PortalLinkUebersicht = "";
        private string PortalSuchen = "";
        private string PortalSitemap = "";
        private string PortalProfil = "";
        private string PortalGemerkteBenutzer = "";
        private string PortalRegistrieren = "";
        private string PortalVonAnderenGemerkt = "";
        private string PortalWieSitesearch = "";
        private string PortalCommunity = "";
        private string PortalStartseite = "";
        private string PortalMeineListen = "";
        private string PortalGemerkteListen = "";
        private string PortalGesendete = "";
        private string PortalPosteingang = "";

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbDes;
        private System.Windows.Forms.Label lbHeadline;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panPortalTabBtns;
        private System.Windows.Forms.Panel panPortalTabBtnsTop;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl;
        private System.Windows.Forms.Panel panPortalMain;
        private System.Windows.Forms.Panel panLoginMain;
        private System.Windows.Forms.Panel panLoginMainTop;
        private System.Windows.Forms.Panel panLoginMainBottom;
        private System.Windows.Forms.Panel panLoginMainLeft;
        private System.Windows.Forms.Panel panLoginMainRight;
        private System.Windows.Forms.Panel panRegMain;
        private System.Windows.Forms.Panel panRegMainRight;
        private System.Windows.Forms.Panel panRegMainLeft;
        private System.Windows.Forms.Panel panRegMainBottom;
        private System.Windows.Forms.Panel panRegMainTop;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panPortalMainLogin;
        private System.Windows.Forms.Panel panPortalMainFill;
        private System.Windows.Forms.Panel panPortalMainStatus;
        private System.Windows.Forms.Panel panStatusListen;
        private System.Windows.Forms.Panel panStatusListenRight;
        private System.Windows.Forms.Panel panStatusListenLeft;
        private System.Windows.Forms.Panel panStatusListenBottom;
        private System.Windows.Forms.Panel panStatusListenTop;
        private System.Windows.Forms.Panel panStatusPost;
        private System.Windows.Forms.Panel panStatusPostRight;
        private System.Windows.Forms.Panel panStatusPostLeft;
        private System.Windows.Forms.Panel panStatusPostBottom;
        private System.Windows.Forms.Panel panStatusPostTop;
        private System.Windows.Forms.Panel panStatusLinks;
        private System.Windows.Forms.Panel panStatusLinksRight;
        private System.Windows.Forms.Panel panStatusLinksLeft;
        private System.Windows.Forms.Panel panStatusLinksBottom;
        private System.Windows.Forms.Panel panStatusLinksTop;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private System.Windows.Forms.PictureBox pbMyLists;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ProgressBar progressBar;

        private Crownwood.DotNetMagic.Controls.TabPage tabPageDefaultLists;
        private Crownwood.DotNetMagic.Controls.ToolControl toolControl ;
        private System.Windows.Forms.Panel tabPageDefaultListsMain;
        private System.Windows.Forms.Panel tabPageDefaultListsMainFill;
        private System.Windows.Forms.Panel tabPageDefaultListsMainRight;
        private System.Windows.Forms.Splitter splitterDefaultLists;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnDefaultDonwload;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnDefaultAddEntries;

        private Crownwood.DotNetMagic.Controls.TabPage tabPageMyLists;
        private Crownwood.DotNetMagic.Controls.ToolControl toolControlMyLists;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsAddEntries;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsCreateList;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsDeleteList;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsStartList;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsSendList;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsDeleteEntry;
        private System.Windows.Forms.Panel panMyListsRight;
        private System.Windows.Forms.Splitter splitterMyLists;
        private System.Windows.Forms.Panel panMyListsFill;

        private Crownwood.DotNetMagic.Controls.TabPage tabPageRememberLists;
        private Crownwood.DotNetMagic.Controls.ToolControl toolControlRememberLists;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnRememberListAddEntries;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnRememberListDeleteList;
        private System.Windows.Forms.Panel panRememberListsRight;
        private System.Windows.Forms.Splitter splitterRememberLists;
        private System.Windows.Forms.Panel panRememberListsFill;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarMyDefaultLists;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarMyDefaultPreview;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarMyListLists;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarMyListPreview;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarRememberListLists;
        private Crownwood.DotNetMagic.Controls.TitleBar titleBarRememberListPreview;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkAutoLogin;
        private System.Windows.Forms.TextBox txtPasswort;
        private System.Windows.Forms.CheckBox chkSavePassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Button btnLogin;
        private Crownwood.DotNetMagic.Controls.TabControl tabControlDefaultLists;
        private System.Windows.Forms.ImageList imgListNocdes;
        private System.Windows.Forms.SaveFileDialog FDSave;
        private System.Windows.Forms.ImageList imgList;

        private System.Windows.Forms.Label lblCountMy;
        private System.Windows.Forms.Label lblCountGem;
        private System.Windows.Forms.Label lblGemUserCount;
        private System.Windows.Forms.Label lblPostInCount;
        private System.Windows.Forms.Label lblPostOutCount;
        public System.Windows.Forms.ListBox lbTable;
        public System.Windows.Forms.ListBox lbUrl;
        public System.Windows.Forms.ListBox lbGemTable;
        public System.Windows.Forms.ListBox lbGemUrl;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnMyListsEdit;
        private ButtonWithStyle btnSynchroniseWithPortal;
        private LinkLabel lblPortalSitemap;
        private LinkLabel lblProtalSuchen;
        private LinkLabel lblPortalProfil;
        private LinkLabel lblPortalUebersicht;
        private LinkLabel lblPortalGemerkteBenutzer;
        private LinkLabel lblPortalRegistrieren;
        private LinkLabel lblPortalVonAnderenGemerkt;
        private LinkLabel lblPortalWieSiteSearch;
        private LinkLabel lblPortalCommunity;
        private LinkLabel lblPortalStartseite;
        private LinkLabel lblPortalMeineListen;
        private LinkLabel lblPortalGemerkteListen;
        private LinkLabel lblPortalGesendete;
        private LinkLabel lblPortalPosteingang;
        private Label lblGemUserMy;
        private ButtonWithStyle btnBlendPortal;
        private Label lbMoreLinks;
        private Label lbNews;
        private Label lbLists;
        private Label lbNewAccount;
        private Label lbNoAccount;
        private Label lbPassword;
        private Label lbUsername;
        private Panel panMyListsEmpty;
        private Label lbMyListsEmptyHeader;
        private Label lbMyListsEmptyMain;
        private Panel panRememberEmpty;
        private Label lbRememberEmptyHeader;
        private Label lbRememberEmptyMain;
        private Button btnSettings;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The form does not build this tab control; the constructor sets it to the one the caller
        /// passes in.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabControl tabControlWeb;
        /// <summary>
        /// Like tabControlWeb, this text box comes from the caller through the constructor.
        /// </summary>
        private TextBox txtWebResults;
        private Crownwood.DotNetMagic.Controls.TabPage tpPortal;
        private Crownwood.DotNetMagic.Controls.TabPage tpLogin;
        private Crownwood.DotNetMagic.Controls.Command.SeparatorCommand separatorCommand4;
        private Crownwood.DotNetMagic.Controls.Command.SeparatorCommand separatorCommand5;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnRememberlistSetStart;
        private SeparatorCommand separatorCommand1;
        private SeparatorCommand separatorCommand2;
        /// <summary>
        /// Like tabControlWeb, this track bar comes from the caller through the constructor.
        /// </summary>
        private TrackBar trkBarTimeOut;


        /// <summary>
        /// Keeps references to the caller's list box, text box, track bar and tab control instead
        /// of creating its own. The ref parameters are only read and never assigned, so the
        /// caller's variables are left unchanged. The body then creates the settings folders,
        /// builds the controls, sets up oneLogin, loads settings, disables the toolbars and
        /// localizes the form, in that order.
        /// </summary>
        public frmPortal(String _SettingsPath, ProxyInfo proxyInfo, ref CheckedListBox _lbSitelist, String _Extension, BrameRia.MivaBex.ResManagement RM, Crownwood.DotNetMagic.Controls.TabControl _tabControlWeb, ref TextBox _txtWebResults, ref TrackBar _trkBarTimeOut)
        {
            //
            // Erforderlich für Windows Form-Designerunterstützung
            //

            // Pfade intialisieren
            SettingsPath = _SettingsPath;
            // Stores the object the caller's variable held at the time of the call; if the caller
            // later points its variable at another list box, this field keeps the old one.
            lbSitelistMain = _lbSitelist;
            txtWebResults = _txtWebResults;
            this.trkBarTimeOut = _trkBarTimeOut;
            // The parameter shadows the field here, so this. selects the field; without it the
            // parameter would be assigned to itself and the field would stay null.
            this.proxyInfo = proxyInfo;



            // Pfade initialisieren 
            Extension = _Extension;
            this.tabControlWeb = _tabControlWeb;

            this._myRM = RM;

            //CodeSettings.
            if (!Directory.Exists(SettingsPath))
            {
                // Directory.CreateDirectory also creates any missing parent folders, so a nested
                // SettingsPath that does not exist yet works on first run.
                Directory.CreateDirectory(SettingsPath);
            }

            //Einstellungen Meine Liste.
            if (!Directory.Exists(SettingsPath + "MyList"))
            {
                // The folder is named without a trailing separator here; SettingsPathMyList below
                // refers to the same folder with the separator added.
                Directory.CreateDirectory(SettingsPath + "MyList");
            }

            //Einstellungen Merkliste.
            if (!Directory.Exists(SettingsPath + "RemList"))
            {
                // Created the same way as MyList, directly under SettingsPath.
                Directory.CreateDirectory(SettingsPath + "RemList");
            }

            // The two list paths are kept with a trailing separator, so file names can be appended
            // directly. For example "C:\\Data\\MyList\\" + "name.wss".
            SettingsPathMyList = SettingsPath + "MyList" + Path.DirectorySeparatorChar;
            SettingsPathRemList = SettingsPath + "RemList" + Path.DirectorySeparatorChar;


            //frm initialisieren
            InitializeComponent();

            //OneLogin initialisieren
            oL = new oneLogin();

            //Portaltabs neu initialisieren
            oL.InitCustomer();
            // Called after InitializeComponent and after oL is set up, so both the controls and
            // the login object exist when it runs; it is given the base SettingsPath, not one of
            // the list folders.
            LoadUserSettings(SettingsPath);


            //Toolbar DefaultLists deaktivieren.
            DefaultListDeAktivateToolbar();

            //Toolbar MyLists deaktivieren.
            MyListListDeAktivateToolbar();

            //Toolbar RememberLists deaktivieren.
            RememberListDeAktivateToolbar();

            // Runs last, once the controls exist and _myRM has been set.
            LocalizeForm();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // While this flag is false, neither the components nor the base form are disposed and
            // the call has no effect; a later call made when the flag is true can still release
            // everything.
            if (PortalAllowedToDispose)
            {
                // components is null when the designer added no container-owned components, and
                // disposing is false on the finalizer path, where other managed objects must not
                // be touched.
                if( disposing && (components != null) )
                {
                    // Releases every component the designer registered in the container together
                    // with the form.
                    components.Dispose();
                }
                // Runs for both values of disposing once the flag allows it, so the base form
                // still releases its own resources on the finalizer path.
                base.Dispose( disposing );
            }
        }
    }
}
