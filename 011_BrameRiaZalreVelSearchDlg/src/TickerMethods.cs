/*
 * Builds two copies of the news bar and keeps them in step: one is embedded in a host panel and
 * the other is a borderless top-level window at the screen edge, and the mode button switches
 * between them. addTicker first reads a startup XML switch and creates nothing more unless it
 * reads "enabled". It then wires both bars to the same event handlers, calls loadSettings to
 * restore the per-user settings (or a default feed chosen by language) and start both panels, and,
 * when alert search is on, builds an AlertSearch over a list of feed links. The handlers copy
 * feeds, search options, alert words and skipped entries from whichever bar raised the event to
 * the other one, and saveSettings writes both bars back to the same file. Every public method
 * except the static proxy helpers expects addTicker to have run with the bar enabled, because they
 * use ticker, externTicker and myRM directly.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Net;
using BrameRia.MivaBex;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;
using System.Collections;
using Data_Search_Technologies.SearchServer;
using System.Threading;
using System.Globalization;

#endregion

namespace BrameRia.ZalreVel.SearchDlg
{
    /// <summary>
    /// Owns the two bar instances, the optional alert search and the option flags that both bars
    /// share. Each event handler decides which bar to copy from by comparing sender with the ticker
    /// field.
    /// </summary>
    public class TickerMethods
    {
        /// <summary>
        /// Host panel that receives the embedded bar's background panel; it is hidden while the
        /// external bar is shown and made visible again when switching back.
        /// </summary>
        private Panel panMain;
        /// <summary>
        /// Top-level, borderless bar created hidden by addTicker; it only receives its display
        /// settings from the ExternTicker element and takes everything else from the embedded bar.
        /// </summary>
        public BrameRia.ZalreVel.SearchDlg.Ticker externTicker;
        /// <summary>
        /// Embedded bar; only its pnlBackground is placed into panMain. It is set to null when the
        /// startup switch is off, and loadSettings and saveSettings then do nothing.
        /// </summary>
        public  BrameRia.ZalreVel.SearchDlg.Ticker ticker;

        /// <summary>
        /// Stays true until the first switch to the external bar, which sets its height and docking
        /// edge once before the usual edge handling runs.
        /// </summary>
        private bool first = true;
        /// <summary>
        /// Passed to ResManagement and both bars; the code also compares it with "de" and "fr" to
        /// choose the default feed and with "en" and "it" to choose the hit overview title.
        /// </summary>
        public string _language;
        /// <summary>
        /// Created in addTicker and used for every localized string and for the language handed to
        /// the panels' start call.
        /// </summary>
        private ResManagement myRM;
        /// <summary>
        /// Handed unchanged to both Ticker constructors.
        /// </summary>
        private string browser;

        /// <summary>
        /// Built only in addTicker and only when useAlertSearch is true; the show-hits, stop-search
        /// and settings handlers call it without checking for null.
        /// </summary>
        private AlertSearch alertSearch;
        /// <summary>
        /// Links map to the channel or tag name shown in alert pop-ups and in the hit overview.
        /// Because Hashtable.Add throws on a repeated key and that exception is ignored, the first
        /// name read for a link stays in the table.
        /// </summary>
        private Hashtable feedNames;   // pro URL ein Feedname

        /// <summary>
        /// These four options come from the Ticker element of the settings file, are copied into
        /// both bars, and go back to the file in saveSettings. searchAll decides where the alert
        /// search gets its links, and deepScan is passed to the AlertSearch constructor.
        /// </summary>
        private bool autoSearch;
        private bool eachAlert;
        private bool searchAll;
        public bool deepScan;

        /// <summary>
        /// Ticking state of each bar as ForceFading recorded it; ForceFadingInverse uses it to undo
        /// the switch, and saveSettings uses it to store Mode as ticking.
        /// </summary>
        public bool wasTicking;
        public bool wasTickingExt;

        /// <summary>
        /// Proxy settings handed to both Ticker constructors; the static ProxyOn helper below turns
        /// such an object into a WebProxy.
        /// </summary>
        private ProxyInfo proxyInfo;

        /// <summary>
        /// Set by loadSettings from the UseAlertSearch element, and stays false when that element
        /// or the file is missing. addTicker reads it only after loadSettings has run.
        /// </summary>
        public bool useAlertSearch;

        /// <summary>
        /// The host window hands over the panel the embedded bar goes into, its language, the
        /// browser that opens links and its proxy settings.
        /// </summary>
        public TickerMethods(Panel _panMain, string language, string _browser, ProxyInfo _proxyInfo)
        {
            // The constructor only stores its arguments and creates feedNames; nothing is built
            // until addTicker is called.
            panMain = _panMain;
            _language = language;
            browser = _browser;
            proxyInfo = _proxyInfo;
            // Created here so that addTicker and ticker_SettingsChanged can add to it or clear it
            // without checking for null.
            feedNames = new Hashtable();
        }

        /// <summary>
        /// Builds and wires both bars, restores their settings and builds the alert search, in that
        /// order. loadSettings writes to both bars and starts both panels, so it must run after
        /// both exist and before useAlertSearch is tested. If the switch is not "enabled", ticker
        /// is set to null and externTicker is never created.
        /// </summary>
        public void addTicker()
        {
            // The ResManagement language, lower-cased, becomes the thread's UI culture. A name
            // that CultureInfo rejects throws, and that exception is ignored, so the culture stays
            // as it was.
            myRM = new ResManagement(_language, "Ticker");
            try{Thread.CurrentThread.CurrentUICulture = new CultureInfo(myRM.TheLanguage.ToLower());}catch{}
            
            // Starts as false, so a missing file, a missing Ticker element (indexing [0] on an
            // empty list throws) or malformed XML all leave the bar disabled through the empty
            // catch below.
            bool ticker_enabled = false;
            // Elvavio.xml is preferred; ZalreVel.xml is read only when it is absent.
            string file = Application.StartupPath + @"\Elvavio.xml";
            if (!File.Exists(file))
            {
                file = Application.StartupPath + @"\ZalreVel.xml";
            }
            try
            {
                // The file is read whole into a string and parsed from memory. Here, as for every
                // document this class loads, XmlResolver is null, so the parser resolves no
                // external entities or DTDs.
                if (System.IO.File.Exists(file))
                {
                    StreamReader sr = System.IO.File.OpenText(file);
                    string definition = sr.ReadToEnd();
                    sr.Close();
                    G10XmlDocument xmldoc = new G10XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(definition);

                    // The comparison is exact and case-sensitive, and InnerText keeps whitespace,
                    // so "Enabled" or " enabled" keeps the bar off.
                    if (xmldoc.GetElementsByTagName("Ticker")[0].InnerText == "enabled")
                    {
                        ticker_enabled = true;
                    }
                }
            }
            catch
            {
            }

            if (ticker_enabled)
            {
                // Both bars get these same construction values; loadSettings later replaces speed,
                // font, colours and the other saved display values on each panel.
                int feed_width = 60;
                int max_height = 20;
                Font text_font = new Font("Arial", 10.0f); 
                int speed = 30;  
                Cursor mouse_cursor = System.Windows.Forms.Cursors.Hand;
                bool three_d_look = true; 
                ticker = new BrameRia.ZalreVel.SearchDlg.Ticker(feed_width, max_height, text_font, speed, mouse_cursor, three_d_look, myRM, _language, browser, proxyInfo);

                // The background panel is moved to the host's origin and grown by two pixels in
                // each direction before it is added to panMain further down.
                ticker.pnlInnerBack.Location = new System.Drawing.Point(0, 0);
                ticker.pnlInnerBack.Width = ticker.pnlInnerBack.Width + 2;
                ticker.pnlInnerBack.Height = ticker.pnlInnerBack.Height + 2;

                // The embedded bar hides its edge menus, frame button and search panel. The
                // external bar keeps them, because the mode switch clicks mnuTop and mnuBottom on
                // it.
                ticker.mnuTop.Visible = false;
                ticker.mnuBottom.Visible = false;
                ticker.btnFrame.Visible = false;
                ticker.pnlSearch.Visible = false;                

                // Both bars send their mode button to one handler, which tells them apart by the
                // button's Tag. The embedded button's tag is not set here, and the handler opens
                // the external bar only when the tag reads "ZalreVel Mode". Image 0 is used here
                // and image 1 on the external bar.
                ticker.btnTickerMode.Click += new EventHandler(btnTickerMode_Click);
                ticker.btnTickerMode.Image = ticker.imageList1.Images[0];

                // Only the embedded bar reports visibility changes; the handler hides the external
                // bar whenever both would be visible.
                ticker.VisibleChanged += new EventHandler(ticker_VisibleChanged);

                // The same five handlers are attached to the external bar below; each compares
                // sender with ticker to decide which direction to copy.
                ticker.FeedChanged += new Ticker.FeedChangedHandler(ticker_FeedChanged);
                ticker.SettingsChanged += new Ticker.SettingsChangedHandler(ticker_SettingsChanged);
                ticker.WordsChanged += new Ticker.WordsChangedHandler(ticker_WordsChanged);
                ticker.ShowHitsClicked += new Ticker.ShowHitsClickedHandler(ticker_ShowHitsClicked);
                ticker.StopSearchClicked += new Ticker.StopSearchClickedHandler(ticker_StopSearchClicked);

                // Both panels' update timers route to one handler, which finds the owning Ticker
                // through the panel's parents. The panels are stopped here and started at the end
                // of loadSettings, after the saved settings are applied.
                ticker.tickerPanel1.UpdateTimer += new TickerPanel.UpdateTimerHandler(tickerPanel1_UpdateTimer);
                ticker.tickerPanel1.stop();

                // The second bar is built with exactly the same arguments, so both start from
                // identical defaults.
                externTicker = new BrameRia.ZalreVel.SearchDlg.Ticker(feed_width, max_height, text_font, speed, mouse_cursor, three_d_look, myRM, _language, browser, proxyInfo);

                // Stays hidden until the mode button moves the display out of the host panel.
                externTicker.Visible = false;

                // The tag tells btnTickerMode_Click which bar was clicked; any tag other than
                // "ZalreVel Mode" switches back to the embedded bar.
                externTicker.btnTickerMode.Tag = "Desktop Mode";
                // Only the external bar gets this localized tooltip for its mode button.
                externTicker.toolTip1.SetToolTip(externTicker.btnTickerMode, myRM.GetString("TickerPanel.btnTickerMode2"));

                externTicker.btnTickerMode.Click += new EventHandler(btnTickerMode_Click);
                externTicker.btnTickerMode.Image = externTicker.imageList1.Images[1];

                // Has no taskbar entry and is placed by hand at x 30, y 0. Width is the
                // working-area width minus 30 minus three caption-button widths, and height is one
                // caption height. For example, a working width of 1920 and 36-pixel caption
                // buttons give 1920 - 30 - 108 = 1782.
                externTicker.ShowInTaskbar = false;
                externTicker.StartPosition = FormStartPosition.Manual;
                externTicker.DesktopLocation = new Point(30, 0);
                externTicker.FormBorderStyle = FormBorderStyle.None;
                externTicker.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width - 30 - 3 * SystemInformation.CaptionButtonSize.Width, SystemInformation.CaptionHeight);
                // The size/position menu is enabled only on the external bar.
                externTicker.mnuSizePosition.Enabled = true;
                externTicker.ControlBox = false;
                // The closing handler cancels the close, so the form object survives and the mode
                // button can show it again.
                externTicker.Closing += new CancelEventHandler(externTicker_Closing);

                externTicker.FeedChanged += new Ticker.FeedChangedHandler(ticker_FeedChanged);
                externTicker.SettingsChanged += new Ticker.SettingsChangedHandler(ticker_SettingsChanged);
                externTicker.WordsChanged += new Ticker.WordsChangedHandler(ticker_WordsChanged);
                externTicker.ShowHitsClicked += new Ticker.ShowHitsClickedHandler(ticker_ShowHitsClicked);
                externTicker.StopSearchClicked += new Ticker.StopSearchClickedHandler(ticker_StopSearchClicked);

                externTicker.tickerPanel1.UpdateTimer += new TickerPanel.UpdateTimerHandler(tickerPanel1_UpdateTimer);
                externTicker.tickerPanel1.stop();

                // Must run here: it needs both bars to exist, and it sets useAlertSearch, which
                // the two lines after it and the test below depend on.
                loadSettings();

                externTicker.useAlertSearch = useAlertSearch;
                ticker.useAlertSearch = useAlertSearch;

                // Only the embedded form's background panel is hosted; the Ticker form itself is
                // never shown as a window.
                panMain.Controls.Add(ticker.pnlBackground);

                if (useAlertSearch)
                {
                    // Holds plain link strings for AlertSearch, unlike the panels' FeedList, which
                    // holds Feeds objects.
                    ArrayList liste1 = new ArrayList();

                    ArrayList alertWordLists = new ArrayList();

                    // Any exception while reading these files stops collecting links. The links
                    // gathered so far stay in the list, and the AlertSearch is still built below.
                    try
                    {
                        // With searchAll, links come from the program-wide TickerDefinition.xml
                        // (SingleTicker with Channel and Link) plus the user's custom file
                        // (OneSource with Tag and Link). Without it, they come from the OneSource
                        // entries that saveSettings wrote to the user's TickerSettings.xml.
                        if (searchAll)
                        {
                            file = Application.StartupPath + @"\TickerDefinition.xml";
                            if (System.IO.File.Exists(file))
                            {
                                StreamReader sr = System.IO.File.OpenText(file);
                                string definition = sr.ReadToEnd();
                                sr.Close();
                                G10XmlDocument xmldoc = new G10XmlDocument();
                                xmldoc.XmlResolver = null;
                                xmldoc.LoadXml(definition);

                                XmlNodeList nl = xmldoc.GetElementsByTagName("SingleTicker");

                                for (int i = 0; i < nl.Count; i++)
                                {
                                    // A missing child leaves its value empty, so an entry without
                                    // Link still adds an empty link. If a child name repeats, the
                                    // last one read wins.
                                    string channel = "";
                                    string link = "";
                                    foreach (XmlNode xt in nl[i].ChildNodes)
                                    {
                                        if (xt.Name == "Channel")
                                        {
                                            channel = xt.InnerText;
                                        }
                                        if (xt.Name == "Link")
                                        {
                                            link = xt.InnerText;
                                        }
                                    }
                                    
                                    // The list keeps repeated links; only feedNames rejects a
                                    // repeat, and it keeps the first name it saw.
                                    liste1.Add(link);
                                    try{feedNames.Add(link, channel);}catch{}
                                }
                            }

                            //benutzerdefinierte Feeds
                            file = GlbSettings.glb_UserSettings + "CustomTickerDefinition.xml";
                            // A missing custom file simply adds nothing; the program-wide links
                            // collected above stay.
                            if (System.IO.File.Exists(file))
                            {
                                StreamReader sr = System.IO.File.OpenText(file);
                                string definition = sr.ReadToEnd();
                                sr.Close();
                                G10XmlDocument xmldoc = new G10XmlDocument();
                                xmldoc.XmlResolver = null;
                                xmldoc.LoadXml(definition);                                
                                XmlNodeList nl = xmldoc.GetElementsByTagName("OneSource");

                                for (int i = 0; i < nl.Count; i++)
                                {
                                    string tag = "";
                                    string link = "";
                                    foreach (XmlNode xt in nl[i].ChildNodes)
                                    {
                                        if (xt.Name == "Tag")
                                        {
                                            tag = xt.InnerText;
                                        }
                                        if (xt.Name == "Link")
                                        {
                                            link = xt.InnerText;
                                        }
                                    }
                                    
                                    liste1.Add(link);
                                    try { feedNames.Add(link, tag); }catch{}
                                }
                            }
                        }
                        else
                        {
                            // This branch reads the same file that saveSettings writes.
                            // GetElementsByTagName searches the whole document, so it finds the
                            // OneSource entries nested under Ticker/Sources.
                            file = GlbSettings.glb_UserSettings + "TickerSettings.xml";
                            if (System.IO.File.Exists(file))
                            {
                                StreamReader sr = System.IO.File.OpenText(file);
                                string definition = sr.ReadToEnd();
                                sr.Close();
                                G10XmlDocument xmldoc = new G10XmlDocument();
                                xmldoc.XmlResolver = null;
                                xmldoc.LoadXml(definition);
                                XmlNodeList nl = xmldoc.GetElementsByTagName("OneSource");

                                for (int i = 0; i < nl.Count; i++)
                                {
                                    string tag = "";
                                    string link = "";
                                    foreach (XmlNode xt in nl[i].ChildNodes)
                                    {
                                        if (xt.Name == "Tag")
                                        {
                                            tag = xt.InnerText;
                                        }
                                        if (xt.Name == "Link")
                                        {
                                            link = xt.InnerText;
                                        }
                                    }                                    

                                    liste1.Add(link);
                                    try { feedNames.Add(link, tag); }catch{}
                                }
                            }

                        }
                    }
                    catch{}

                    // Only one word list, named "ticker", is ever built, also when the feeds could
                    // not be read; the autoSearch check below reads it at index 0.
                    OneUserWordList alertWordList = new OneUserWordList("ticker", ticker.alertWords);
                    // The list is built from ticker.alertWords only; the external bar's words
                    // reach the search later through ticker_WordsChanged, which copies them across
                    // first.
                    alertWordLists.Add(alertWordList);

                    // The third argument is true only when autoSearch is on and the list has at
                    // least one word. For example, autoSearch true with zero alert words still
                    // passes false.
                    if (autoSearch)
                    {
                        if (((OneUserWordList)alertWordLists[0]).wordList.Count > 0)
                        {
                            alertSearch = new AlertSearch(liste1, alertWordLists, true, deepScan);
                        }
                        else
                        {
                            alertSearch = new AlertSearch(liste1, alertWordLists, false, deepScan);
                        }
                    }
                    else
                    {
                        alertSearch = new AlertSearch(liste1, alertWordLists, false, deepScan);
                    }

                    // Hit and finish events drive the TopNews pop-ups below; these are attached
                    // only when the alert search is built.
                    alertSearch.TrefferChanged += new AlertSearch.TrefferChangedHandler(alertSearch_TrefferChanged);
                    alertSearch.SearchFinished += new AlertSearch.SearchFinishedHandler(alertSearch_SearchFinished);
                }
            }
            else
            {
                ticker = null;
            }
        }

        /// <summary>
        /// Compares the clicked button's Tag to choose the direction. Going out, the embedded bar's
        /// skip table is copied to the external bar and the host panel is hidden; going back, the
        /// table is copied the other way, so entries skipped on one side stay skipped on the other.
        /// </summary>
        private void btnTickerMode_Click(object sender, EventArgs e)
        {
            if (((Crownwood.DotNetMagic.Controls.ButtonWithStyle)sender).Tag.ToString() == "ZalreVel Mode")
            {
                externTicker.skip = ticker.skip;
                panMain.Visible = false;
                externTicker.Visible = true;
                // Only the first switch sets the height to one caption height, sets the edge to
                // Bottom and then clicks the top menu item.
                if (first)
                {
                    externTicker.Height = SystemInformation.CaptionHeight;
                    externTicker.taskbar = Ticker.AppBarEdges.Bottom;
                    externTicker.mnuTop.PerformClick();
                    first = false;
                }
                // Every switch, the first included, then clicks the menu item matching the bar's
                // stored edge: Bottom leads to mnuBottom, any other value to mnuTop.
                if (externTicker.taskbar == Ticker.AppBarEdges.Bottom)
                {
                    externTicker.mnuBottom.PerformClick();
                }
                else
                {
                    externTicker.mnuTop.PerformClick();
                }

            }
            else
            {
                // Any tag other than "ZalreVel Mode" lands here, including the external bar's
                // "Desktop Mode".
                ticker.skip = externTicker.skip;
                externTicker.Visible = false;
                panMain.Visible = true;
            }
        }

        /// <summary>
        /// AppbarRemove is called first, and then the close is cancelled and the window hidden, so
        /// externTicker stays a usable object for the next mode switch.
        /// </summary>
        private void externTicker_Closing(object sender, CancelEventArgs e)
        {
            externTicker.AppbarRemove();
            e.Cancel = true;
            externTicker.Visible = false;
        }

        private void ticker_VisibleChanged(object sender, EventArgs e)
        {
            // A change in the embedded bar's visibility never touches the external bar unless both
            // end up visible at once.
            if (externTicker.Visible && ticker.Visible)     // bei Wechsel des Fensters Ticker im TopNews-Fenster abstellen
            {
                externTicker.Visible = false;
            }
        }

        /// <summary>
        /// Records each bar's tickingMode, then calls btnModus_Click once on every bar that was
        /// ticking. ForceFadingInverse repeats the call on the same bars, so the two calls belong
        /// together as a pair. Until then, saveSettings still stores such a bar as ticking.
        /// </summary>
        public void ForceFading()
        {
            wasTicking = ticker.tickerPanel1.tickingMode;
            wasTickingExt = externTicker.tickerPanel1.tickingMode;
            if (wasTicking)
            {
                ticker.btnModus_Click(null, null);
            }
            if (wasTickingExt)
            {
                externTicker.btnModus_Click(null, null);
            }
        }

        /// <summary>
        /// Relies on the flags left by the last ForceFading and does not reset them, so calling it
        /// twice in a row calls btnModus_Click twice on the same bars.
        /// </summary>
        public void ForceFadingInverse()
        {
            if (wasTicking)
            {
                ticker.btnModus_Click(null, null);
            }
            if (wasTickingExt)
            {
                externTicker.btnModus_Click(null, null);
            }
        }

        /// <summary>
        /// Both panels are stopped, but the start label is shown on only one bar: the embedded one
        /// if it is visible, otherwise the external one if that is visible. If neither is visible,
        /// no label is shown.
        /// </summary>
        public void ForceStop()
        {
            ticker.tickerPanel1.stop();
            externTicker.tickerPanel1.stop();
            if (ticker.Visible)
            {
                ticker.tickerPanel1.startLabel.Visible = true;
                ticker.tickerPanel1.startLabel.BringToFront();
            }
            else
                if (externTicker.Visible)
                {
                    externTicker.tickerPanel1.startLabel.Visible = true;
                    externTicker.tickerPanel1.startLabel.BringToFront();
                }
        }

        /// <summary>
        /// Changes only the label text on both bars, not its visibility; ForceStop shows the label
        /// and ResumeTicking hides it and puts back the localized default text.
        /// </summary>
        public void ForceMessage(string message)
        {
            ticker.tickerPanel1.startLabel.Text = message;
            externTicker.tickerPanel1.startLabel.Text = message;
        }

        /// <summary>
        /// Hides both labels and restores their default text, then starts timers directly instead
        /// of calling start. A bar in ticking mode gets labeltimer, otherwise fadetimer, and only
        /// the visible bar is restarted, with the embedded bar checked first.
        /// </summary>
        public void ResumeTicking()
        {
            ticker.tickerPanel1.startLabel.Visible = false;
            externTicker.tickerPanel1.startLabel.Visible = false;

            ticker.tickerPanel1.startLabel.Text = myRM.GetString("TickerPanel.StartLabel");
            externTicker.tickerPanel1.startLabel.Text = myRM.GetString("TickerPanel.StartLabel");

            if (ticker.Visible)
            {
                if (ticker.tickerPanel1.tickingMode)
                {
                    ticker.tickerPanel1.labeltimer.Start();
                }
                else
                {
                    ticker.tickerPanel1.fadetimer.Start();
                }
            }
            else
                if (externTicker.Visible)
                {
                    if (externTicker.tickerPanel1.tickingMode)
                    {
                        externTicker.tickerPanel1.labeltimer.Start();
                    }
                    else
                    {
                        externTicker.tickerPanel1.fadetimer.Start();
                    }
                }
        }

        /// <summary>
        /// Overwrites TickerSettings.xml with a Settings root holding UseAlertSearch, Ticker and
        /// ExternTicker. The Ticker element carries the shared data as well (sources, G10Feed,
        /// update interval, search options, skipped entries), while ExternTicker carries only
        /// display values. loadSettings reads these same element names, so renaming one here breaks
        /// the restore.
        /// </summary>
        public void saveSettings()
        {
            if (ticker != null)
            {
                string path = GlbSettings.glb_UserSettings + "TickerSettings.xml";

                // The password is taken from the file before the writer overwrites it. After
                // writing, a non-null password is used to encode the new file again.
                string tempPassword = CypherXML.ExtractPassword(path);
                // Use UTF8 encoding
                XmlTextWriter w = new XmlTextWriter(path, System.Text.Encoding.UTF8);
                w.Formatting = System.Xml.Formatting.Indented;

                w.WriteStartDocument();
                w.WriteStartElement("Settings");
                w.WriteElementString("UseAlertSearch", useAlertSearch.ToString());
                w.WriteStartElement("Ticker");
                w.WriteElementString("Visible", ticker.Visible.ToString());

                bool tempMode = ticker.tickerPanel1.tickingMode;
                // A bar that ForceFading switched out of ticking is still saved as ticking. For
                // example, wasTicking true with tickingMode false writes "True".
                if (wasTicking && !tempMode)
                {
                    tempMode = true;
                }
                w.WriteElementString("Mode", tempMode.ToString());

                w.WriteStartElement("Sources");
                // Each source is written as Link then Tag. loadSettings reads them by position as
                // ChildNodes[0] and [1], so this order must stay.
                for (int i = 0; i < ticker.tickerPanel1.FeedList.Count; i++)
                {
                    w.WriteStartElement("OneSource");
                    w.WriteElementString("Link", ((Feeds)ticker.tickerPanel1.FeedList[i]).link);
                    w.WriteElementString("Tag", ((Feeds)ticker.tickerPanel1.FeedList[i]).tag);
                    w.WriteEndElement();
                }
                w.WriteEndElement();

                w.WriteElementString("G10Feed", Convert.ToString(ticker.tickerPanel1.g10Feed));
                
                // A positive oldSpeed is saved in place of Speed; an oldSpeed of 0 or below writes
                // the current Speed instead.
                if (ticker.tickerPanel1.oldSpeed > 0)
                {
                    w.WriteElementString("Speed", Convert.ToString(ticker.tickerPanel1.oldSpeed));
                }
                else
                {
                    w.WriteElementString("Speed", ticker.tickerPanel1.Speed.ToString());
                }

                int intFadeSpeed = ticker.tickerPanel1.fadeSpeed;
                w.WriteElementString("FadeSpeed", intFadeSpeed.ToString());
                w.WriteElementString("Step", Convert.ToString(ticker.tickerPanel1.step));

                // Family, size and style are written in this order and read back by position. Size
                // uses the current culture's decimal separator, which is why loadSettings
                // normalizes both "," and ".". Style's ToString gives text such as "Bold, Italic",
                // which loadSettings matches in lower case.
                w.WriteStartElement("TickerFont");
                w.WriteElementString("FontFamily", ticker.tickerPanel1.TickerFont.FontFamily.Name.ToString());
                w.WriteElementString("Size", ticker.tickerPanel1.TickerFont.Size.ToString());
                w.WriteElementString("Style", ticker.tickerPanel1.TickerFont.Style.ToString());
                w.WriteEndElement();

                Color tempColor = ticker.tickerPanel1.FontColor;
                // Colours are stored as "R;G;B", for example "255;128;0". Alpha is not stored, and
                // loadSettings always uses 255.
                w.WriteElementString("FontColor", tempColor.R.ToString() + ";" + tempColor.G.ToString() + ";" + tempColor.B.ToString());

                tempColor = ticker.tickerPanel1.TickerBackColor;
                w.WriteElementString("BackColor", tempColor.R.ToString() + ";" + tempColor.G.ToString() + ";" + tempColor.B.ToString());

                w.WriteElementString("Direction", Convert.ToString(ticker.tickerPanel1.rechtsnachlinks));
                w.WriteElementString("UpdateInterval", Convert.ToString(ticker.tickerPanel1.UpdateInterval));
                w.WriteElementString("SortingMode", Convert.ToString(ticker.tickerPanel1.sortingMode));

                w.WriteElementString("AutoSearch", autoSearch.ToString());
                w.WriteElementString("EachAlert", eachAlert.ToString());
                w.WriteElementString("SearchAll", searchAll.ToString());
                w.WriteElementString("DeepScan", deepScan.ToString());

                // When the external bar holds more skipped entries, its table replaces the
                // embedded bar's, so both fields then point to the same Hashtable.
                w.WriteStartElement("SkipedNews");
                if (ticker.skip.Count < externTicker.skip.Count)
                {
                    ticker.skip = externTicker.skip;
                }
                // A skip key is written only if it contains some current entry's text joined with
                // its tooltip. For example, text "Storm" and tooltip "Rain" give "StormRain". Keys
                // that match no entry in myList are dropped from the file, and the break writes
                // each key at most once.
                foreach (string word in ticker.skip.Keys)
                {
                    for (int j = 0; j < ticker.tickerPanel1.myList.Count; j++)
                    {
                        string compare = ((BrameRia.ZalreVel.SearchDlg.TickerPanel.Eintrag)ticker.tickerPanel1.myList[j]).text + ((BrameRia.ZalreVel.SearchDlg.TickerPanel.Eintrag)ticker.tickerPanel1.myList[j]).tooltip;
                        if (word.IndexOf(compare) >= 0)
                        {
                            w.WriteElementString("OneSkipedNews", word);
                            break;
                        }
                    }
                }
                w.WriteEndElement();

                w.WriteEndElement();
                
                // Sources, G10Feed, UpdateInterval and the search options are not repeated here;
                // loadSettings applies the Ticker element's values to both bars.
                w.WriteStartElement("ExternTicker");
                w.WriteElementString("Visible", externTicker.Visible.ToString());

                tempMode = externTicker.tickerPanel1.tickingMode;
                if (wasTickingExt && !tempMode)
                {
                    tempMode = true;
                }
                w.WriteElementString("Mode", tempMode.ToString());

                if (externTicker.tickerPanel1.oldSpeed > 0)
                {
                    w.WriteElementString("Speed", Convert.ToString(externTicker.tickerPanel1.oldSpeed));
                }
                else
                {
                    w.WriteElementString("Speed", externTicker.tickerPanel1.Speed.ToString());
                }

                intFadeSpeed = externTicker.tickerPanel1.fadeSpeed;
                w.WriteElementString("FadeSpeed", intFadeSpeed.ToString());
                w.WriteElementString("Step", Convert.ToString(externTicker.tickerPanel1.step));
                w.WriteStartElement("TickerFont");
                w.WriteElementString("FontFamily", externTicker.tickerPanel1.TickerFont.FontFamily.Name.ToString());
                w.WriteElementString("Size", externTicker.tickerPanel1.TickerFont.Size.ToString());
                w.WriteElementString("Style", externTicker.tickerPanel1.TickerFont.Style.ToString());
                w.WriteEndElement();

                tempColor = externTicker.tickerPanel1.FontColor;
                w.WriteElementString("FontColor", tempColor.R.ToString() + ";" + tempColor.G.ToString() + ";" + tempColor.B.ToString());

                tempColor = externTicker.tickerPanel1.TickerBackColor;
                w.WriteElementString("BackColor", tempColor.R.ToString() + ";" + tempColor.G.ToString() + ";" + tempColor.B.ToString());

                w.WriteElementString("Direction", Convert.ToString(externTicker.tickerPanel1.rechtsnachlinks));

                w.WriteElementString("SortingMode", Convert.ToString(externTicker.tickerPanel1.sortingMode));

                w.WriteEndElement();

                w.WriteEndElement();


                // The writer is flushed and closed before EncodeFile, which works on the file at
                // the path and not on the writer.
                w.Flush();
                w.Close();

                // encode, if a password exists
                if (tempPassword != null) CypherXML.EncodeFile(path, tempPassword);
            } 
        }

        /// <summary>
        /// If the file exists, its values are applied; otherwise a default feed is chosen by
        /// language. An exception anywhere stops the rest of the values from being applied, but
        /// both panels are still started at the end. Does nothing when the bar is disabled.
        /// </summary>
        public void loadSettings()
        {
            if (ticker != null)
            {
                string path = GlbSettings.glb_UserSettings + "TickerSettings.xml";

                try
                {
                    if (System.IO.File.Exists(path))
                    {
                        StreamReader sr = System.IO.File.OpenText(path);
                        string definition = sr.ReadToEnd();
                        sr.Close();
                        G10XmlDocument xmldoc = new G10XmlDocument();
                        xmldoc.XmlResolver = null;
                        xmldoc.LoadXml(definition);

                        // UseAlertSearch is optional; without it the field keeps its current
                        // value.
                        if (xmldoc.GetElementsByTagName("UseAlertSearch").Count > 0)
                        {
                            useAlertSearch = Convert.ToBoolean(xmldoc.GetElementsByTagName("UseAlertSearch")[0].InnerText);
                        }

                        // The Ticker element is required: without it, indexing throws, and neither
                        // the Ticker nor the ExternTicker values are applied.
                        XmlNodeList ticker_settings = xmldoc.GetElementsByTagName("Ticker")[0].ChildNodes;

                        // Values are applied in document order, and unknown element names are
                        // ignored, so a partly written file applies everything before the first
                        // value that fails to convert.
                        for (int i = 0; i < ticker_settings.Count; i++)
                        {
                            switch (ticker_settings[i].Name)
                            {
                                case "Visible":
                                    //das Ticker-Panel ist im normalen Modus immer visible
                                    break;
                                case "Mode":
                                    ticker.tickerPanel1.tickingMode = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    break;
                                // Each source is read by position, with link first and channel
                                // second. The one ArrayList is assigned to both panels, so they
                                // share the same list object.
                                case "Sources":
                                    XmlNodeList sources = ticker_settings[i].ChildNodes;
                                    ArrayList liste1 = new ArrayList();
                                    for (int j = 0; j < sources.Count; j++)
                                    {
                                        string link = sources[j].ChildNodes[0].InnerText;
                                        string channel = sources[j].ChildNodes[1].InnerText;
                                        Feeds f = new Feeds(link, true, channel);
                                        liste1.Add(f);
                                    }
                                    ticker.tickerPanel1.FeedList = liste1;
                                    externTicker.tickerPanel1.FeedList = liste1;
                                    break;
                                // G10Feed exists only in the Ticker element and is copied to the
                                // external panel as well.
                                case "G10Feed":
                                    ticker.tickerPanel1.g10Feed = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    externTicker.tickerPanel1.g10Feed = ticker.tickerPanel1.g10Feed;
                                    break;
                                // Convert.ToInt16 throws on non-numeric text or on values outside
                                // -32768 to 32767, and that throw ends loading at this element.
                                case "Speed":
                                    ticker.tickerPanel1.Speed = Convert.ToInt16(ticker_settings[i].InnerText);
                                    break;
                                case "FadeSpeed":
                                    ticker.tickerPanel1.fadeSpeed = Convert.ToInt16(ticker_settings[i].InnerText);
                                    break;
                                case "Step":
                                    ticker.tickerPanel1.step = Convert.ToInt16(ticker_settings[i].InnerText);
                                    break;
                                // Both "," and "." are replaced by the current culture's decimal
                                // separator before parsing. For example, under a culture using
                                // ",", the saved "10.5" becomes "10,5" and parses as 10.5.
                                case "TickerFont":
                                    string n_target_sname = ticker_settings[i].ChildNodes[0].InnerText;
                                    string n_target_size = ticker_settings[i].ChildNodes[1].InnerText;
                                    if (n_target_size.IndexOf(",") >= 0 || n_target_size.IndexOf(".") >= 0)
                                    {
                                        string dec = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                        n_target_size = n_target_size.Replace(",", dec);
                                        n_target_size = n_target_size.Replace(".", dec);
                                    }
                                    float n_target_fsize = (float)System.Convert.ToDouble(n_target_size);
                                    Font n_font;
                                    // Only these four lower-cased style strings are recognized;
                                    // any other style text, such as one that includes underline,
                                    // produces a regular font.
                                    switch (ticker_settings[i].ChildNodes[2].InnerText.ToLower())
                                    {
                                        case "bold":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Bold);
                                            break;
                                        case "italic":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Italic);
                                            break;
                                        case "regular":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Regular);
                                            break;
                                        case "bold, italic":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Bold | FontStyle.Italic);
                                            break;
                                        default:
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Regular);
                                            break;
                                    }
                                    ticker.tickerPanel1.TickerFont = n_font;
                                    break;
                                case "FontColor":
                                    // The text is split on ';' and must give at least three parts,
                                    // each 0 to 255; fewer parts or a larger number throws.
                                    string target_color = ticker_settings[i].InnerText;
                                    char[] trennzeichen = new char[] { (System.Char)';' };
                                    string[] colors = target_color.Split(trennzeichen);
                                    Color clr = Color.FromArgb(255, Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
                                    ticker.tickerPanel1.FontColor = clr;
                                    break;
                                case "BackColor":
                                    string target_b_color = ticker_settings[i].InnerText;
                                    trennzeichen = new char[] { (System.Char)';' };
                                    string[] b_colors = target_b_color.Split(trennzeichen);
                                    Color b_clr = Color.FromArgb(255, Convert.ToByte(b_colors[0]), Convert.ToByte(b_colors[1]), Convert.ToByte(b_colors[2]));
                                    ticker.tickerPanel1.TickerBackColor = b_clr;
                                    break;
                                case "Direction":
                                    ticker.tickerPanel1.rechtsnachlinks = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    break;
                                // UpdateInterval is stored only under Ticker and is applied to
                                // both panels.
                                case "UpdateInterval":
                                    ticker.tickerPanel1.UpdateInterval = Convert.ToInt16(ticker_settings[i].InnerText);
                                    externTicker.tickerPanel1.UpdateInterval = Convert.ToInt16(ticker_settings[i].InnerText);
                                    break;
                                case "SortingMode":
                                    ticker.tickerPanel1.sortingMode = Convert.ToInt16(ticker_settings[i].InnerText);
                                    break;
                                // Each search option goes into the field and into both bars, so
                                // the external bar starts with the same options without reading
                                // them from its own element.
                                case "AutoSearch":
                                    autoSearch = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    ticker.autoSearch = autoSearch;
                                    externTicker.autoSearch = autoSearch;
                                    break;
                                case "EachAlert":
                                    eachAlert = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    ticker.eachAlert = eachAlert;
                                    externTicker.eachAlert = eachAlert;
                                    break;
                                case "SearchAll":
                                    searchAll = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    ticker.searchAll = searchAll;
                                    externTicker.searchAll = searchAll;
                                    break;
                                case "DeepScan":
                                    deepScan = Convert.ToBoolean(ticker_settings[i].InnerText);
                                    ticker.deepScan = deepScan;
                                    externTicker.deepScan = deepScan;
                                    break;
                                // Each child's text becomes a key with a null value. A repeated
                                // text makes Hashtable.Add throw, which ends loading at this
                                // point. The same table is given to both bars.
                                case "SkipedNews":
                                    Hashtable skip = new Hashtable();
                                    for (int j = 0; j < ticker_settings[i].ChildNodes.Count; j++)
                                    {
                                        skip.Add(ticker_settings[i].ChildNodes[j].InnerText, null);
                                    }
                                    ticker.skip = skip;
                                    externTicker.skip = skip;
                                    break;
                            }
                        }

                        // This element is read only if everything under Ticker applied without an
                        // exception.
                        XmlNodeList extern_ticker_settings = xmldoc.GetElementsByTagName("ExternTicker")[0].ChildNodes;
                        for (int i = 0; i < extern_ticker_settings.Count; i++)
                        {
                            switch (extern_ticker_settings[i].Name)
                            {
                                case "Visible":
                                    //das ExternTicker-Panel is im normalen Modus immer visible=false
                                    break;
                                case "Mode":
                                    externTicker.tickerPanel1.tickingMode = Convert.ToBoolean(extern_ticker_settings[i].InnerText);
                                    break;
                                case "Speed":
                                    externTicker.tickerPanel1.Speed = Convert.ToInt16(extern_ticker_settings[i].InnerText);
                                    break;
                                case "FadeSpeed":
                                    externTicker.tickerPanel1.fadeSpeed = Convert.ToInt16(extern_ticker_settings[i].InnerText);
                                    break;
                                case "Step":
                                    externTicker.tickerPanel1.step = Convert.ToInt16(extern_ticker_settings[i].InnerText);
                                    break;
                                case "TickerFont":
                                    string n_target_sname = extern_ticker_settings[i].ChildNodes[0].InnerText;
                                    string n_target_size = extern_ticker_settings[i].ChildNodes[1].InnerText;
                                    if (n_target_size.IndexOf(",") >= 0 || n_target_size.IndexOf(".") >= 0)
                                    {
                                        string dec = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                        n_target_size = n_target_size.Replace(",", dec);
                                        n_target_size = n_target_size.Replace(".", dec);
                                    }
                                    float n_target_fsize = (float)System.Convert.ToDouble(n_target_size);
                                    Font n_font;
                                    switch (extern_ticker_settings[i].ChildNodes[2].InnerText.ToLower())
                                    {
                                        case "bold":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Bold);
                                            break;
                                        case "italic":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Italic);
                                            break;
                                        case "regular":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Regular);
                                            break;
                                        case "bold, italic":
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Bold | FontStyle.Italic);
                                            break;
                                        default:
                                            n_font = new Font(n_target_sname, n_target_fsize, FontStyle.Regular);
                                            break;
                                    }
                                    externTicker.tickerPanel1.TickerFont = n_font;
                                    break;
                                case "FontColor":
                                    string target_color = extern_ticker_settings[i].InnerText;
                                    char[] trennzeichen = new char[] { (System.Char)';' };
                                    string[] colors = target_color.Split(trennzeichen);
                                    Color clr = Color.FromArgb(255, Convert.ToByte(colors[0]), Convert.ToByte(colors[1]), Convert.ToByte(colors[2]));
                                    externTicker.tickerPanel1.FontColor = clr;
                                    break;
                                case "BackColor":
                                    string target_color2 = extern_ticker_settings[i].InnerText;
                                    trennzeichen = new char[] { (System.Char)';' };
                                    string[] colors2 = target_color2.Split(trennzeichen);
                                    Color clr2 = Color.FromArgb(255, Convert.ToByte(colors2[0]), Convert.ToByte(colors2[1]), Convert.ToByte(colors2[2]));
                                    externTicker.tickerPanel1.TickerBackColor = clr2;
                                    break;
                                case "Direction":
                                    externTicker.tickerPanel1.rechtsnachlinks = Convert.ToBoolean(extern_ticker_settings[i].InnerText);
                                    break;
                                case "SortingMode":
                                    externTicker.tickerPanel1.sortingMode = Convert.ToInt16(extern_ticker_settings[i].InnerText);
                                    break;
                            }
                        }
                    }
                    else
                    {
                            // Without a settings file, one default feed is chosen: one for "de",
                            // one for "fr" and a third for any other language. Both panels get the
                            // same list object.
                            ArrayList liste1 = new ArrayList();
                            if (_language == "de")
                            {
                                Feeds f = new Feeds("http://www.tagesschau.de/newsticker.rdf", true, "ARD");
                                liste1.Add(f);
                            }
                            else
                            {
                                if (_language == "fr")
                                {
                                    Feeds f = new Feeds("http://www.lefigaro.fr/rss/figaro_une.xml", true, "Le Figaro");
                                    liste1.Add(f);
                                }
                                else
                                {
                                    Feeds f = new Feeds("http://news.bbc.co.uk/rss/newsonline_world_edition/front_page/rss091.xml", true, "BBC");
                                    liste1.Add(f);
                                }
                            }
                            ticker.tickerPanel1.FeedList = liste1;
                            externTicker.tickerPanel1.FeedList = liste1;
                 }
                }
                catch
                {
                }

                // Runs after the try block whatever happened inside it, so both panels start even
                // when no settings could be applied.
                ticker.tickerPanel1.start(myRM.TheLanguage);
                externTicker.tickerPanel1.start(myRM.TheLanguage);
            }
        }

        #region Ticker-Events

        /// <summary>
        /// Feed list, EVVAREL feed and update interval always follow whichever bar raised the
        /// event, and the other bar refreshes at once.
        /// </summary>
        private void ticker_FeedChanged(object sender, System.EventArgs e)
        {
            // The cast and reference comparison treat any sender other than the embedded bar as
            // the external one. The FeedList reference is shared, not copied, and updateTimer_Tick
            // is called directly so the other bar refreshes without waiting for its timer.
            if ((BrameRia.ZalreVel.SearchDlg.Ticker)sender == ticker)
            {
                externTicker.tickerPanel1.g10Feed = ticker.tickerPanel1.g10Feed;
                externTicker.tickerPanel1.FeedList = ticker.tickerPanel1.FeedList;
                externTicker.tickerPanel1.UpdateInterval = ticker.tickerPanel1.UpdateInterval;
                externTicker.tickerPanel1.updateTimer_Tick(null, null);
            }
            else
            {
                ticker.tickerPanel1.g10Feed = externTicker.tickerPanel1.g10Feed;
                ticker.tickerPanel1.FeedList = externTicker.tickerPanel1.FeedList;
                ticker.tickerPanel1.UpdateInterval = externTicker.tickerPanel1.UpdateInterval;
                ticker.tickerPanel1.updateTimer_Tick(null, null);
            }
        }

        /// <summary>
        /// Copies the four options from the sending bar into the fields and the other bar, along
        /// with the update interval, and saves. Only a change of searchAll rebuilds the alert
        /// search's link list; other option changes are not passed to a running AlertSearch here.
        /// </summary>
        private void ticker_SettingsChanged(object sender, System.EventArgs e)
        {
            bool exRecreate = false;
            if ((BrameRia.ZalreVel.SearchDlg.Ticker)sender == ticker)
            {
                deepScan = ticker.deepScan;
                autoSearch = ticker.autoSearch;
                eachAlert = ticker.eachAlert;

                // exRecreate is set only when searchAll actually flips between the field and the
                // sending bar.
                if (searchAll != ticker.searchAll)
                {
                    exRecreate = true;
                    searchAll = ticker.searchAll;
                }
                externTicker.deepScan = deepScan;
                externTicker.autoSearch = autoSearch;
                externTicker.eachAlert = eachAlert;
                externTicker.searchAll = searchAll;

                externTicker.tickerPanel1.UpdateInterval = ticker.tickerPanel1.UpdateInterval;
            }
            else
            {
                deepScan = externTicker.deepScan;
                autoSearch = externTicker.autoSearch;
                eachAlert = externTicker.eachAlert;

                if (searchAll != externTicker.searchAll)
                {
                    exRecreate = true;
                    searchAll = externTicker.searchAll;
                }
                ticker.deepScan = deepScan;
                ticker.autoSearch = autoSearch;
                ticker.eachAlert = eachAlert;
                ticker.searchAll = searchAll;

                ticker.tickerPanel1.UpdateInterval = externTicker.tickerPanel1.UpdateInterval;
            }
            // Saving comes before the rebuild, so the branch without searchAll reads the sources
            // that were just written.
            saveSettings();

            if (exRecreate)
            {
                ArrayList liste1 = new ArrayList();

                string file = "";
                // The names are cleared first so that they match only the link source in use now.
                feedNames.Clear();
                if (searchAll)
                {
                    file = Application.StartupPath + @"\TickerDefinition.xml";
                    if (System.IO.File.Exists(file))
                    {
                        StreamReader sr = System.IO.File.OpenText(file);
                        string definition = sr.ReadToEnd();
                        sr.Close();
                        G10XmlDocument xmldoc = new G10XmlDocument();
                        xmldoc.XmlResolver = null;
                        xmldoc.LoadXml(definition);

                        XmlNodeList nl = xmldoc.GetElementsByTagName("SingleTicker");

                        for (int i = 0; i < nl.Count; i++)
                        {
                            string channel = "";
                            string link = "";
                            foreach (XmlNode xt in nl[i].ChildNodes)
                            {
                                if (xt.Name == "Channel")
                                {
                                    channel = xt.InnerText;
                                }
                                if (xt.Name == "Link")
                                {
                                    link = xt.InnerText;
                                }
                            }
                            liste1.Add(link);
                            try { feedNames.Add(link, channel); }catch{}
                        }
                    }

                    //benutzerdefinierte Feeds
                    file = GlbSettings.glb_UserSettings + "CustomTickerDefinition.xml";
                    if (System.IO.File.Exists(file))
                    {
                        StreamReader sr = System.IO.File.OpenText(file);
                        string definition = sr.ReadToEnd();
                        sr.Close();
                        G10XmlDocument xmldoc = new G10XmlDocument();
                        xmldoc.XmlResolver = null;
                        xmldoc.LoadXml(definition);

                        XmlNodeList nl = xmldoc.GetElementsByTagName("OneSource");

                        for (int i = 0; i < nl.Count; i++)
                        {
                            string tag = "";
                            string link = "";
                            foreach (XmlNode xt in nl[i].ChildNodes)
                            {
                                if (xt.Name == "Tag")
                                {
                                    tag = xt.InnerText;
                                }
                                if (xt.Name == "Link")
                                {
                                    link = xt.InnerText;
                                }
                            }
                            liste1.Add(link);
                            try { feedNames.Add(link, tag); }catch{}
                        }
                    }
                }
                else
                {
                    file = GlbSettings.glb_UserSettings + "TickerSettings.xml";
                    if (System.IO.File.Exists(file))
                    {
                        StreamReader sr = System.IO.File.OpenText(file);
                        string definition = sr.ReadToEnd();
                        sr.Close();
                        G10XmlDocument xmldoc = new G10XmlDocument();
                        xmldoc.XmlResolver = null;
                        xmldoc.LoadXml(definition);

                        XmlNodeList nl = xmldoc.GetElementsByTagName("OneSource");

                        for (int i = 0; i < nl.Count; i++)
                        {
                            string tag = "";
                            string link = "";
                            foreach (XmlNode xt in nl[i].ChildNodes)
                            {
                                if (xt.Name == "Tag")
                                {
                                    tag = xt.InnerText;
                                }
                                if (xt.Name == "Link")
                                {
                                    link = xt.InnerText;
                                }
                            }
                            liste1.Add(link);
                            try { feedNames.Add(link, tag); }catch{}
                        }
                    }
                    
                }
                // The new links replace the search's list. This needs alertSearch to exist, and
                // unlike in addTicker, none of this reading is inside a try block, so a malformed
                // file throws to whoever raised the event.
                alertSearch.FeedList = liste1;
            }
        }

        /// <summary>
        /// Copies the alert words reference from the sending bar to the other bar. Then, when
        /// autoSearch is on or the event asks for a restart, the search is stopped and restarted
        /// with the current words, or only stopped if no words are left. Calls flagged as update
        /// ticks do not restart a search that is running.
        /// </summary>
        private void ticker_WordsChanged(object sender, Ticker.WordsEventArgs e)
        {
            if ((BrameRia.ZalreVel.SearchDlg.Ticker)sender == ticker)
            {
                externTicker.alertWords = ticker.alertWords;
            }
            else
            {
                ticker.alertWords = externTicker.alertWords;
            }

            // The word list wrapper is rebuilt on every call from ticker.alertWords, which by now
            // holds the same reference on both bars.
            if (autoSearch || e.restart)
            {
                ArrayList alertWordLists = new ArrayList();                

                OneUserWordList alertWordList = new OneUserWordList("ticker", ticker.alertWords);
                alertWordLists.Add(alertWordList);

                if (alertSearch != null && (!e.updateTick || !alertSearch.running))
                {
                    // alertSearch is checked above, so this path runs only when the alert search
                    // was built in addTicker.
                    if (ticker.alertWords.Count > 0)
                    {
                        // The search is stopped before startWithNewWords, so only one search runs
                        // at a time.
                        alertSearch.stop();
                        alertSearch.startWithNewWords(alertWordLists);
                    }
                    else
                    {
                        if (alertSearch != null)
                        {
                            alertSearch.stop();
                        }
                    }
                }
            }
        }

        private void alertSearch_TrefferChanged(object sender, AlertSearch.SearchEventArgs e)
        {
            // Any hit enables the show-hits menu on both bars, whether or not a pop-up follows.
            ticker.mnuShowHitsenabled = true;
            externTicker.mnuShowHitsenabled = true;
            // With eachAlert, every hit opens a TopNews whose text is the localized description
            // followed by the feed's name. For a link missing from feedNames, the lookup gives
            // null, which adds nothing to the string. Clicking the title opens the hit overview.
            if (eachAlert)
            {
                string strHeadline = myRM.GetString("TickerPanel.AlertSearchTitle");
                string strDescr = myRM.GetString("TickerPanel.AlertSearchDescr");
                strDescr = strDescr + feedNames[e.feed];
                TopNews topNews = new TopNews(strHeadline, strDescr, "", false, false);
                topNews.lbTop.Text = myRM.GetString("TickerPanel.AlertTitle2");
                topNews.lbClose.Text = myRM.GetString("TickerPanel.AlertClose");
                topNews.TitleClicked += new TopNews.TitleClickedHandler(ticker_ShowHitsClicked);
            }
        }

        /// <summary>
        /// Turns every hit into an entry shown as "&lt;name&gt; title", with the description as
        /// tooltip and the hit's link. For example, feed name "News" and title "Storm" give
        /// "&lt;News&gt; Storm". The list always goes to the embedded bar's showAll, even while the
        /// external bar is on screen.
        /// </summary>
        private void ticker_ShowHitsClicked(object sender, System.EventArgs e)
        {
            ArrayList liste = new ArrayList();

            for (int i = 0; i < alertSearch.TrefferList.Count; i++)
            {
                OneTrefferList otl = (OneTrefferList)alertSearch.TrefferList[i];
                for (int j = 0; j < otl.EintragList.Count; j++)
                {
                    BrameRia.ZalreVel.SearchDlg.TickerPanel.Eintrag an = new BrameRia.ZalreVel.SearchDlg.TickerPanel.Eintrag("");
                    an.text = "<" + feedNames[otl.feed] + "> " + ((OneEintrag)otl.EintragList[j]).title;
                    an.tooltip = ((OneEintrag)otl.EintragList[j]).descr;
                    an.link = ((OneEintrag)otl.EintragList[j]).link;
                    liste.Add(an);
                }
            }

            // "en" and "it" get the same English title; every other language gets the German
            // title, which contains the HTML entity "&Uuml;".
            if (_language == "en")
            {
                ticker.showAll(liste, "Alert word hits overview");
            }
            else
            {
                if (_language == "it")
                {
                    ticker.showAll(liste, "Alert word hits overview");
                }
                else
                {
                    ticker.showAll(liste,"Alarmwort Treffer &Uuml;berblick");
                }
            }
        }

        private void alertSearch_SearchFinished(object sender, System.EventArgs e)
        {
            string strHeadline = myRM.GetString("TickerPanel.AlertFinishedTitle");
            string strDescr = myRM.GetString("TickerPanel.AlertFinishedDescr");
            // "xxx" in the localized text is replaced by the number of per-feed hit lists, not by
            // the number of hits. For example, three feeds holding ten hits in all give "3".
            strDescr = strDescr.Replace("xxx", alertSearch.TrefferList.Count.ToString());
            TopNews topNews = new TopNews(strHeadline, strDescr, "", false, false); 
            topNews.lbTop.Text = myRM.GetString("TickerPanel.AlertTitle2");
            topNews.lbClose.Text = myRM.GetString("TickerPanel.AlertClose");
            topNews.TitleClicked += new TopNews.TitleClickedHandler(ticker_ShowHitsClicked);
        }

        private void ticker_StopSearchClicked(object sender, System.EventArgs e)
        {
            // Needs alertSearch to exist, since this handler is attached to both bars even when no
            // alert search was built.
            alertSearch.stop();
        }

        private void tickerPanel1_UpdateTimer(object sender, System.EventArgs e)     // zur regelmaessigen Aktualisierung
        {
            // Three steps up the parent chain from the panel reach the Ticker, and that bar is
            // passed as sender, so its alert words are copied to the other bar before the restart
            // check.
            TickerPanel tp = (TickerPanel)sender;
            Ticker t = (Ticker)tp.Parent.Parent.Parent;

            // The event arguments are the same for every timer tick, so the restart rules in
            // ticker_WordsChanged decide whether the search runs again.
            ticker_WordsChanged(t, new Ticker.WordsEventArgs(false, true));
        }

        #endregion


        public static WebProxy ProxyOn(ProxyInfo proxyInfo)  //invoked before you would do "request.Proxy = null", returns WebProxy or null
        {
              if (proxyInfo.useProxy)
              {
                  string tempProxyServer = proxyInfo.ProxyServer;
                  if (!tempProxyServer.ToLower().StartsWith("http://"))
                  {
                      tempProxyServer = "http://" + tempProxyServer;
                  }

                  int tempProxyPort = proxyInfo.ProxyPort;

                  if (proxyInfo.useAuth)
                  {
                      Uri proxyURI = new Uri(tempProxyServer + ":" + tempProxyPort.ToString());
                      WebProxy myProxy = new WebProxy(proxyURI);
                      myProxy.Credentials = new System.Net.NetworkCredential(proxyInfo.ProxyUser, proxyInfo.ProxyPwd);
                      return myProxy;
                  }
                  else
                  {
                      Uri proxyURI = new Uri(tempProxyServer + ":" + tempProxyPort.ToString());
                      return new WebProxy(proxyURI);
                  }
              }
              else
              {
                  return null;
              }
        } 

        /// <summary>
        /// Sets the process-wide default proxy to the empty proxy, so later requests that use the
        /// default proxy go direct.
        /// </summary>
        public static void ProxyOff()    //invoked after you used a WebProxy, do not need to invoke after you do "request.Proxy = null"
        {
            System.Net.GlobalProxySelection.Select = System.Net.GlobalProxySelection.GetEmptyWebProxy();
        }
    }
}
