/*
 * Downloads several XML news feeds on a background thread and shows their entries in a Windows
 * Forms panel, either as a row of labels scrolling sideways or as one label at a time fading in
 * place. start launches an XMLGetter on a worker thread. That worker fills its documents and slot
 * list, then sets its update flag, which threadTimer polls every 500 ms on the UI thread before
 * copying the results into the panel and calling update. update turns every item into an Eintrag,
 * sorts the entries with one of three IComparer classes, and builds a text label plus a separator
 * label per entry. labeltimer then moves the labels step pixels per tick and fadetimer steps alpha
 * values; updateTimer re-runs the download every UpdateInterval minutes, and cputimer switches
 * between the two display modes when processor load stays high or low.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using BrameRia.MivaBex;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Text;
using Timer = System.Windows.Forms.Timer;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// All timers here fire on the UI thread, so labels, myList and position are changed there; the
	/// worker thread hands data over through the XMLGetter instance, whose FeedListXml is this
	/// panel's own FeedList object.
	/// </summary>
	public class TickerPanel : Panel
	{
        /// <summary>
        /// Passed to each XMLGetter that start creates; "de" and "it" select their own pair of
        /// fixed documents, and any other value uses the third pair.
        /// </summary>
        public string _language = "de";

        // Struktur für den internen Gebrauch im Ticker
        public struct Eintrag     
        {
            /// <summary>
            /// URL opened on a left click; an empty string means the label gets no click handler,
            /// no hover handlers and no link cursor.
            /// </summary>
            public string link;
            /// <summary>
            /// Shown as the label's tooltip; empty means no tooltip is set.
            /// </summary>
            public string tooltip;
            /// <summary>
            /// Feed entries carry a "&lt;tag&gt; " prefix here, and all three comparers sort
            /// entries whose text does not start with "&lt;" ahead of the rest.
            /// </summary>
            public string text;
            /// <summary>
            /// Null when the feed gave no Font element or it failed to parse; update then uses the
            /// panel font.
            /// </summary>
            public Font font;
            /// <summary>
            /// Black doubles as "no colour given": update overrides FontColor only when this
            /// differs from Color.Black.
            /// </summary>
            public Color color;
            /// <summary>
            /// Date string from the entry, else the feed's first pubDate, else empty; ZeitSortierer
            /// reads it by fixed character positions.
            /// </summary>
            public string date;

            /// <summary>
            /// The string argument is ignored; the parameterised constructor is how this code gets
            /// an entry with every field at its empty default. Entries are stored boxed in
            /// ArrayLists, so reading one back yields a copy.
            /// </summary>
            public Eintrag(string leer)
            {
                link = "";
                tooltip = "";
                text = "";
                font = null;
                color = Color.Black;
                date = "";
            }
        }

        /// <summary>
        /// Carries one download run from the worker thread to the UI thread: myThreadStarter
        /// assigns its three result fields and sets update last, and threadTimer_Tick reads them
        /// after seeing that flag. The same instance is reused for every timed re-download.
        /// </summary>
        private class XMLGetter
        {
            /// <summary>
            /// Second fixed document for the chosen language; a new, empty one is made at the start
            /// of each run, so it stays empty when its download fails.
            /// </summary>
            public G10XmlDocument superwichtig;
            /// <summary>
            /// First fixed document for the chosen language, loaded before superwichtig; if its
            /// download fails the second one is not attempted.
            /// </summary>
            public G10XmlDocument xmldocG10;
            /// <summary>
            /// One slot per entry of FeedListXml, in the same order, holding an XmlDocTag, or null
            /// for an inactive or failed feed. The list object is cleared and refilled on each run,
            /// and after the first result the panel's XmlList refers to this same object.
            /// </summary>
            public ArrayList XmlDocList;
            /// <summary>
            /// Set true at the end of myThreadStarter; threadTimer_Tick resets it when taking the
            /// result, and updateTimer_Tick clears it before starting a new run.
            /// </summary>
            public bool update;
            /// <summary>
            /// Refers to the panel's FeedList list; updateTimer_Tick reassigns it from there before
            /// each re-download.
            /// </summary>
            public ArrayList FeedListXml;
            private ProxyInfo proxyInfo;

            /// <summary>
            /// The language is copied once, so a later change to the panel's _language only takes
            /// effect when start builds a new getter.
            /// </summary>
            public XMLGetter(ArrayList _FeedList, string language, ProxyInfo proxyInfo)
            {
                xmldocG10 = null;
                superwichtig = null;
                XmlDocList = new ArrayList();
                update = false;
                FeedListXml = _FeedList;
                this._language = language;
                this.proxyInfo = proxyInfo;
            }

            /// <summary>
            /// Read only in myThreadStarter, to pick one of three fixed document pairs.
            /// </summary>
            public string _language;

            /// <summary>
            /// Thread entry point that runs the whole download synchronously and reports completion
            /// through update. Feed failures become null slots, and a failure in the fixed
            /// downloads is swallowed, so the flag is set at the end of every run that is not
            /// aborted.
            /// </summary>
            public void myThreadStarter()
            {
                // New documents each run, so the documents the panel already holds from the
                // previous run are not changed while this thread loads.
                superwichtig = new G10XmlDocument();
                xmldocG10 = new G10XmlDocument();

                // Releases the previous run's entries before the list is cleared; a null slot
                // makes the unboxing cast throw, and the empty catch passes over it.
                for (int i = 0; i < XmlDocList.Count; i++)
                {
                    try
                    {
                        XmlDocTag z = (XmlDocTag)XmlDocList[i];
                        z.xdoc = null;
                        z.tag = null;
                        XmlDocList[i] = null;
                    }
                    catch { }
                }
                XmlDocList.Clear();

                // A null result leaves each request on its default proxy setting; otherwise the
                // same proxy object is assigned to every request of this run.
                WebProxy px = TickerMethods.ProxyOn(proxyInfo);

                // Adds exactly one slot per feed, so index i of XmlDocList matches index i of
                // FeedListXml whether that feed was fetched, inactive or failed.
                for (int i = 0; i < FeedListXml.Count; i++)
                {
                    // Feeds is a struct, so each cast unboxes a copy from which active, link and
                    // tag are read.
                    if (((Feeds)FeedListXml[i]).active)
                    {
                        try
                        {
                            G10XmlDocument xmldoc = new G10XmlDocument();

                            // Any failure from here on, such as a malformed link, a timeout or XML
                            // that does not parse, goes to the catch and leaves a null slot.
                            WebRequest req = WebRequest.Create(((Feeds)FeedListXml[i]).link);
                            if (px != null)
                            {
                                // Use the proxy server from the uri
                                req.Proxy = px;
                            }
                            // Ten seconds for GetResponse, so one unreachable feed can hold the
                            // worker that long before the next feed is tried.
                            req.Timeout = 10000;
                            WebResponse resp = req.GetResponse();
                            Stream respStream = resp.GetResponseStream();

                            // The whole response is parsed into the document before the response
                            // is closed.
                            xmldoc.Load(respStream);
                            resp.Close();

                            // Pairs the document with the feed's tag; update later writes that tag
                            // as the "<tag> " prefix of every entry from this document.
                            XmlDocTag xmldoctag = new XmlDocTag(((Feeds)FeedListXml[i]).tag, xmldoc);
                            XmlDocList.Add(xmldoctag);
                        }
                        catch
                        {
                            XmlDocList.Add(null);
                        }
                    }
                    else
                    {
                        XmlDocList.Add(null);
                    }
                }

                // Both fixed documents share one try: a failure on the first skips the second, and
                // either failure leaves the affected document empty rather than null.
                try
                {
                    // Exact, case-sensitive match, so "DE" or "de-CH" fall through to the last
                    // branch.
                    if (_language == "de")
                    {
                        WebRequest req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/elvaviofeedde.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        WebResponse resp = req.GetResponse();
                        Stream respStream = resp.GetResponseStream();
                        xmldocG10.Load(respStream);
                        resp.Close();

                        req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/superwichtig.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        resp = req.GetResponse();
                        respStream = resp.GetResponseStream();
                        superwichtig.Load(respStream);
                        resp.Close();
                    }
                    else if (_language == "it")
                    {
                        WebRequest req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/elvaviofeedit.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        WebResponse resp = req.GetResponse();
                        Stream respStream = resp.GetResponseStream();
                        xmldocG10.Load(respStream);
                        resp.Close();

                        req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/superwichtigit.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        resp = req.GetResponse();
                        respStream = resp.GetResponseStream();
                        superwichtig.Load(respStream);
                        resp.Close();
                    }
                    else
                    {
                        WebRequest req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/elvaviofeeden.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        WebResponse resp = req.GetResponse();
                        Stream respStream = resp.GetResponseStream();
                        xmldocG10.Load(respStream);
                        resp.Close();

                        req = WebRequest.Create("http://www.tickerfeeds.example/Download/Elvavio/Ticker/superwichtigen.xml");
                        if (px != null)
                        {
                            // Use the proxy server from the uri
                            req.Proxy = px;
                        }
                        req.Timeout = 10000;
                        resp = req.GetResponse();
                        respStream = resp.GetResponseStream();
                        superwichtig.Load(respStream);
                        resp.Close();
                    }
                }
                catch (Exception)
                { }
                // Set last, so the UI side cannot see the flag before all three results are
                // assigned.
                update = true;
            }
        }

        //Klassen zur Sortierung des Tickers

        public class ZeitSortierer : IComparer
        {
            /// <summary>
            /// Three tiers: untagged texts (no leading "&lt;") go before tagged ones. Among tagged
            /// entries, dated entries go before undated ones with the newest date first, and
            /// undated entries are ordered by text. Two untagged entries compare as 0, and any
            /// exception, such as a non-Eintrag argument, also yields 0.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                int ergebnis = 0;

                try
                {
                    // True unless both texts begin with "<"; when neither does, neither inner
                    // branch matches and the result stays 0.
                    if (!(((Eintrag)x).text.StartsWith("<") && ((Eintrag)y).text.StartsWith("<")))                       //nicht beide beginnen mit "<"
                    {
                        if (!(((Eintrag)x).text.StartsWith("<")) && ((Eintrag)y).text.StartsWith("<"))                 //x beginnt nicht mit "<" und y schon -> x zuerst
                        {
                            ergebnis = -1;
                        }
                        else if (((Eintrag)x).text.StartsWith("<") && !(((Eintrag)y).text.StartsWith("<")))            //x beginnt mit "<" und y nicht -> y zuerst
                        {
                            ergebnis = 1;
                        }
                    }
                    else
                    {

                        if (((Eintrag)x).date != "")                                       //ist bei x überhaupt ein Zeitpunkt angegeben ???
                        {
                            if (((Eintrag)y).date != "")                                   //wenn ja ist auch bei y ein Zeitpunkt angegeben ???
                            {
                                try
                                {
                                    String zeit = ((Eintrag)x).date;
                                    int monat = 0; //nullte Stelle damit ein Exception geworfen wird falls ein Monat von oben nicht gefunden wurde

                                    // The date is read by position: for "Wed, 02 Oct 2002 13:05:09
                                    // GMT", characters 5-6 give day 02, 8-10 give "Oct", 12-15
                                    // give year 2002, and 17-18, 20-21 and 23-24 give 13, 05 and
                                    // 09. A one-digit day such as "Wed, 2 Oct" shifts every field,
                                    // and the month lookup then finds nothing.
                                    switch (zeit.Substring(8, 3))
                                    {
                                        case "Jan":
                                            monat = 1;
                                            break;
                                        case "Feb":
                                            monat = 2;
                                            break;
                                        case "Mar":
                                            monat = 3;
                                            break;
                                        case "Apr":
                                            monat = 4;
                                            break;
                                        case "May":
                                            monat = 5;
                                            break;
                                        case "Jun":
                                            monat = 6;
                                            break;
                                        case "Jul":
                                            monat = 7;
                                            break;
                                        case "Aug":
                                            monat = 8;
                                            break;
                                        case "Sep":
                                            monat = 9;
                                            break;
                                        case "Oct":
                                            monat = 10;
                                            break;
                                        case "Nov":
                                            monat = 11;
                                            break;
                                        case "Dec":
                                            monat = 12;
                                            break;
                                    }


                                    // Month 0, a string that is too short or a non-numeric field
                                    // makes this throw, and the catch below then treats the pair
                                    // as equal. The zone text after position 24 is ignored, so
                                    // dates from different zones compare by their written clock
                                    // values.
                                    DateTime datum1 = new DateTime(Convert.ToInt16(zeit.Substring(12, 4)), monat, Convert.ToInt16(zeit.Substring(5, 2)), Convert.ToInt16(zeit.Substring(17, 2)), Convert.ToInt16(zeit.Substring(20, 2)), Convert.ToInt16(zeit.Substring(23, 2)));

                                    zeit = ((Eintrag)y).date;
                                    monat = 0; //nullte Stelle damit ein Exception geworfen wird falls ein Monat von oben nicht gefunden wurde

                                    switch (zeit.Substring(8, 3))
                                    {
                                        case "Jan":
                                            monat = 1;
                                            break;
                                        case "Feb":
                                            monat = 2;
                                            break;
                                        case "Mar":
                                            monat = 3;
                                            break;
                                        case "Apr":
                                            monat = 4;
                                            break;
                                        case "May":
                                            monat = 5;
                                            break;
                                        case "Jun":
                                            monat = 6;
                                            break;
                                        case "Jul":
                                            monat = 7;
                                            break;
                                        case "Aug":
                                            monat = 8;
                                            break;
                                        case "Sep":
                                            monat = 9;
                                            break;
                                        case "Oct":
                                            monat = 10;
                                            break;
                                        case "Nov":
                                            monat = 11;
                                            break;
                                        case "Dec":
                                            monat = 12;
                                            break;
                                    }


                                    DateTime datum2 = new DateTime(Convert.ToInt16(zeit.Substring(12, 4)), monat, Convert.ToInt16(zeit.Substring(5, 2)), Convert.ToInt16(zeit.Substring(17, 2)), Convert.ToInt16(zeit.Substring(20, 2)), Convert.ToInt16(zeit.Substring(23, 2)));

                                    // Example: with x dated 01 Oct and y dated 02 Oct, datum2 is
                                    // later, CompareTo returns 1, and y sorts ahead of x.
                                    ergebnis = datum2.CompareTo(datum1);                       //je aktueller der Zeitstempel desto weiter vorne ist der Eintrag
                                }
                                catch
                                {
                                    ergebnis = 0;
                                }
                            }
                            else
                                if (((Eintrag)x).date != "")                               //bei x ist ein Zeitpunkt angegeben, bei y nicht 
                            {
                                ergebnis = -1;
                            }
                        }
                        else
                            if (((Eintrag)y).date != "")                               //bei y ist ein Zeitpunkt angegeben, bei x nicht
                        {
                            ergebnis = 1;
                        }
                        else                    //bei beiden ist noch kein Zeitpunkt angegeben (noch nie gelesen)
                        {
                            // String.CompareTo uses the current culture's rules, so the order of
                            // undated tagged entries can differ between cultures.
                            ergebnis = ((Eintrag)x).text.CompareTo(((Eintrag)y).text);
                        }
                    }
                }
                catch
                {
                    // Reached when a cast fails, for instance for an argument that is not an
                    // Eintrag; the pair is then reported as equal.
                    ergebnis = 0;
                }
                return ergebnis;
            }
        }

        public class AlphaSortierer : IComparer
        {
            /// <summary>
            /// Same untagged-first rule as ZeitSortierer; tagged entries are compared as whole
            /// strings with the culture-sensitive CompareTo, prefix included, so "&lt;news&gt; a"
            /// comes before "&lt;news&gt; b". This comparer has no catch, so an exception from a
            /// cast is not absorbed here.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                int ergebnis = 0;
                if (!(((Eintrag)x).text.StartsWith("<") && ((Eintrag)y).text.StartsWith("<")))                       //nicht beide beginnen mit "<"
                {
                    if (!(((Eintrag)x).text.StartsWith("<")) && ((Eintrag)y).text.StartsWith("<"))                 //x beginnt nicht mit "<" und y schon -> x zuerst
                    {
                        ergebnis = -1;
                    }
                    else if (((Eintrag)x).text.StartsWith("<") && !(((Eintrag)y).text.StartsWith("<")))            //x beginnt mit "<" und y nicht -> y zuerst
                    {
                        ergebnis = 1;
                    }
                }
                else
                {
                    ergebnis = ((Eintrag)x).text.CompareTo(((Eintrag)y).text);
                }
                return ergebnis;
            }
        }

        public class RandSortierer : IComparer
        {
            /// <summary>
            /// Same untagged-first rule; tagged entries are ordered by text length, shortest first,
            /// and equal lengths compare as 0. Example: "&lt;a&gt; xy" (6 characters) sorts before
            /// "&lt;a&gt; xyz" (7).
            /// </summary>
            public int Compare(Object x, Object y)
            {
                int ergebnis = 0;
                if (!(((Eintrag)x).text.StartsWith("<") && ((Eintrag)y).text.StartsWith("<")))                       //nicht beide beginnen mit "<"
                {
                    if (!(((Eintrag)x).text.StartsWith("<")) && ((Eintrag)y).text.StartsWith("<"))                 //x beginnt nicht mit "<" und y schon -> x zuerst
                    {
                        ergebnis = -1;
                    }
                    else if (((Eintrag)x).text.StartsWith("<") && !(((Eintrag)y).text.StartsWith("<")))            //x beginnt mit "<" und y nicht -> y zuerst
                    {
                        ergebnis = 1;
                    }
                }
                else
                {
                    int l1 = ((Eintrag)x).text.Length;
                    ergebnis = l1.CompareTo(((Eintrag)y).text.Length);
                }
                return ergebnis;
            }
        }


        public delegate void TPositionChangedHandler(object sender, EventArgs e);
        
        /// <summary>
        /// Wird gefeuert sobald die Position des Tickers einen bestimmten Wert erreicht hat
        /// </summary>
        public event TPositionChangedHandler TPositionChanged;
        /// <summary>
        /// Called by update, labeltimer_Tick and fadetimer_Tick, always with null event data, when
        /// the reported front or last label index changes.
        /// </summary>
        protected virtual void OnTPositionChanged(EventArgs e)       
        {
            TPositionChanged(this, e);
        }

        public delegate void MouseOverLinkHandler(object sender, EventArgs e);
        /// <summary>
        /// Wird gefeuert, sobald der Mouse an einen Link stosst
        /// </summary>
        public event MouseOverLinkHandler MouseOverLink;
        /// <summary>
        /// Raised on both MouseEnter and MouseLeave of a link label when StopOnHover is set, each
        /// time with null data, so the arguments do not tell a handler which of the two happened.
        /// </summary>
        protected virtual void OnMouseOverLink (EventArgs e)       
        {
            MouseOverLink(this, e);
        }

        public delegate void UpdateTimerHandler(object sender, EventArgs e);
        /// <summary>
        /// Wird gefeuert sobald der im XML-File startende Ticker fertig ist
        /// </summary>
        public event UpdateTimerHandler UpdateTimer;
        /// <summary>
        /// Raised once per completed download, right after update has rebuilt the labels; it is
        /// skipped when there are no subscribers.
        /// </summary>
        protected virtual void OnUpdateTimer(EventArgs e) 
        {
            if (UpdateTimer != null)
            { UpdateTimer(this, e); }
        }


        //--------------------------------------- Parameter --------------------------------------------

        private ProxyInfo proxyInfo;

        /// <summary>
        /// Used for every separator label, for entries without a font of their own, and for the
        /// start label.
        /// </summary>
        private Font font;
        /// <summary>
        /// Drives scrolling; its Interval is exposed as Speed, and it runs only in ticking mode.
        /// </summary>
        public Timer labeltimer;
        /// <summary>
        /// Recreated on each of its own ticks: the first instance fires after one second, and later
        /// ones after UpdateInterval minutes.
        /// </summary>
        private Timer updateTimer;
        /// <summary>
        /// Drives fade mode; its Interval doubles as state, where 30 means an animation is running
        /// and any other value means the hold between fades.
        /// </summary>
        public Timer fadetimer;
        /// <summary>
        /// Samples processor load once a second so the panel can switch between the two display
        /// modes.
        /// </summary>
        public Timer cputimer;
        /// <summary>
        /// Polls the worker's completion flag every 500 ms and stops itself after taking over a
        /// result.
        /// </summary>
        private Timer threadTimer;

        /// <summary>
        /// Read by the MouseEnter and MouseLeave handlers, which are attached only to labels with a
        /// link, so hovering over plain text never pauses the ticker.
        /// </summary>
        [Category("Ticker"), Description("Wenn true, dann stopt der Ticker, wenn man mit der Mouse über einen Text fährt")]
        public bool StopOnHover
        {
            set
            {
                stopOnHover = value;
            }
            get
            {
                return stopOnHover;
            }
        }

        /// <summary>
        /// Applied only to link labels, and only when update builds them, so a new cursor shows
        /// after the next update.
        /// </summary>
        [Category("Ticker"), Description("Bestimmt das Aussehen des Cursors über den Links")]
        public Cursor LinkCursor
        {
            set
            {
                cursor = value;
            }
            get
            {
                return cursor;
            }
        }

        /// <summary>
        /// Gap in pixels between consecutive labels in ticking mode, added on top of the 10 pixels
        /// of padding each label gets beyond its measured text width.
        /// </summary>
        [Category("Ticker"), Description("Bestimmt den Abstand zwischen den Texten und dem Trenner")]
        public int Abstand
        {
            set
            {
                abstand = value;
            }
            get
            {
                return abstand;
            }
        }

        /// <summary>
        /// Takes effect on the next update, because existing labels keep the font they were built
        /// with.
        /// </summary>
        [Category("Ticker"), Description("Bestimmt die Standard-Schrift der Texte (wird überschrieben falls im XML File andere Angaben sind)")]
        public Font TickerFont
        {
            set
            {
                font = value;
            }
            get
            {
                return font;
            }
        }

        /// <summary>
        /// Milliseconds per movement step; with the default 20 ms and step 1 the text moves roughly
        /// 50 pixels per second. Windows Forms timers reject intervals below 1.
        /// </summary>
        [Category("Ticker"), Description("Bestimmt die Geschwindigkeit; Zeitliches Intervall in ms zwischen den Pixelverschwiebungen; je grösser desto langsamer")]
        public int Speed
        {
            set
            {
                labeltimer.Interval = value;
            }
            get
            {
                return labeltimer.Interval;
            }
        }

        /// <summary>
        /// Read only when updateTimer ticks, to size its replacement, so a change applies from the
        /// interval after the current one. It must be at least 1, because the timer interval is
        /// 60000 times this value.
        /// </summary>
        [Category("Ticker"), Description("Dauer in Minuten zwischen automatischen Updates des XML-Files")]
        public int UpdateInterval
        {
            set
            {
                updateInterval = value;
            }
            get
            {
                return updateInterval;
            }
        }

        //-------------------------------------------------------------------------------------------------

        /// <summary>
        /// Konstruktor des Tickers
        /// </summary>
        public TickerPanel(ProxyInfo proxyInfo)
		{
            // Handed to each XMLGetter that start creates.
            this.proxyInfo = proxyInfo;

            // The container owns the timers and the tooltip, so disposing it in Dispose frees them
            // together.
            components = new System.ComponentModel.Container();

            // 3000 ms matches fadeSpeed below; fade mode treats any interval other than 30 as the
            // hold phase.
            fadetimer = new Timer(components);    //den Timer initialisieren
            fadetimer.Interval = 3000;
            fadetimer.Tick += new EventHandler(this.fadetimer_Tick); //Zeittick wird behandelt

            labeltimer = new Timer(components);    //den Timer initialisieren
            labeltimer.Interval = 20;
            labeltimer.Tick += new EventHandler(this.labeltimer_Tick); //Zeittick wird behandelt

            // One second only for the first tick, after which updateTimer_Tick replaces this timer
            // with a minute-based one. Because it starts together with the first download in
            // start, a download still running after one second is aborted and restarted by that
            // tick.
            updateTimer = new Timer(components);    //den Timer initialisieren
            updateTimer.Interval = 1000;
            updateTimer.Tick += new EventHandler(this.updateTimer_Tick); //Zeittick wird behandelt

            cputimer = new Timer(components);    //den Timer initialisieren
            cputimer.Interval = 1000;
            cputimer.Tick += new EventHandler(this.cputimer_Tick); //Zeittick wird behandelt

            threadTimer = new Timer(components);    //den Timer initialisieren
            threadTimer.Interval = 500;
            threadTimer.Tick += new EventHandler(this.threadTimer_Tick); //Zeittick wird behandelt


            // Kept for the panel's lifetime and used only to measure label text in update;
            // creating it here forces the panel's window handle to exist.
            zeichner = this.CreateGraphics(); //Zeichenkontext erstellen

            font = new Font("Arial", 10);
            TickerBackColor= Color.White;
            this.BackColor=TickerBackColor;
            FontColor = Color.Black;
            cursor = Cursors.Hand;

            myList = new ArrayList();
            XmlList = new ArrayList();

            // Pausing on hover is on by default.
            stopOnHover = true;
            //tooltip
            tooltip = new ToolTip(components);
            // Tooltips appear after 10 ms and stay for 10 seconds; AutomaticDelay is set first
            // because setting it also resets the other three delays, which the following lines
            // then override.
            tooltip.AutomaticDelay = 30;
            tooltip.AutoPopDelay = 10000;
            tooltip.InitialDelay = 10;
            tooltip.ReshowDelay = 10;
            tooltip.ShowAlways = true;
            // Defaults: a 20-pixel gap between labels and one minute between downloads.
            abstand = 20;
            updateInterval = 1;

            //Eventhandlers hinzufügen
            this.Resize+=new EventHandler(this.TickerPanel_Resize);
            // Visibility decides which timers run; see TickerPanel_VisibleChanged.
            this.VisibleChanged += new EventHandler(this.TickerPanel_VisibleChanged);
            this.Disposed += new EventHandler(this.TickerPanel_Disposed);
            position = 0;
            FeedList = new ArrayList();
            // Separator text; TickerPanel_MouseDown also matches it when fade mode has wrapped
            // label texts in it.
            trenner = "+++++";
            // The ticker starts in scrolling mode, moving right to left, one pixel per step, with
            // alphabetical sorting (sortingMode 1 below).
            tickingMode = true;
            step = 1;
            rechtsnachlinks = true;
            // The CPU usage helper is created once and queried by cputimer_Tick.
            cpu = Org.Mentalis.Utilities.CpuUsage.Create();

            // oldSpeed 0 means no scroll interval is saved, and g10Feed on includes the first
            // fixed document in update.
            oldSpeed = 0;
            g10Feed = true;
            PosAnzeige = 0;
            fadeSpeed = 3000;

            cpuCounter = 0;
            wasTicking = false;
            sortingMode = 1;
		}

        /// <summary>
        /// Wird vom Konstruktor aufgerufen, wenn der Ticker erstmalig gestartet wird.
        /// </summary>
        public void start(string Language)
        {
            // The XMLGetter created below copies this value, so it fixes the language for every
            // download of this start.
            this._language = Language;
            // Replaces any earlier start label, so repeated calls leave only one.
            if (startLabel != null)
            {
                startLabel.Dispose();
                startLabel = null;
            }
            startLabel = new Label();
            startLabel.Location = new System.Drawing.Point(0, 0);
            startLabel.Size = this.Size;
            startLabel.Dock = DockStyle.Fill;
            startLabel.Font = font;
            // myRM must be assigned before start is called, since the label text is looked up
            // through it here.
            startLabel.Text = myRM.GetString("TickerPanel.StartLabel");
            startLabel.TextAlign = ContentAlignment.MiddleCenter;
            startLabel.BackColor = TickerBackColor;
            startLabel.Visible = true;
            // This label covers the panel until update hides it, and updateTimer_Tick shows it
            // again during each re-download.
            this.Controls.Add(startLabel);
            
            // The getter holds the FeedList reference itself, so feeds added to that list before
            // the worker reads it are downloaded.
            getXML = new XMLGetter(FeedList, _language, proxyInfo);
            // Runs the downloads off the UI thread; Dispose and the Disposed handler abort it if
            // it is still alive.
            myThread = new Thread(new ThreadStart(getXML.myThreadStarter));
            myThread.Start();
            // threadTimer stops itself after taking over the result, while updateTimer and
            // cputimer keep running.
            threadTimer.Start();
            updateTimer.Start(); //Updatetimer starten
            cputimer.Start();    //CPU-Timer starten

        }

        /// <summary>
        /// Stopped den Ticker (für den Versteckten Modus).
        /// </summary>
        public void stop()
        {
            // Pauses both display modes but leaves the download, polling and CPU timers alone;
            // showing the panel restarts the matching display timer through
            // TickerPanel_VisibleChanged.
            labeltimer.Stop();
            fadetimer.Stop();


        }

        //--------------------------------------------------------------------------------------------------

        /// <summary>
        /// Variable die bestimmt, um wieviel Pixel der Ticker auf der X-Achse von Frame zu Frame bewegt wird.
        /// </summary>
        public int step=1;     //Schrittweite der Bewegung 

        /// <summary>
        /// Feeds values; each active one is downloaded, and their order sets the order of the
        /// XmlList slots.
        /// </summary>
        public ArrayList FeedList; //Liste mit allen Feeds
        /// <summary>
        /// Liste mit alle Einträgen auf den Ticker
        /// </summary>
        public ArrayList myList;            
        /// <summary>
        /// Copied into the separator labels at each update; the fallback for an empty result resets
        /// it to "+++++".
        /// </summary>
        public string trenner = "+++++";

        /// <summary>
        /// Background for the panel, the start label and every ticker label, applied at the next
        /// update.
        /// </summary>
        public Color TickerBackColor;
        /// <summary>
        /// Default text colour; an entry colour other than Black overrides it.
        /// </summary>
        public Color FontColor;
        /// <summary>
        /// true scrolls and false fades; update reads it, and cputimer_Tick flips it before calling
        /// update.
        /// </summary>
        public bool tickingMode;
        /// <summary>
        /// true moves labels leftwards and advances position; false moves them rightwards and walks
        /// position backwards.
        /// </summary>
        public bool rechtsnachlinks;
        private Org.Mentalis.Utilities.CpuUsage cpu;
        /// <summary>
        /// 0 sorts by date, 1 alphabetically, and any other value by text length; read by update.
        /// </summary>
        public int sortingMode;

        //--------------------------------------------------------------------------------------------------

        /// <summary>
        /// Updated mit den vorhandenen Strukturen im XML-File den Ticker.
        /// </summary>
        public void update()
        {
            // Rebuilds myList and all labels from the current documents, then restarts the display
            // mode chosen by tickingMode. Entries come from three sources in this order: the
            // per-feed documents in XmlList, the first fixed document when g10Feed is set, and
            // superwichtig. Each feed and each source has its own try, so one failure skips only
            // that part.
            Eintrag eintrag = new Eintrag("");

            //MyList mit leeren Werten initialisieren
//-------------------aktualisieren der TickerListe-----------------------------
            for (int i = 0; i < myList.Count; i++)
            {
                myList[i] = null;
                }
            myList.Clear();
//-----------------------------------------------------------------------------

            string eintr1;

            //Eigene Elemente laden (von der Webseite)

            for (int k = 0; k < XmlList.Count; k++)
            {
                // A null slot throws on the unboxing cast below, and only that feed is skipped.
                try
                {
                    eintr1 = "";
                    // eintr1 becomes the text of the first pubDate element anywhere in the
                    // document, in document order, or stays empty; entries without their own date
                    // take it.
                    try
                    {
                        XmlDocTag xmldoctag = (XmlDocTag)XmlList[k];
                        eintr1 = xmldoctag.xdoc.GetElementsByTagName("pubDate")[0].InnerText;  //gibt es einen Zeitstempel auf der Website
                    }//auslesen des Zeitstempels der Feedliste 
                    catch { }
                    XmlDocTag xmldoctag2 = (XmlDocTag)XmlList[k];
                    // item elements are used when present; only when there are none are Eintrag
                    // elements read, so a document holding both yields only its items.
                    XmlNodeList eintraege = xmldoctag2.xdoc.GetElementsByTagName("item");                               //ist das Tickerfeed im RSS Format verfasst vorhanden?                   
                    if (eintraege.Count == 0)
                    {
                        XmlDocTag xmldoctag3 = (XmlDocTag)XmlList[k];                                                        
                        eintraege = xmldoctag3.xdoc.GetElementsByTagName("Eintrag"); //auf "Standard" Ticker XML-Format Eintrag überprüfen (wenn alles nichts gefunden wird ist der Schleifenzähler 0 und wird nie ausgeführt
                    }

                    for (int i = 0; i < eintraege.Count; i++)
                    {
                        // ChildNodes includes text and comment nodes; their names match no case
                        // below, so they are ignored.
                        XmlNodeList entry = eintraege[i].ChildNodes;                        //alle Unterelemente des Eintrages (item oder Eintrag) auslesen
                        // A fresh entry per element, so values from the previous element do not
                        // carry over.
                        eintrag = new Eintrag("");
                        for (int j = 0; j < entry.Count; j++)
                        {
                            // IsInterned returns the pooled copy of a name equal to any string
                            // literal of the program, each case label included, and null
                            // otherwise; switch compares by value, so matching names still match
                            // and null matches no case. Names are case-sensitive, so "Title" does
                            // not match "title".
                            switch (string.IsInterned(entry[j].Name))
                            {
                                case "title":                                              //wenn der Eintrag im Format item steht, wird die Überschrift dazu gelesen
                                    {
                                        XmlDocTag xmldoctag4 = (XmlDocTag)XmlList[k];
                                        // Example: tag "news" and title "Rain" give "<news> Rain";
                                        // the leading "<" is what the comparers use to tell feed
                                        // entries from untagged ones.
                                        eintrag.text="<" + xmldoctag4.tag + "> " +entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                    }
                                    break;
                                case "link":                                              //dasselbe mit den Links
                                    {
                                        eintrag.link = entry[j].InnerText;  
                                                                   
                                    }
                                    break;
                                case "description":                                              //dasselbe mit den Descriptions
                                    {
                                        eintrag.tooltip = entry[j].InnerText;

                                    }
                                    break;
                                case "pubDate":                                              //dasselbe mit puplish Date
                                    {
                                        eintrag.date = entry[j].InnerText; 

                                    }
                                    break;

                                case "Text":                                              //wenn der Eintrag im Format Eintrag steht, wird der Text dazu gelesen
                                    {
                                        XmlDocTag xmldoctag8 = (XmlDocTag)XmlList[k];
                                        eintrag.text = "<" + xmldoctag8.tag + "> " + entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                    }
                                    break;
                                case "Link":                                              //dasselbe mit den Links
                                    {
                                        eintrag.link = entry[j].InnerText;

                                    }
                                    break;
                                case "Tooltip":                                              //dasselbe mit den Descriptions
                                    {
                                        eintrag.tooltip = entry[j].InnerText;

                                    }
                                    break;

                                case "Font":                                              //wenn der Eintrag wie oben verschiedene Fonts und Farben enthält werden diese ausgelesen
                                    {
                                        try
                                        {
                                            // The last child holds the size and the first child
                                            // the family name; with a single child both come from
                                            // that same node.
                                            string sz = entry[j].LastChild.InnerText;
                                            // Both separators become the culture's decimal
                                            // separator, so "10.5" and "10,5" both parse; under a
                                            // culture using "," the string becomes "10,5". A value
                                            // such as "1.000,5" ends up with two separators and
                                            // fails to parse.
                                            if (sz.IndexOf(",") >= 0 || sz.IndexOf(".") >= 0)
                                            {
                                                string sep = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                                sz = sz.Replace(",", sep);
                                                sz = sz.Replace(".", sep);
                                            }
                                            // A failure in parsing or in creating the font is
                                            // swallowed, and the entry keeps a null font.
                                            eintrag.font = new Font(entry[j].FirstChild.InnerText, (float)Convert.ToDouble(sz));
                                        }
                                        catch { }
                                        break;
                                    }
                                case "Color":
                                    {
                                        try
                                        {
                                            // The text is taken as a colour name such as "Red".
                                            eintrag.color = Color.FromName(entry[j].InnerText);
                                        }
                                        catch { }
                                        break;
                                    }
                            }
                        }
                        if (eintrag.date == "")             //wenn beim Eintrag kein Datum angegeben ist, wird das der Zeitstempel des Feeds angenommen (oder "" wenn kein Zeitstempel des Feeds vorhanden ist
                        {
                            eintrag.date = eintr1;
                        }
                        myList.Add(eintrag);
                    }
                }
                catch { }
            }



            //Elvavio Elemente laden

            if (g10Feed)
            {
                 
                    try
                    {
                        // This document's entries get a fixed tag instead of a feed tag and no
                        // date, since pubDate is not read in this block.
                        XmlNodeList eintraege = xdocG10.GetElementsByTagName("item");                               //ist das Tickerfeed im RSS Format verfasst vorhanden?                   
                        if (eintraege.Count == 0)
                        {
                            eintraege = xdocG10.GetElementsByTagName("Eintrag"); //auf "Standard" Ticker XML-Format Eintrag überprüfen (wenn alles nichts gefunden wird ist der Schleifenzähler 0 und wird nie ausgeführt
                        }

                        for (int i = 0; i < eintraege.Count; i++)
                        {
                            XmlNodeList entry = eintraege[i].ChildNodes;                        //alle Unterelemente des Eintrages (item oder Eintrag) auslesen
                            eintrag = new Eintrag("");
                            for (int j = 0; j < entry.Count; j++)
                            {
                                switch (string.IsInterned(entry[j].Name))
                                {
                                    case "title":                                              //wenn der Eintrag im Format item steht, wird die Überschrift dazu gelesen
                                        {
                                            eintrag.text = "<" + "Ticker" + "> " + entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                            // The second assignment overwrites the first, so this
                                            // feed is always tagged "<Elvavio>".
                                            eintrag.text = "<" + "Elvavio" + "> " + entry[j].InnerText;
                                        }
                                        break;
                                    case "link":                                              //dasselbe mit den Links
                                        {
                                            eintrag.link = entry[j].InnerText;
                                        }
                                        break;
                                    case "description":                                              //dasselbe mit den Descriptions
                                        {
                                            eintrag.tooltip = entry[j].InnerText;
                                        }
                                        break;

                                    case "Font":                                              //wenn der Eintrag wie oben verschiedene Fonts und Farben enthält werden diese ausgelesen
                                        {
                                            try
                                            {
                                                string sz = entry[j].LastChild.InnerText;
                                                if (sz.IndexOf(",") >= 0 || sz.IndexOf(".") >= 0)
                                                {
                                                    string sep = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                                    sz = sz.Replace(",", sep);
                                                    sz = sz.Replace(".", sep);
                                                }
                                                eintrag.font = new Font(entry[j].FirstChild.InnerText, (float)Convert.ToDouble(sz));
                                            }
                                            catch { }
                                            break;
                                        }
                                    case "Color":
                                        {
                                            try
                                            {
                                                eintrag.color = Color.FromName(entry[j].InnerText);
                                            }
                                            catch { }
                                            break;
                                        }
                                    case "Text":                                              //wenn der Eintrag im Format Eintrag steht, wird der Text dazu gelesen
                                        {
                                            eintrag.text = "<" + "Ticker" + "> " + entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                            eintrag.text = "<" + "Elvavio" + "> " + entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                        }
                                        break;
                                    case "Link":                                              //dasselbe mit den Links
                                        {
                                            eintrag.link = entry[j].InnerText;
                                        }
                                        break;
                                    case "Tooltip":                                              //dasselbe mit den Descriptions
                                        {
                                            eintrag.tooltip = entry[j].InnerText;
                                        }
                                        break;
                                }
                            }

                            myList.Add(eintrag);
                        }
                    }
                    catch { }
                
            }
                //Unwichtige Elemente (Elvavio News)
                try
                {
                    // superwichtig entries get no tag prefix, so all three comparers put them
                    // before every tagged entry, and they carry no date. This block is outside the
                    // g10Feed check and runs on every update.
                    XmlNodeList eintraege = superwichtig.GetElementsByTagName("item");                               //ist das Tickerfeed im RSS Format verfasst vorhanden?                   
                    if (eintraege.Count == 0)
                    {
                        eintraege = superwichtig.GetElementsByTagName("Eintrag"); //auf "Standard" Ticker XML-Format Eintrag überprüfen (wenn alles nichts gefunden wird ist der Schleifenzähler 0 und wird nie ausgeführt
                    }

                    for (int i = 0; i < eintraege.Count; i++)
                    {
                        XmlNodeList entry = eintraege[i].ChildNodes;                        //alle Unterelemente des Eintrages (item oder Eintrag) auslesen
                        eintrag = new Eintrag("");
                        for (int j = 0; j < entry.Count; j++)
                        {
                            switch (string.IsInterned(entry[j].Name))
                            {
                                case "title":                                              //wenn der Eintrag im Format item steht, wird die Überschrift dazu gelesen
                                    {
                                        // The title is used without a prefix; a title that itself
                                        // starts with "<" is sorted like a tagged entry.
                                        eintrag.text = entry[j].InnerText; 
                                    }
                                    break;
                                case "link":                                              //dasselbe mit den Links
                                    {
                                        eintrag.link = entry[j].InnerText;
                                    }
                                    break;
                                case "description":                                              //dasselbe mit den Descriptions
                                    {
                                        eintrag.tooltip = entry[j].InnerText;
                                    }
                                    break;

                                case "Font":                                              //wenn der Eintrag wie oben verschiedene Fonts und Farben enthält werden diese ausgelesen
                                    {
                                        try
                                        {
                                            string sz = entry[j].LastChild.InnerText;
                                            if (sz.IndexOf(",") >= 0 || sz.IndexOf(".") >= 0)
                                            {
                                                string sep = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                                                sz = sz.Replace(",", sep);
                                                sz = sz.Replace(".", sep);
                                            }
                                            eintrag.font = new Font(entry[j].FirstChild.InnerText, (float)Convert.ToDouble(sz));

                                        }
                                        catch { }
                                        break;
                                    }
                                case "Color":
                                    {
                                        try
                                        {
                                            eintrag.color = Color.FromName(entry[j].InnerText);
                                        }
                                        catch { }
                                        break;
                                    }
                                case "Text":                                              //wenn der Eintrag im Format Eintrag steht, wird der Text dazu gelesen
                                    {
                                        eintrag.text = entry[j].InnerText; //wenn mehrere Überschriften zu einem Eintrag eingebunden wurden wird nur die letzte angenommen
                                    }
                                    break;
                                case "Link":                                              //dasselbe mit den Links
                                    {
                                        eintrag.link = entry[j].InnerText;
                                    }
                                    break;
                                case "Tooltip":                                              //dasselbe mit den Descriptions
                                    {
                                        eintrag.tooltip = entry[j].InnerText;
                                    }
                                    break;
                            }
                        }

                        myList.Add(eintrag);
                    }
                }
                catch { }
            

            // Reached only when every source produced nothing; this fallback keeps myList
            // non-empty, so the label array built below has at least two elements.
            if (myList.Count == 0)                                          //falls im Tickerfeed nichts enthalten ist wird etwas geladen
            {
                trenner = "+++++";

                string tempsize;
                try
                {
                    tempsize = "<" + "Ticker" + "> ";
                    tempsize = "<" + "Elvavio" + "> ";
                    eintrag = new Eintrag("");
                    // Texts come from the resource manager; if myRM is null or a lookup throws,
                    // the catch replaces whatever was added with built-in German messages.
                    eintrag.text = tempsize + myRM.GetString("TickerPanel.Offline1");
                    myList.Add(eintrag);

                    tempsize = "<" + "Ticker" + "> ";
                    tempsize = "<" + "Elvavio" + "> ";
                    eintrag = new Eintrag("");
                    eintrag.text = tempsize + myRM.GetString("TickerPanel.Offline2");
                    myList.Add(eintrag);

                    tempsize = "<" + "Ticker" + "> ";
                    tempsize = "<" + "Elvavio" + "> ";
                    eintrag = new Eintrag("");
                    eintrag.text = tempsize + myRM.GetString("TickerPanel.Offline3");
                    myList.Add(eintrag);
                }
                catch
                {
                    // Removes any localized entries added before the exception, so the built-in
                    // messages never mix with them.
                    myList.Clear();
                    eintrag = new Eintrag("");
                    eintrag.text = "Es konnte keine Verbindung hergestellt werden";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Für einen neuen Verbindungsversuch wählen Sie über das Rechtsklick Menü 'Inhalt erneuern'";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Kennen Sie schon die Möglichkeiten des Dockings?";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Beispiele für Docking finden Sie unter Optionen - Fenster Anordnung";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Diesen Ticker können Sie auch extern laufen lassen ohne das Suchfenster";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Für den externen Modus klicken Sie einfach auf den Knopf rechts im Ticker";
                    myList.Add(eintrag);
                    eintrag = new Eintrag("");
                    eintrag.text = "Beachten Sie auch die zahlreichen Optionen im Rechtsklick Menü im Ticker";
                    myList.Add(eintrag);
                }
            }





            //Ticker neu anzeigen
            labeltimer.Stop();
            // Both motion timers are stopped first so no tick touches labels while they are
            // replaced; length is then summed again from the new label widths.
            fadetimer.Stop();
            length = 0;
            // The loop has no end condition: it stops when the index passes the array end or
            // labels is still null, and the empty catch absorbs that exception.
            try//Label entfernen
            {
                for (int i=0;;i++)
                {
                this.Controls.Remove(labels[i]);
                }
                }
            catch
            { }
            // Sorting happens after all sources are collected, so entries from different sources
            // mix; in the default mode 1 the untagged superwichtig entries come first.
            switch(sortingMode)     //Tickersortierung gemäss eingestelltem Modus
            {
                case 0: myList.Sort(new ZeitSortierer());
                    break;
                case 1: myList.Sort(new AlphaSortierer());
                    break;
                default: myList.Sort(new RandSortierer());      //im Zweifel "Zufall"
                    break;
            }
            // The old labels were removed from Controls above and are disposed here before the new
            // array is built.
            if (labels != null)
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    try
                    {
                        labels[i].Dispose();
                        labels[i] = null;                     //ausserhalb des Tickers werden auch nicht mehr verwendete Labels gelöscht
                    }
                    catch { }
                }
                labels = null;
            }
            // Two labels per entry: even index i holds the text of myList[i / 2], and odd index i
            // + 1 holds the separator. Three entries give six labels, with texts at 0, 2 and 4.
            labels = new Label[myList.Count * 2]; //Anzahl Labels bestimmen
            for (int i = 0; i < labels.Length; i += 2)
            {
                labels[i] = new Label();         //2 Labels für einen Eintrag (das erste Label kriegt eine Information mit, ist es ein Link oder nicht, das zweite enthält einfach einen Streifen

                if (((Eintrag)myList[i / 2]).font != null)                                                            //falls im Eintrag selber ein Font bestimmt wird
                {
                    labels[i].Font = ((Eintrag)myList[i / 2]).font;
                }
                else
                {
                    labels[i].Font = font;  //ansonsten den vom benutzer bestimmten verwenden
                }
                labels[i].Text = ((Eintrag)myList[i / 2]).text;
                // Width is the measured text width plus 10 pixels, cast to int; a measurement of
                // 143.6 gives 153. Height is the font's line height.
                labels[i].Size = new System.Drawing.Size((int)zeichner.MeasureString(labels[i].Text, labels[i].Font).Width + 10,
                    labels[i].Font.Height); ;

                labels[i].ForeColor = FontColor; //bestimmt die Frabe auf die von der Anwendung bestimmte Farbe
                // Because Black means "no colour given", an entry explicitly coloured Black still
                // shows in FontColor.
                if (((Eintrag)myList[i / 2]).color != Color.Black)                                                  //falls im Eintrage selber vin Color angegeben ist
                {
                    labels[i].ForeColor = ((Eintrag)myList[i / 2]).color;
                }

                // Each label starts just past the right edge, vertically centred: a 30-pixel panel
                // and a 16-pixel font give y = 7. labeltimer_Tick then pulls the labels in one by
                // one.
                labels[i].Location = new Point(Width, (int)((Height - labels[i].Font.Height) / 2));
                length += labels[i].Width;
                labels[i].BackColor = TickerBackColor;
                labels[i].TextAlign = ContentAlignment.MiddleCenter;
                labels[i].Dock = DockStyle.None;
                labels[i].Visible = true;

                // Only entries with a link get the click and hover handlers and the link cursor;
                // plain entries ignore the mouse.
                if (((Eintrag)myList[i / 2]).link != "")
                {
                    labels[i].Cursor = cursor;
                    labels[i].MouseDown += new MouseEventHandler(this.TickerPanel_MouseDown);
                    labels[i].MouseEnter += new EventHandler(this.TickerPanel_MouseEnter);
                    labels[i].MouseLeave += new EventHandler(this.TickerPanel_MouseLeave);
                }
                // Tooltips do not depend on the link, so a plain entry can still show one.
                if (((Eintrag)myList[i / 2]).tooltip != "")
                {
                    tooltip.SetToolTip(labels[i], ((Eintrag)myList[i / 2]).tooltip);
                }

                this.Controls.Add(labels[i]);
                //Trenner
                labels[i + 1] = new Label();
                // Separators use the panel font and FontColor, not per-entry settings.
                labels[i + 1].Font = font;
                labels[i + 1].Text = trenner;
                labels[i + 1].Size = new System.Drawing.Size((int)zeichner.MeasureString(trenner, font).Width + 10, font.Height);
                labels[i + 1].ForeColor = FontColor;
                labels[i + 1].Location = new Point(Width, (int)((Height - font.Height) / 2));
                length += labels[i + 1].Width;
                labels[i + 1].BackColor = TickerBackColor;
                labels[i + 1].TextAlign = ContentAlignment.MiddleCenter;
                labels[i + 1].Dock = DockStyle.None;
                labels[i + 1].Visible = true;
                this.Controls.Add(labels[i + 1]);
            }
            this.BackColor = TickerBackColor;
            // Label 0 becomes the front label in both modes.
            position = 0;       //position des Tickers auf 0 stellen
            // Fade mode turns every label, separators included, into a full-panel label whose text
            // is trenner, three spaces, the text, three spaces, trenner; TickerPanel_MouseDown
            // recognises that wrapped form. Only label 0 starts visible, and fadetimer_Tick moves
            // in steps of two, so separators are not shown.
            if (tickingMode == false)       //wenn Fademode
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    labels[i].Visible = false;
                    labels[i].Text = trenner + "   " + labels[i].Text + "   " + trenner;
                    labels[i].Location = new Point(0, 0);
                    labels[i].Size = this.Size;
                    labels[i].Dock = DockStyle.Fill;
                }
                labels[0].Visible = true;
                fadetimer.Start();
            }
            else//if tickingmode==true
            {
                labeltimer.Start();
            }
            // start must have run first, because this hides the label it created.
            startLabel.Visible = false;
            // A hidden panel keeps its new labels, but the motion timer just started is stopped
            // again.
            if (!this.Visible)
            {
                this.stop();
            }
            // Tells listeners that the front label has been reset to index 0.
            OnTPositionChanged(null);
        }

            
        /// <summary>
        /// Sum of all label widths, computed again by update.
        /// </summary>
        private int length;

        /// <summary>
        /// Das Objekt des Zeichenkontext.
        /// </summary>
		private Graphics zeichner;

        /// <summary>
        /// Das Komponenten Objekt.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        Cursor cursor;

        bool stopOnHover;
        /// <summary>
        /// One ToolTip component shared by all labels and owned by components.
        /// </summary>
        ToolTip tooltip;
        /// <summary>
        /// Die Array in dem die Label enthalten sind.
        /// </summary>
		public Label[] labels;

        /// <summary>
        /// Abstand zwischen zwei Labels.
        /// </summary>
        int abstand;
        /// <summary>
        /// Full-panel label shown while a download runs; start creates it and update hides it.
        /// </summary>
        public Label startLabel;

        /// <summary>
        /// die handelsüblichen Überfunktionen ...:-)...
        /// </summary>
		protected override void Dispose( bool disposing )
		{
            // A download still in progress is aborted before the components, including all timers,
            // are disposed.
            if (myThread.IsAlive==true)
            {
                myThread.Abort();

            }
            if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The panel's copies of the worker's results, assigned by threadTimer_Tick just before
        /// update. XmlList starts as an empty list and afterwards refers to the worker's own
        /// XmlDocList object.
        /// </summary>
        G10XmlDocument xdocG10;

        G10XmlDocument superwichtig;

        ArrayList XmlList;

        /// <summary>
        /// Inside TickerPanel the name XmlDocTag means this nested struct, which hides the
        /// namespace-level struct of the same name; the two are separate types.
        /// </summary>
        private struct XmlDocTag
        {
            public G10XmlDocument xdoc;
            public string tag;

            public XmlDocTag(string tag, G10XmlDocument xdoc)
            {
                this.xdoc = xdoc;
                this.tag = tag;
            }
        }

        /// <summary>
        /// The one XMLGetter created by start and reused by every timed re-download; its language
        /// and proxy stay as they were when start ran.
        /// </summary>
        XMLGetter getXML;

        int updateInterval;

        /// <summary>
        /// Wird bei jedem Pixelschift des Tickers aufgerufen um den Ticker an der neuen Stelle anzuzeigen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public int position;      //testmässige Setzung des Anfangs

        /// <summary>
        /// Moves the visible labels by step pixels. In the leftward branch, position is the index
        /// of the leftmost visible label; from there the loop walks the following labels, wrapping
        /// past the array end, and moves each until the summed widths plus gaps reach the panel
        /// width. Labels beyond that point stay parked at the right edge until the chain reaches
        /// them. Any exception, for example labels still null, is swallowed so the timer keeps
        /// running.
        /// </summary>
        private void labeltimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                int labeltemp = 0;     //schreibt die Position des nach rechts letzten Labels in CW
                if (rechtsnachlinks)
                {
                    //----------------------------------Verschieben nach links, normaler Ticker---------------------------
                    this.SuspendLayout();

                    //Neuen Labels auf dem Bildschirm nachrücken lassen
                    int tempRight = labels[position].Right + abstand;

                    // Example: with Width 300, abstand 20 and labels[position].Right 100,
                    // tempRight starts at 120; a following label 50 wide raises it to 190, and one
                    // 150 wide to 360, which ends the loop with two labels moved. k wraps by
                    // subtracting the array length: with 6 labels and position 4, k = 2 becomes -4
                    // and addresses label 0.
                    int k = 1;
                    while (tempRight < this.Width)              //die Labels so weit schieben  bis das ganze Panel gefüllt ist
                    {
                        if (position + k >= labels.Length)      //ist die berechnete Stelle schon ausserhalb der Array
                        {
                            k -= labels.Length;                 //dann von vorne aufbrauchen
                        }
                        labels[position + k].Left -= step;          //Label verschieben
                        tempRight += labels[position + k].Width + abstand;
                        labeltemp = position + k;
                        k++;
                    }
                    // labeltemp is the last label moved, the rightmost one in the chain; it
                    // changes when a new label joins the visible chain, and that change raises
                    // TPositionChanged.
                    if (labeltemp != PosAnzeige)
                    {
                        OnTPositionChanged(null);
                    }
                    PosAnzeige = labeltemp;

                    labels[position].Left -= step;             //das älteste wird auch noch weiter nach links bewegt, um die eigentliche Bewegung herzustellen

                    //überprüfen ob das älteste nicht mehr angezeigt werden soll
                    if (labels[position].Right <= 0)
                    {
                        labels[position].Left = Width;          //das älteste auf rechts verschieben
                        //ein weiter
                        position++;
                    }
                    if (position >= labels.Length)             //falls das NeuesteObjekt noch hinter der Anfangsobjekt ist Index von hinne nehmen
                    {
                        position = 0;
                    }
                    this.ResumeLayout(false);
                }
                else
                {
                    //--------------------------------Verschieben nach rechts, "backwards"-ticker---------------
                    this.SuspendLayout();
                    //Neuen Labels auf dem Bildschirm nachrücken lassen
                    int tempRight = labels[position].Right + abstand;

                    // Here position is the label entering from the left. Once its left edge
                    // reaches 0, the previous index (wrapping to the last label) becomes position
                    // and is parked with its right edge abstand pixels left of the visible area.
                    int k = 1;
                    while (tempRight < this.Width)      //die Labels so weit schieben bis das gesamte Fenster gefüllt ist.
                    {
                        if (position + k >= labels.Length)
                        {
                            k -= labels.Length;
                        }
                        labels[position + k].Left += step;      //label verschieben
                        tempRight += labels[position + k].Width + abstand;      //Breite des verschobenen Labels wird aufaddiert
                        k++;
                    }

                    labels[position].Left += step;     //das älteste wieder um ein Stück nach rechts schieben

                    //überprüfen ob das letztse (=jenige welches rechts verschwindet) noch angezeigt werden soll
                    if (labels[position].Left >= 0)
                    {
                        //position eins frühe machen und überprüfen ob das Reset=exp. schon grössätr als Array Grösse ist
                        position--;
                        if (position < 0)
                        {
                            position = labels.Length - 1;
                        }
                        // In this direction PosAnzeige is the new leftmost index, and the event
                        // fires on every such change.
                        PosAnzeige = position;
                        OnTPositionChanged(null);
                        labels[position].Left = -abstand - labels[position].Width;  //das verschworen Label links wieder ausserhalb sichtbarer Bereich rücken
                    }
                    this.ResumeLayout(false);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Whether a motion timer was running at MouseEnter; MouseLeave restarts a timer only then,
        /// so a ticker paused by stop or by hiding stays paused.
        /// </summary>
        bool wasRunning;
        private void TickerPanel_MouseEnter(object sender, System.EventArgs e)
        {
            if (stopOnHover)
            {
                if (labeltimer.Enabled || fadetimer.Enabled)
                {
                    wasRunning = true;
                }
                else
                {
                    wasRunning = false;
                }
                labeltimer.Stop();
                fadetimer.Stop();
                OnMouseOverLink(null);
            }
        }

        private void TickerPanel_MouseLeave(object sender, System.EventArgs e)
        {
            if (stopOnHover)
            {
                if (wasRunning)
                {
                    // Dock None marks ticking mode and Fill marks fade mode, as set by update;
                    // this picks the timer to resume.
                    if (labels[0].Dock == DockStyle.None)
                    {
                        labeltimer.Start();
                    }
                    else
                    {
                        fadetimer.Start();
                    }
                }
                OnMouseOverLink(null);
            }
        }

        //wird aufgerufen wenn es soweit ist das ein neuses XML-File geladen werden soll
        public void updateTimer_Tick(object sender, System.EventArgs e)
        {
            // Each tick replaces the timer with a new one, so the first one-second timer gives way
            // to one of 60000 × updateInterval ms, e.g. 120000 ms for 2 minutes.
            try
            {
                updateTimer.Stop();
                updateTimer.Dispose();
                updateTimer = null;
            }
            catch
            {
            }
            updateTimer = new Timer(components);
            updateTimer.Interval = 60000 * updateInterval;//=== Minuten nach dem "normalen" Intervall
            updateTimer.Tick += new EventHandler(this.updateTimer_Tick);		//Zeittick wird behandelt
            // A download still running is aborted before a new thread starts on the same
            // XMLGetter, because both would write that getter's fields.
            if (myThread.IsAlive == true)
            {
                myThread.Abort();
            }
            startLabel.Visible = true;
            // Clearing the flag first keeps threadTimer_Tick from taking over an old result;
            // FeedList is re-read so feed changes made since start are included.
            getXML.update = false;
            getXML.FeedListXml = FeedList;
            myThread = new Thread(new ThreadStart(getXML.myThreadStarter));
            myThread.Start();
            threadTimer.Start();
            updateTimer.Start();
        }


        /// <summary>
        /// Berechnet den Ticker neu falls die Grösse des Fensters geändert wird (nur im Tickingmode).
        /// </summary>

        public void TickerPanel_Resize(object sender, System.EventArgs e)
        {
            // Ticking mode is assumed whenever fadetimer is not running, which includes a ticker
            // paused on hover.
            try
            {
                if (!fadetimer.Enabled)
                {
                    //wenn wir uns im Tickingmode befinden müssen die Labels neu auf der X-Achse berechnet werden

                    int tempLeft = labels[position].Left;

                    // All labels return to the parked spot at the right edge and are re-centred
                    // for the new height; the front label keeps its Left, and the following labels
                    // are laid out one after another behind it until the panel is filled.
                    for (int i = 0; i < labels.Length; i++)
                    {
                        labels[i].Location = new Point(Width, (int)((Height - labels[i].Font.Height) / 2));
                    }
                    labels[position].Left = tempLeft;
                    tempLeft = labels[position].Right + abstand;

                    int k = 1;
                    while (tempLeft < this.Width)      //die Labels so weit Berechnen bis das gesamte Fenster gefüllt ist.
                    {
                        if (position + k >= labels.Length)
                        {
                            k -= labels.Length;
                        }
                        labels[position + k].Left = labels[position + k - 1].Right + abstand;
                        tempLeft += labels[position + k].Width + abstand;
                        k++;
                    }


                }
                else//Im Fademode
                {
                    for (int i = 0; i < labels.Length; i++)
                    {
                        labels[i].Size = this.Size;
                    }
                }
                if (startLabel != null)
                {
                    startLabel.Size = this.Size;
                }
            }
            catch
            { }

        }//Resize

        private void TickerPanel_VisibleChanged(object sender, System.EventArgs e)
        {
            // Before the first update labels is null, so this block throws and is swallowed; the
            // second block runs independently.
            try
            {
                if (this.Visible == true && labels[0].Dock == DockStyle.None)
                {
                    labeltimer.Start();
                }
                else if (this.Visible == true && labels[0].Dock == DockStyle.Fill)
                {
                    fadetimer.Start();
                }
            }
            catch
            { }
            try
            {
                // Hiding stops the two motion timers and cputimer, while the download and polling
                // timers keep running.
                if (this.Visible == false)
                {
                    labeltimer.Stop();
                    fadetimer.Stop();
                    cputimer.Stop();
                }
                else
                {
                    cputimer.Start();
                }
            }
            catch
            { }
        }

        private void fadetimer_Tick(object sender, System.EventArgs e)
        {
            // Each fade runs in alpha steps of 20. A tick whose interval is not 30 ends the hold,
            // switches to 30 ms and shows the text label two indices ahead, fully transparent.
            // Later ticks first lower the current label's alpha until it reaches 0, then raise the
            // next label's until it is opaque, then advance position by two and return to the
            // fadeSpeed hold.
            try
            {
                if (rechtsnachlinks)
                {
                    if (fadetimer.Interval != 30)
                    {
                        fadetimer.Interval = 30;
                        // The next index wraps to 0: with 6 labels and position 4, position + 2 =
                        // 6 selects label 0.
                        if (position + 2 >= labels.Length)
                        {
                            labels[0].ForeColor = Color.FromArgb(0, labels[0].ForeColor);
                            labels[0].Visible = true;
                        }
                        else
                        {
                            labels[position + 2].ForeColor = Color.FromArgb(0, labels[position + 2].ForeColor);
                            labels[position + 2].Visible = true;
                        }
                    }
                    else
                    {
                        // From 255 the ticks give 235, 215, down to 15; the next step asks for -5,
                        // FromArgb throws for an alpha outside 0 to 255, and the catch pins it to
                        // 0 and hides the label. That is 13 ticks, about 390 ms at 30 ms each.
                        if (labels[position].ForeColor.A > 0)
                        {
                            try
                            {
                                labels[position].ForeColor = Color.FromArgb(labels[position].ForeColor.A - 20, labels[position].ForeColor);
                                return;
                            }
                            catch
                            {
                                labels[position].ForeColor = Color.FromArgb(0, labels[position].ForeColor);
                                labels[position].Visible = false;
                                return;
                            }
                        }
                        else
                        {
                            // Fade-in climbs 0, 20, up to 240; asking for 260 throws, and the
                            // catch sets 255 and advances the front label, again after 13 ticks.
                            try
                            {
                                if (position + 2 >= labels.Length)
                                {
                                    labels[0].ForeColor = Color.FromArgb(labels[0].ForeColor.A + 20, labels[0].ForeColor);
                                }
                                else
                                {
                                    labels[position + 2].ForeColor = Color.FromArgb(labels[position + 2].ForeColor.A + 20, labels[position + 2].ForeColor);
                                }
                            }
                            catch
                            {
                                if (position + 2 >= labels.Length)
                                {
                                    labels[0].ForeColor = Color.FromArgb(255, labels[0].ForeColor);

                                }
                                else
                                {
                                    labels[position + 2].ForeColor = Color.FromArgb(255, labels[position + 2].ForeColor);
                                }
                                position++;
                                position++;
                                if (position >= labels.Length)
                                {
                                    position = 0;
                                }
                                PosAnzeige = position;
                                OnTPositionChanged(null);
                                // Back to the hold phase; fadeSpeed must not be 30, or the next
                                // tick would be taken for an animation step.
                                fadetimer.Interval = fadeSpeed;
                            }
                        }
                    }
                }
                else
                {
                    // The backward direction mirrors the branch above with position - 2, wrapping
                    // to labels.Length - 2, the last text label.
                    if (fadetimer.Interval != 30)
                    {
                        fadetimer.Interval = 30;
                        if (position - 2 < 0)
                        {
                            labels[labels.Length - 2].ForeColor = Color.FromArgb(0, labels[labels.Length - 2].ForeColor);
                            labels[labels.Length - 2].Visible = true;
                        }
                        else
                        {
                            labels[position - 2].ForeColor = Color.FromArgb(0, labels[position - 2].ForeColor);
                            labels[position - 2].Visible = true;
                        }
                    }
                    else
                    {
                        if (labels[position].ForeColor.A > 0)
                        {
                            try
                            {
                                labels[position].ForeColor = Color.FromArgb(labels[position].ForeColor.A - 20, labels[position].ForeColor);
                                return;
                            }
                            catch
                            {
                                labels[position].ForeColor = Color.FromArgb(0, labels[position].ForeColor);
                                labels[position].Visible = false;
                                return;
                            }
                        }
                        else
                        {
                            try
                            {
                                if (position - 2 < 0)
                                {
                                    labels[labels.Length - 2].ForeColor = Color.FromArgb(labels[labels.Length - 2].ForeColor.A + 20, labels[labels.Length - 2].ForeColor);
                                }
                                else
                                {
                                    labels[position - 2].ForeColor = Color.FromArgb(labels[position - 2].ForeColor.A + 20, labels[position - 2].ForeColor);
                                }
                            }
                            catch
                            {
                                if (position - 2 < 0)
                                {
                                    labels[labels.Length - 2].ForeColor = Color.FromArgb(255, labels[labels.Length - 2].ForeColor);

                                }
                                else
                                {
                                    labels[position - 2].ForeColor = Color.FromArgb(255, labels[position - 2].ForeColor);
                                }
                                position--;
                                position--;
                                if (position < 0)
                                {
                                    // Stepping below 0 wraps to labels.Length - 2, the last even
                                    // index, so fade positions stay on text labels.
                                    position = labels.Length - 2;
                                }
                                PosAnzeige = position;
                                OnTPositionChanged(null);
                                fadetimer.Interval = fadeSpeed;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Program started with the link as its argument; if starting it fails, for instance
        /// because it is null or not found, a fixed fallback program is tried.
        /// </summary>
        public string browser; 

        private void TickerPanel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button opens links; other buttons do nothing.
                if (e.Button == MouseButtons.Left)
                {
                    // The entry is found by comparing texts: in ticking mode the label shows the
                    // entry text as is, and in fade mode it is wrapped in separators and spaces.
                    // The first match wins, so two entries with the same text open the first one's
                    // link. The loop has no bound of its own; without a match it ends when
                    // indexing myList throws into the outer catch.
                    int k = 0;
                    for (;;)
                    {
                        if (((Eintrag)myList[k]).text == ((Label)sender).Text || (trenner + "   " + ((Eintrag)myList[k]).text + "   " + trenner) == ((Label)sender).Text)
                        {
                            Uri linkUri;
                            // Only absolute http or https links are opened; anything else, an
                            // empty or relative link included, ends the search without starting a
                            // process.
                            if (!Uri.TryCreate(((Eintrag)myList[k]).link.Trim(), UriKind.Absolute, out linkUri)
                                || (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
                            {
                                break;
                            }
                            // The URI is passed as one quoted argument, with any double quote
                            // encoded as %22 so it cannot end the quoting early.
                            string linkArgument = "\"" + linkUri.AbsoluteUri.Replace("\"", "%22") + "\"";
                            try
                            {
                                Process.Start(browser, linkArgument);
                                break;

                            }
                            catch
                            {
                                // The fallback program is started by name; an exception from it
                                // reaches the outer catch.
                                Process.Start("iexplore.exe", linkArgument);
                                break;
                            }
                        }
                        else
                        {
                            k++;
                        }
                    }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Index last reported with TPositionChanged: the rightmost label of the chain when
        /// scrolling left, otherwise the front label.
        /// </summary>
        public int PosAnzeige;

        /// <summary>
        /// Hold time in ms between fades, applied after each completed fade; default 3000.
        /// </summary>
        public int fadeSpeed;
        /// <summary>
        /// Consecutive one-second samples counted by cputimer_Tick toward a mode switch.
        /// </summary>
        int cpuCounter;
        /// <summary>
        /// Set only when high load forced fade mode, so only then does cputimer_Tick consider
        /// returning to scrolling; a fade mode chosen by other code is left alone.
        /// </summary>
        bool wasTicking;
        private void cputimer_Tick(object sender, System.EventArgs e)
        {
            // While scrolling, the sixth consecutive sample above 75 (counter above 5) switches to
            // fade mode and rebuilds the labels. After such a switch, six consecutive samples at
            // or below 75 switch back to scrolling.
            try
            {
                if (labeltimer.Enabled == true)
                {
                    if ((float)cpu.Query() > 75)
                    {
                        cpuCounter++;
                        // oldSpeed keeps the scroll interval seen at the first high sample; it is
                        // restored when load drops or when the switch happens, and 0 means nothing
                        // is saved.
                        if (oldSpeed == 0)
                        {
                            oldSpeed = labeltimer.Interval;
                        }
                        if (cpuCounter > 5)
                        {
                            wasTicking = true;
                            labeltimer.Stop();
                            tickingMode = false;
                            cpuCounter = 0;
                            labeltimer.Interval = oldSpeed;
                            oldSpeed = 0;
                            this.update();
                        }
                    }
                    else
                    {
                        cpuCounter = 0;
                        if (oldSpeed > 0)
                        {
                            labeltimer.Interval = oldSpeed;
                            oldSpeed = 0;
                        }
                    }
                }
                else
                {
                    if (wasTicking)
                    {
                        if ((float)cpu.Query() > 75)
                        {
                            cpuCounter = 0;
                        }
                        else
                        {
                            cpuCounter++;
                        }
                        if (cpuCounter > 5)
                        {
                            wasTicking = false;
                            fadetimer.Stop();
                            tickingMode = true;
                            cpuCounter = 0;
                            this.update();
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as the CPU query throwing, stops sampling until the panel is
                // shown again, which restarts this timer.
                cputimer.Stop();
            }
        }

        public int oldSpeed;

        /// <summary>
        /// Includes the first fixed document's entries in update; superwichtig is read in either
        /// case.
        /// </summary>
        public bool g10Feed;
        /// <summary>
        /// Resource lookup for the start label and the offline fallback texts; it must be set
        /// before start.
        /// </summary>
        public ResManagement myRM;
        private void TickerPanel_Disposed(object sender, System.EventArgs e)
        {
            // Also runs after Dispose has aborted the thread; IsAlive is checked again so only a
            // live thread is aborted.
            if (myThread.IsAlive == true)
            {
                myThread.Abort();

            }
        }

        /// <summary>
        /// Current download thread, replaced on each timed re-download; null until start runs.
        /// </summary>
        public Thread myThread;

        private void threadTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // The worker sets update only after all three results are assigned, so reading
                // them after seeing the flag gives one run's complete set. threadTimer then stops
                // itself so later ticks do not rebuild the labels, and updateTimer_Tick restarts
                // it with each new download.
                if (getXML.update)
                {
                    getXML.update = false;
                    this.superwichtig = getXML.superwichtig;
                    this.xdocG10 = getXML.xmldocG10;
                    this.XmlList = getXML.XmlDocList;
                    this.update();
                    this.OnUpdateTimer(null);
                    threadTimer.Stop();
                }
            }
            catch
            { }
        }
	}//class
}//namespace
