/*
 * Runs web searches in parallel and gathers the hits into lists that every worker shares.
 * TheWebSearch and TheSiteSearch each create a fresh set of static lists, hand the same instances
 * back through out parameters, and then start one Neutral worker thread per checked engine, or per
 * engine and site pair. They wait for every thread and report whether any worker found something.
 * Google is one such worker: it downloads a result page, cuts it into hits, and appends each hit
 * under locks to TheWebSearch's static lists and handle table. Suchmaschinen offers a small
 * percent-escaping helper.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.XPath;
using System.Collections.Specialized;
using System.Diagnostics;

using BrameRia.MivaBex;

namespace BrameRia.ZalreVel {
	/// <summary>
	/// Holds proxy settings as plain fields, and the constructor copies each argument into its
	/// matching field.
	/// </summary>
	public struct ProxyInfo {
		public bool useProxy;
		public bool useAuth;
		public string ProxyServer;
		public int ProxyPort;
		public string ProxyUser;
		public string ProxyPwd;
		public ProxyInfo(bool useProxy, bool useAuth, string ProxyServer, int ProxyPort, string ProxyUser, string ProxyPwd) {
			this.useProxy  = useProxy;
			this.useAuth   = useAuth;
			this.ProxyServer   = ProxyServer;
			this.ProxyPort = ProxyPort;
			this.ProxyUser = ProxyUser;
			this.ProxyPwd  = ProxyPwd;
		}
	} // End Struct ProxyInfo

	/// <summary>
	/// The TheWebSearch Class
	/// </summary>
	public class TheWebSearch {

		/// <summary>
		/// Sets the length of the result flag array.
		/// </summary>
		private const int SearchCount = 30;

		private WebSearch eWeb;
		/// <summary>
		/// These lists are static, so every worker thread writes into the same instances that the
		/// constructor also hands to the caller.
		/// </summary>
		public static ArrayList arrStrukturen;
		public static ArrayList WasDrinWeb;
		/// <summary>
		/// WasDrinWeb and TheStruktWeb grow in step, so a file type's index in WasDrinWeb is also
		/// the index of its structure here; writers lock both of them together.
		/// </summary>
		public static ArrayList TheStruktWeb;	//Am Index von WasDrin, steht hier der Kennwert für den Datei-Type: Html, Doc, Xls etc
		public static ArrayList OrgHandlelist;
		/// <summary>
		/// Keyed by the running CounterAllWeb value; OrgHandlelist holds matching
		/// "handle:structIndex:ticks" strings, such as "7:2:99970".
		/// </summary>
		public static SortedList DieHandlesSimple; //Hier jeder Treffer über die Indizierung von OrgHandleList angesteuert
		public static int CounterAllWeb;
		public static PrioList.Priorities PrioClass;

		// constructor
		public TheWebSearch(WebSearch _eWeb,
		                    out ArrayList _arrStrukturen, out ArrayList _WasDrinWeb, out ArrayList _TheStruktWeb,
		                    out ArrayList _OrgHandlelist, out SortedList _DieHandlesSimple, PrioList.Priorities _PrioClass) {
			// Assigning the statics here means that building a second instance resets the shared
			// state for every worker that reads it afterwards.
			eWeb = _eWeb;
			_arrStrukturen = new ArrayList(); arrStrukturen = _arrStrukturen;
			_WasDrinWeb = new ArrayList(); WasDrinWeb = _WasDrinWeb;
			_TheStruktWeb = new ArrayList(); TheStruktWeb = _TheStruktWeb;
			_OrgHandlelist = new ArrayList(); OrgHandlelist = _OrgHandlelist;
			_DieHandlesSimple = new SortedList(); DieHandlesSimple = _DieHandlesSimple;
			PrioClass = _PrioClass;
			CounterAllWeb = 0;
		}  // End Constructor

		/// <summary>
		/// Starts one thread per checked engine and returns true if at least one worker reports
		/// TheErg true.
		/// </summary>
		public bool StartTheWebSearch(string SearchString, string art, int Counter, string exe) {
			Thread[] thread = new Thread[10 * 10];
			Neutral[] n = new Neutral[10 * 10];
			bool[] result = new bool[SearchCount];
			bool TheResult = false;
			int ZaeThread = 0;
			// The grid is scanned 10x10, so up to 100 engines can be checked; thread and n
			// hold one slot per grid cell.
			for (int i = 0; i < 10; i++) {
				// The engine grid is 10 by 10, so up to 100 workers fit into the thread and n
				// arrays.
				for (int j = 0; j < 10; j++) {
					if (eWeb.SearchMachines[i, j] != null && eWeb.SearchMachines[i, j].Checked) {
						n[ZaeThread] =
							new Neutral(eWeb.chkWWWToBrowser.Checked, Counter, SearchString, art, eWeb.SearchMachines[i, j], eWeb.chkShowError.Checked, eWeb.XmlWebrules, exe, "", 10);
						thread[ZaeThread] =
							new Thread(new ThreadStart(n[ZaeThread].Starter));
						thread[ZaeThread].Name =
							eWeb.SearchMachines[i, j].Text;
						thread[ZaeThread].Start();
						ZaeThread++;
					}
				}
			}
			for (int k = 0; k < ZaeThread; k++) {
				// The joins run one after another, each allowing up to 60 s; a worker still
				// running at that point is read with whatever TheErg value it holds then.
				thread[k].Join(60000);
				result[1] = n[k].TheErg; if (result[1]) { TheResult = true; }
			}
			return TheResult;
		}  // End StartTheWebSearch

	} // End public class TheWebSearch

	#region SiteSearch

	public class TheSiteSearch {

		private const int SearchCount = 30;

		private SiteSearch eSite;
		public static ArrayList arrStrukturen;
		public static ArrayList WasDrinWeb;
		public static ArrayList TheStruktWeb;	//Am Index von WasDrin, steht hier der Kennwert für den Datei-Type: Html, Doc, Xls etc
		public static ArrayList OrgHandlelist;
		public static SortedList DieHandlesSimple; //Hier jeder Treffer über die Indizierung von OrgHandleList angesteuert
		public static int CounterAllWeb;
		public static PrioList.Priorities PrioClass;

		// constructor
		public TheSiteSearch(SiteSearch _eSite, out ArrayList _arrStrukturen, out ArrayList _WasDrinWeb, out ArrayList _TheStruktWeb,
		                     out ArrayList _OrgHandlelist, out SortedList _DieHandlesSimple, PrioList.Priorities _PrioClass) {
			eSite = _eSite;
			_arrStrukturen = new ArrayList(); arrStrukturen = _arrStrukturen;
			_WasDrinWeb = new ArrayList(); WasDrinWeb = _WasDrinWeb;
			_TheStruktWeb = new ArrayList(); TheStruktWeb = _TheStruktWeb;
			_OrgHandlelist = new ArrayList(); OrgHandlelist = _OrgHandlelist;
			_DieHandlesSimple = new SortedList(); DieHandlesSimple = _DieHandlesSimple;
			PrioClass = _PrioClass;
			CounterAllWeb = 0;
		}  // End Constructor

		/// <summary>
		/// Starts one thread for each pair of checked engine and site, for example 2 engines and 5
		/// sites give 10 threads, and returns true if any of them reports a hit.
		/// </summary>
		public bool StartTheSiteSearch (string SearchString, string art, int Counter, string exe, ArrayList Sites, string SiteSearchWith) {
			Thread[] thread = new Thread[SearchCount];
			Neutral[] n = new Neutral[SearchCount];
			bool[] result = new bool[SearchCount];
			bool TheResult = false;
			int ZaeThread = 0;
			string test = "";

			int nSites;
			// Only the first nSites entries of Sites are searched: with 45 sites, only the first
			// 30 are used.
			nSites = Math.Min(SearchCount, Sites.Count);

			for (int i = 0; i < 10; i++) {
				for (int j = 0; j < 10; j++) {
					if (eSite.SearchMachines[i, j] != null && eSite.SearchMachines[i, j].Checked) {
						for (int n2 = 0; n2 < nSites; n2++) {
							test = (string) Sites[n2];
							n[ZaeThread] =
								new Neutral(false, Counter, SearchString, art, eSite.SearchMachines[i, j], false, eSite.XmlWebrules, exe, test, eSite.trkBarTimeOut.Value);
							thread[ZaeThread] =
								new Thread(new ThreadStart(n[ZaeThread].Starter));
							thread[ZaeThread].Name =
								eSite.SearchMachines[i, j].Text;
							thread[ZaeThread].Start();
							ZaeThread++;
						}
					}
				}
			}
			for (int k = 0; k < ZaeThread; k++) {
				// Waits up to 60 s for each thread in turn, then reads its TheErg.
				thread[k].Join(60000);
				result[1] = n[k].TheErg; if (result[1]) { TheResult = true; }
			}
			return TheResult;
		}  // End StartTheSiteSearch

	}
	#endregion

	public class Suchmaschinen {
		/// <summary>
		/// Starts as true and is never set in the code shown.
		/// </summary>
		public static bool ShowError = true;
		public Suchmaschinen() { }
		/// <summary>
		/// Replaces a fixed set of characters with percent escapes; "a&amp;b" becomes "a%26b", and
		/// umlauts become their UTF-8 byte escapes, so "ö" becomes "%C3%B6". Spaces and "%" are
		/// left unchanged, so existing escapes are not encoded twice.
		/// </summary>
		public static string http_encode(string SearchString) {
			// encode
			SearchString = SearchString.Replace("#", "%23");
			SearchString = SearchString.Replace("&", "%26");
			SearchString = SearchString.Replace("$", "%24");
			SearchString = SearchString.Replace("$", "%24");
			SearchString = SearchString.Replace("/", "%2F");
			SearchString = SearchString.Replace("(", "%28");
			SearchString = SearchString.Replace(")", "%29");
			SearchString = SearchString.Replace("[", "%5B");
			SearchString = SearchString.Replace("]", "%5D");
			SearchString = SearchString.Replace("{", "%7B");
			SearchString = SearchString.Replace("}", "%7D");
			SearchString = SearchString.Replace("ö", "%C3%B6");
			SearchString = SearchString.Replace("ä", "%C3%A4");
			SearchString = SearchString.Replace("ü", "%C3%BC");
			SearchString = SearchString.Replace("ß", "%C3%9F");
			SearchString = SearchString.Replace("§", "%C2%A7");
			return SearchString;
		} // End public static string http_encode(string SearchString)

	} // End public class Suchmaschinen

	#region Google
	/// <summary>
	/// Runs one Google query, meant to run as a thread body through Starter, and stores each hit in
	/// TheWebSearch's shared lists.
	/// </summary>
	public class Google {

		public CheckBox MyCheckbox;

		public string SearchMaschine = "";
		public bool ShowInBrowser = false;
		public int Counter = -1;
		public string SearchString = "";
		public string Art = "";
		/// <summary>
		/// The flag is static, so each constructor call overwrites it for all Google instances; the
		/// last one built wins.
		/// </summary>
		public static bool ShowError = false;

		public string _sHighLightList = "";
		/// <summary>
		/// Set by Starter to report whether the search ended with stored hits.
		/// </summary>
		public bool TheErg = false;

		public Google(string _SearchMaschine, bool _ShowInBrowser, int _Counter, string _SearchString, string _Art, CheckBox _MyCheckbox, bool _ShowError) {
			ShowError = _ShowError;
			SearchMaschine = _SearchMaschine;
			ShowInBrowser = _ShowInBrowser;
			Counter = _Counter;
			SearchString = _SearchString;
			Art = _Art;
			MyCheckbox = _MyCheckbox;
		} // End Google

		/// <summary>
		/// Colours the checkbox while the query runs, builds the query, downloads the page, splits
		/// it on the "&lt;p class=g&gt;" hit marker, and turns each hit into a handle entry. The
		/// checkbox caption shows the hit count when the search ends.
		/// </summary>
		public void Starter() {
			Color OrgColor = Color.Yellow;
			OrgColor = MyCheckbox.BackColor;

			MyCheckbox.BackColor = Color.GreenYellow;
			MyCheckbox.Refresh();
			int num = Counter;

			string suburl = "http://www.google.com/search";
			string hl = "en";
			string NewSearchMachine = "www.google.com";
			string CBTitle = "Google.com";

			int result = 0;
			// Any SearchMaschine value other than "de" keeps the google.com defaults.
			if (SearchMaschine.ToLower() == "de") {
				hl = "de";
				suburl = "http://www.google.de/search";
				NewSearchMachine = "www.google.de";
				CBTitle = "Google.de";
			}
			if (SearchMaschine.ToLower() == "com") {
				hl = "en";
				suburl = "http://www.google.com/search";
				NewSearchMachine = "www.google.com";
				CBTitle = "Google.com";
			}
			string numx = "num=" + num.ToString() + "&";

			// In "and" mode "foo bar" becomes "+foo+bar"; otherwise it becomes "foo OR bar". After
			// that, "!x" becomes "-x" to exclude a term.
			if (Art == "and") {
				SearchString = "+" + SearchString.Replace(" ", "+");
			} else {
				SearchString = SearchString.Replace(" ", " OR ");
			}
			SearchString = SearchString.Replace("!", "-");

			string theSearchStr = suburl + "?hl=" + hl + "&ie=UTF-8&" + numx + "q=" + SearchString + "&meta=";
			// Browser mode only opens the URL and returns false without parsing anything.
			if (ShowInBrowser) {
				Process.Start("iexplore.exe", theSearchStr);

				MyCheckbox.BackColor = OrgColor;
				MyCheckbox.Text = CBTitle;
				MyCheckbox.Refresh();
				TheErg = false;
				return;
			}

			NameValueCollection mySearch = new NameValueCollection();
			string body = "";
			WebClient client = new WebClient();

			mySearch.Add("hl", hl);
			mySearch.Add("ie", "UTF-8");
			mySearch.Add("num", num.ToString());
			mySearch.Add("q", SearchString);
			mySearch.Add("meta", "");
			// The query is passed through QueryString, so the theSearchStr built above is used
			// only in browser mode.
			client.QueryString = mySearch;
			try {
				byte[] body2 = client.DownloadData(suburl);
				// The bytes are decoded with the system's default code page.
				body = System.Text.Encoding.Default.GetString(body2);

				ArrayList Antwort = new ArrayList();
				string zeile = "";
				string suchString = "<p class=g>";
				int x = body.IndexOf(suchString);
				// No marker means the page has no hits, so the checkbox shows the count and, if
				// ShowError is set, a message appears.
				if (x < 0) {
					if (result > 0) {
						TheErg = true;
						MyCheckbox.BackColor = OrgColor;
						MyCheckbox.Text = CBTitle + " (" + result.ToString() + ")";
						MyCheckbox.Refresh();
						return;
					}
					MyCheckbox.BackColor = OrgColor;
					MyCheckbox.Text = CBTitle + " (" + result.ToString() + ")";
					MyCheckbox.Refresh();
					if (ShowError) {
						MessageBox.Show("Database: " + NewSearchMachine + "\nNo Results\n");
					}
					TheErg = false;
					return;
				}
				int StartOfLine = 0;
				// StartOfLine stays 0, so each step stores the text before the next marker and
				// then drops it together with the marker; "H<p class=g>A<p class=g>B" yields H, A
				// and B.
				while (x > -1) {
					Antwort.Add(body.Substring(StartOfLine, x));
					body = body.Substring(x + suchString.Length);
					x = body.IndexOf(suchString);
				}
				Antwort.Add(body);
				string fileType = "";
				string TeaserFirstHalf = "";
				string theURL = "";

				// Removes the page head before the first marker, so each remaining entry is one
				// hit.
				Antwort.RemoveAt(0);
				int IndexValue = -1;
				bool tableExists = false;
				// Declared outside the loop, so once a hit contains "<table", tableExists stays
				// true for the later hits on this page.
				int generalOffset = -1;
				for (int i = 0; i < Antwort.Count; i++) {
					try {
						zeile = (string) Antwort[i];
						int zw = 0;
						// A leading "<span class=w>" block holds the file type badge; x + 7
						// reaches past "</span>", whose length is 7.
						if (zeile.StartsWith("<span class=w>")) {
							x = zeile.IndexOf("</span>");
							fileType = zeile.Substring(0, x + 7);
							zeile = zeile.Substring(x + 7);
							fileType = WebSearch.KillTheTag(fileType, "<span", ">");
							fileType = WebSearch.KillTheTag(fileType, "</span", ">");
							fileType = WebSearch.KillTheTag(fileType, "</font", ">");
							fileType = WebSearch.KillTheTag(fileType, "<font", ">");

							fileType = fileType.Replace("<b>", "");
							fileType = fileType.Replace("</b>", "");
							fileType = fileType.Replace("[", "");
							fileType = fileType.Replace("]", "");
							fileType = fileType.Trim();
							// Maps badge text to one type name; for example "doc", "rtf" and
							// "word" all become "Word", and any other text becomes "Html".
							switch (fileType.ToLower()) {
								case "pdf":
									fileType = "Pdf"; break;
								case "word":
									fileType = "Word"; break;
								case "rtf":
									fileType = "Word"; break;
								case "doc":
									fileType = "Word"; break;
								case "ppt":
									fileType = "PPT"; break;
								case "excel":
									fileType = "Excel"; break;
								case "xls":
									fileType = "Excel"; break;
								default:
									if (ShowError) {
										MessageBox.Show("Unbekannter Dateityp:" + fileType + " Treffer: " + result.ToString(), NewSearchMachine);
									}
									fileType = "Html";
									break;
							}
						} else {
							fileType = "Html";
						}

						// The nesting order is WasDrinWeb, then TheStruktWeb, and adding to both
						// lists inside the locks keeps their indices aligned while other threads
						// add types.
						lock (TheWebSearch.WasDrinWeb) {
							lock (TheWebSearch.TheStruktWeb) {
								IndexValue = TheWebSearch.WasDrinWeb.IndexOf(fileType);
								if (IndexValue < 0) {
									SearchDlg.PublicDef.EineStruktur str = new SearchDlg.PublicDef.EineStruktur(fileType);
									TheWebSearch.WasDrinWeb.Add(fileType);
									TheWebSearch.TheStruktWeb.Add(str);
									IndexValue = TheWebSearch.WasDrinWeb.IndexOf(fileType);
								}
							}
						}
						zeile = zeile.Trim();
						// 4 is the length of "<br>", so the title part keeps the break and "</a>";
						// in table layout the offset is 0.
						generalOffset = 4;
						if (zeile.IndexOf("<table") > -1) {
							tableExists = true; generalOffset = 0;
						}
						if ((tableExists) == false) {
							x = zeile.IndexOf("<br>");
						}
						else {
							x = zeile.IndexOf("<table");
						}
						if (x > -1) {
							TeaserFirstHalf = zeile.Substring(0, x + generalOffset);
						} else {
							TeaserFirstHalf = zeile;
						}
						zw = zeile.IndexOf("</a>");
						// zw is measured in zeile, so if zw plus the offset is longer than
						// TeaserFirstHalf, Substring throws and the per-hit catch skips this hit.
						TeaserFirstHalf = TeaserFirstHalf.Substring(0, zw + generalOffset);
						theURL = WebSearch.GetTheRef(TeaserFirstHalf);
						TeaserFirstHalf = WebSearch.KillTheTag(TeaserFirstHalf, "<a ", ">");
						TeaserFirstHalf = WebSearch.KillTheTag(TeaserFirstHalf, "</a", ">");
						TeaserFirstHalf = TeaserFirstHalf.Replace("<b>", "");
						TeaserFirstHalf = TeaserFirstHalf.Replace("</b>", "");
						zeile = zeile.Substring(x + generalOffset);
						if (zeile.StartsWith("<br>")) { zeile = zeile.Substring(4); }
						if (tableExists == false)  {
							zeile = zeile.Replace("\n", "");
							zeile = zeile.Replace("<br>", "\n");
							// KillTheTag is called with "</a>" and "</span>" as end markers, where
							// the other calls pass ">".
							zeile = WebSearch.KillTheTag(zeile, "<a ", "</a>");
							zeile = WebSearch.KillTheTag(zeile, "<span ", "</span>");
							zeile = WebSearch.KillTheTag(zeile, "<font", ">");
							zeile = WebSearch.KillTheTag(zeile, "</font", ">");
							zeile = zeile.Replace("<b>", "");
							zeile = zeile.Replace("</b>", "");
							zeile = zeile.Replace("<i>", "");
							zeile = zeile.Replace("</i>", "");
							zeile = zeile.Replace("<nobr>", "");
							zeile = zeile.Replace("</nobr>", "");
						} else {
							zeile = WebSearch.KillTheTag(zeile, "<a ", "</a>");
							zeile = WebSearch.KillTheTag(zeile, "<span ", "</span>");
							zeile = WebSearch.KillTheTag(zeile, "<font", ">");
							zeile = WebSearch.KillTheTag(zeile, "</font", ">");
							zeile = WebSearch.KillTheTag(zeile, "<table", ">");
							zeile = WebSearch.KillTheTag(zeile, "</table", ">");
							zeile = WebSearch.KillTheTag(zeile, "</tr", ">");
							zeile = WebSearch.KillTheTag(zeile, "<tr", ">");
							zeile = WebSearch.KillTheTag(zeile, "<td", ">");
							zeile = WebSearch.KillTheTag(zeile, "</td", ">");
							zeile = zeile.Replace("<b>", "");
							zeile = zeile.Replace("</b>", "");
							zeile = zeile.Replace("<i>", "");
							zeile = zeile.Replace("</i>", "");
							zeile = zeile.Replace("<br>", "\n");
							zeile = zeile.Replace("<nobr>", "");
							zeile = zeile.Replace("</nobr>", "");
						}
						string[] zeilenarr = zeile.Split('\n');
						// The handle's first argument is the hit's position in Antwort after the
						// page head was removed.
						int CounterFirstOnLevel = 1;
						SearchDlg.PublicDef.EinHandle1 efile = new SearchDlg.PublicDef.EinHandle1(i, CounterFirstOnLevel, 0);
						// Ranks hits by their order: the first stored hit gets 100000, the second
						// 99970, the third 99940. Skipped hits do not increase result, so they use
						// up no step.
						efile.Ticks = 100000 - result * 30;
						efile.SearchEngineResult = true;
						efile.Struc = IndexValue;
						efile.SearchEngineType = fileType;
						efile.filled = true;
						efile.FileUNC = theURL;
						efile.Database = NewSearchMachine;
						efile.Priority = TheWebSearch.PrioClass.GetPriority("", efile.Database, 0, efile.FileUNC, true);

						if (tableExists == false) {
							if (zeilenarr.Length > 2) {
								efile.Teaser = TeaserFirstHalf + "\n" + zeilenarr[zeilenarr.Length - 3] + "\n" + zeilenarr[zeilenarr.Length - 2];
							} else {
								efile.Teaser = TeaserFirstHalf;
							}
						} else {
							if (zeilenarr.Length > 1) {
								efile.Teaser = TeaserFirstHalf + "\n" + zeilenarr[0] + "\n" + zeilenarr[1];
							} else if (zeilenarr.Length == 1) {
								efile.Teaser = TeaserFirstHalf + "\n" + zeilenarr[0];
							} else {
								efile.Teaser = TeaserFirstHalf;
							}
						}
						efile.ServerIndex = TheWebSearch.arrStrukturen.Count;
						efile.Server = "google";
						efile.Dateiname = theURL;
						G10XmlDocument xmlTeaser = new G10XmlDocument();
						// XML-encodes the teaser first, so markup characters in the snippet do not
						// break parsing of InnerXml.
						xmlTeaser.InnerXml = "<Teaser>" + WebSearch.XML_Encoding(efile.Teaser) + "</Teaser>";
						efile.DasXML = xmlTeaser;

						// Reading, using and incrementing CounterAllWeb inside both locks gives
						// each hit a distinct key; SortedList.Add would throw on a repeated key.
						lock (TheWebSearch.OrgHandlelist) {
							lock (TheWebSearch.DieHandlesSimple) {
								TheWebSearch.OrgHandlelist.Add(TheWebSearch.CounterAllWeb + ":" + IndexValue + ":" + efile.Ticks);
								efile.Handle = TheWebSearch.CounterAllWeb;
								TheWebSearch.DieHandlesSimple.Add(TheWebSearch.CounterAllWeb, efile);
								TheWebSearch.CounterAllWeb++;
							}
						}
						result++;
					} catch (Exception ouch) {
						if (ShowError) {
							int resC = result + 1;
							MessageBox.Show("Error: " + NewSearchMachine + 
							                "\nResult:" + resC.ToString() + "\n" + ouch.Message);
						}
					}
				}
			} catch (Exception ouch) {
				if (ShowError) {
					int resC = result + 1;
					MessageBox.Show("Error: " + NewSearchMachine + '\n' +
					                "Result:" + resC.ToString() + '\n' + ouch.Message);
				}
				MyCheckbox.BackColor = OrgColor;
				MyCheckbox.Refresh();
				if (result > 0) {
					TheErg = true;
					MyCheckbox.Text = CBTitle + " (" + result.ToString() + ")";
					MyCheckbox.BackColor = OrgColor;
					MyCheckbox.Refresh();
				} else {
					TheErg = false;
					MyCheckbox.Text = CBTitle + " (" + result.ToString() + ")";
					MyCheckbox.BackColor = OrgColor;
					MyCheckbox.Refresh();
				}
				return;
			}
			// Reached after every hit has been processed; the caption shows how many hits were
			// stored.
			MyCheckbox.BackColor = OrgColor;
			MyCheckbox.Text = CBTitle + " (" + result.ToString() + ")";
			MyCheckbox.Refresh();
			TheErg = true;
		} // End Starter()

	} // End public class Google
	#endregion
} // End namespace BrameRia.ZalreVel
