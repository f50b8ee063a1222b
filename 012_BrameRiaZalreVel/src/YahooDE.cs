/*
 * Runs a search on a Yahoo site, with the variant chosen by SearchMaschine, and adds each hit to
 * the shared collections of TheWebSearch. The constructor only stores settings, and Starter does
 * all the work. It either opens the query in an external browser, or downloads result pages with
 * WebClient, splits the HTML on "<li>", strips markup to get title, link, file type and teaser,
 * and registers every parsed hit under locks. It then follows the next-page link until Counter
 * hits are collected or no link is found. The checkbox is highlighted while the search runs, and
 * its original color is restored at every exit. TheErg ends false on the browser path, on a first
 * page without results, and on an error before any hit, and true otherwise.
 */
namespace BrameRia.ZalreVel {
	using System;
	using System.Collections;
	using System.Net;
	using System.Text;
	using BrameRia.MivaBex;
	using static BrameRia.ZalreVel.SearchDlg.PublicDef;
	using System.Collections.Specialized;
	using System.Windows.Forms;

	
	public class YahooDE {
		// Members
		public static bool ShowError = false;

		// Fields
		public CheckBox MyCheckbox;
		public string   SearchMaschine        = "";
		public bool     ShowInBrowser         = false;
		/// <summary>
		/// Upper limit of hits to collect. Starter counts ctr against it and stops as soon as the
		/// two are equal.
		/// </summary>
		public int      Counter               = -1;
		public string   SearchString          = "";
		public string   Art                   = "";
		public string   _sHighLightList       = "";
		public bool     TheErg                = false;
		public YahooDE(
			string  _SearchMaschine, 
			bool    _ShowInBrowser, 
			int     _Counter, 
			string  _SearchString, 
			string  _Art, 
			CheckBox  _MyCheckbox,
			bool      _ShowError
		) {

			// ShowError is static, so this assignment switches error message boxes on or off for
			// every instance, not only this one.
			ShowError = _ShowError;


			SearchMaschine = _SearchMaschine;
			ShowInBrowser  = _ShowInBrowser;
			Counter        = _Counter;
			SearchString   = _SearchString;
			Art            = _Art;
			MyCheckbox     = _MyCheckbox;
		}

		/// <summary>
		/// Runs synchronously and needs a non-null MyCheckbox. Every exit path restores the
		/// checkbox color and sets its text to the engine name, with the hit count except on the
		/// browser path.
		/// </summary>
		public void Starter() {
			System.Drawing.Color  CurBackcolor;
			CurBackcolor        = System.Drawing.Color.Yellow;
			// The checkbox's own color is saved here so each return can put it back after the
			// GreenYellow highlight.
			CurBackcolor        = MyCheckbox.BackColor;
			MyCheckbox.BackColor = System.Drawing.Color.GreenYellow;
			MyCheckbox.Refresh();
			// The terms are encoded so they can go straight into the query string.
			SearchString        = Uri.EscapeDataString(SearchString);

			// Controls paging. It is cleared after each download and set again only when a
			// next-page link has been found.
			bool dasgehtweiter = true;

			// An empty value means the first request, built from query parameters. Otherwise it
			// holds the path of the next result page.
			string NextTarget  = "";


			int ctr            = 0;

			string latext      = "";
			string Tname       = "";
			string Tref        = "";

			// These values stay in effect when SearchMaschine is neither "de" nor "com". The
			// comparisons below ignore case through ToLower.
			string SearchURL   = "http://search.microsoft.com/search/results.aspx";
			string BrowserURL  = @"http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";

			string TargetURL   = "http://search.microsoft.com/search/";

			string SearchIN    = "www.microsoft.com";
			string RealSearch  = "Yahoo.de";


			// Link text that marks the next-page anchor. The "de" branch replaces it with
			// "Weitere</a>".
			string RemoveString = "Next</a>";
			if (SearchMaschine.ToLower() == "de") {
				SearchURL   = "http://de.search.yahoo.com/search";
				SearchIN    = "www.yahoo.de";
				BrowserURL  = @"http://de.search.yahoo.com/search?meta=v1%3D&ei=ISO-8859-1&fr=fp-tab-web-t&cop=mss&tab=";

				TargetURL   = "http://de.search.yahoo.com/search";
				RemoveString = "Weitere</a>";
				RealSearch  = "Yahoo.de";

			}

			if (SearchMaschine.ToLower() == "com") {
				SearchURL   = "http://search.yahoo.com/search";
				SearchIN    = "www.yahoo.com";
				BrowserURL  = @"http://search.yahoo.com/search?ei=UTF-8&fr=FP-tab-web-t&cop=mss&tab=";

				TargetURL   = "http://search.yahoo.com/search/";

				RemoveString = "Next</a>";
				RealSearch  = "Yahoo.com";
			}


			// SearchString is already escaped, so "a b" gives "...&p=a%20b". With the "de"
			// BrowserURL this appends to the trailing "tab=".
			string SourceURL   = BrowserURL + "&p=" + SearchString;
			
			if (ShowInBrowser == true) {
				System.Diagnostics.Process TheBrowser=null;
				// In browser mode nothing is downloaded or registered, and the checkbox text shows
				// no count.
				TheBrowser = System.Diagnostics.Process.Start(@"iexplore.exe",SourceURL); 
				TheErg          = false;
				MyCheckbox.BackColor = CurBackcolor;
				MyCheckbox.Text = RealSearch;
				MyCheckbox.Refresh();
				return;
			}

			// Filled only on the first pass, because every later pass runs with a non-empty
			// NextTarget.
			System.Collections.Specialized.NameValueCollection adata=new NameValueCollection();
			string tagcont = "";
			try {

				WebClient t;
				byte[] aa;
				// With Counter at zero or below, the loop never runs and execution falls through
				// to the end with TheErg true and "(0)".
				while ((ctr < Counter) && (dasgehtweiter != false)) {	
					
					t = new WebClient();
											

					if (NextTarget.Length < 1) {
						
						adata.Add("fr", "fp-tab-web-t");
						adata.Add("ei", "ISO-8859-1");
						adata.Add("meta", "v1%3D");
						adata.Add("cop", "mss");
						adata.Add("tab", "");
						adata.Add("p", SearchString);

						t.QueryString=adata;
						aa = t.DownloadData(SearchURL);
					}
					else {
						// Encoded colons are restored and the path goes through
						// WebSearch.XML_Decoding before being appended to TargetURL.
						NextTarget = NextTarget.Replace("%3a", ":");
						NextTarget = NextTarget.Replace("%3A", ":");
						NextTarget = WebSearch.XML_Decoding(NextTarget);
						aa = t.DownloadData(TargetURL + NextTarget);
						
						
					}
					
					
					tagcont = Encoding.UTF8.GetString(aa);

					// Resetting both values ends the loop after this page unless the next-link
					// search below sets them again.
					dasgehtweiter    = false;
					NextTarget       = "";


					ArrayList tags   = new ArrayList();
					string tag       = "";



					
					string tagendetext = "<div class=yschabstr>";
					

					// A missing marker on a later page means paging ran out, which counts as
					// success because hits already exist. On the first page it means no results.
					int offset = tagcont.IndexOf(tagendetext);
					if (offset < 0) 	{
						if (ctr > 0) {
							TheErg = true;
							MyCheckbox.BackColor = CurBackcolor;
							MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
							MyCheckbox.Refresh();
							return;
						}

						MyCheckbox.BackColor    = CurBackcolor;
						MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
						MyCheckbox.Refresh();

						if (ShowError) System.Windows.Forms.MessageBox.Show("Database: "+SearchIN+"\nNo Results\n");
						TheErg = false;
						return;
					}
					tagcont   = tagcont.Substring(offset);



					


					// Each chunk is the text before the next "<li>". For "X<li>A<li>B" the list
					// becomes "X", "A", then "B" is added below, and "X", the header before the
					// first item, is removed.
					string trenner = "<li>";
					offset         = tagcont.IndexOf(trenner);

					int start = 0;
					while (offset > -1) {
						tags.Add(tagcont.Substring(start, offset));	  
						tagcont = tagcont.Substring(offset + trenner.Length);		  
						offset  = tagcont.IndexOf(trenner);
					}


					tags.Add(tagcont);
					tags.RemoveAt(0);

					int WichStruc = -1;
					for (int inx = 0; inx < tags.Count; inx++) {

						try {
							tag       = (string)tags[inx];
							// The last chunk also carries the page trailer, so it is cut after its
							// "</li>" (5 characters). Only the local copy is cut, and the list
							// entry stays whole.
							if (inx == tags.Count - 1) {
								int href2 = tag.IndexOf("</li>");
								tag       = tag.Substring(0, href2 + 5);

							}
							int href = tag.IndexOf("</a>");
							latext   = tag.Substring(0, href+4);
							Tref     = WebSearch.GetTheRef(latext);
							int suchz = Tref.IndexOf("/*-")  ;

							Tref     = Tref.Substring(suchz+3);
							latext   = WebSearch.KillTheTag(latext, "<a ", ">");
							latext   = WebSearch.KillTheTag(latext, "</a", ">");
							latext   = WebSearch.KillTheTag(latext, "<span", ">");
							latext   = WebSearch.KillTheTag(latext, "</span", ">");
							latext   = latext.Replace("<b>", "");
							latext   = latext.Replace("</b>", "");
							latext   = latext.Replace("\n", "");

							latext   = WebSearch.XML_Decoding(latext);


							
							// Skips the title anchor and the anchor after it, then an optional " -
							// <a" anchor, so the rest starts at the type label or the abstract.
							tag      = tag.Substring(href+4);
							href     = tag.IndexOf("</a>");
							tag      = tag.Substring(href+4);
							if (tag.StartsWith("\n")) tag = tag.Substring(1);

							if (tag.StartsWith(" - <a")) {
								href     = tag.IndexOf("</a>");
								tag      = tag.Substring(href+4);
								if (tag.StartsWith("\n")) tag = tag.Substring(1);
							}

							if (tag.StartsWith("<br>")) tag = tag.Substring(4);
							if (tag.StartsWith("<br/>")) tag = tag.Substring(5);
							if (tag.StartsWith("<br />")) tag = tag.Substring(6);

                            // A leading font element holds the file-type label. Text before a "/"
                            // is kept, so "PDF/Adobe" becomes "PDF" and maps to "Pdf".
                            if (tag.StartsWith("<font ")) {
								href     = tag.IndexOf("</font>");
								Tname    = tag.Substring(0,href+7);
								tag      = tag.Substring(href+7);

								Tname    = WebSearch.KillTheTag(Tname, "<span", ">");
								Tname    = WebSearch.KillTheTag(Tname, "</span", ">");
								Tname    = WebSearch.KillTheTag(Tname, "</font", ">");
								Tname    = WebSearch.KillTheTag(Tname, "<font", ">");
								Tname    = Tname.Replace("<b>", "");
								Tname    = Tname.Replace("</b>", "");
								Tname    = Tname.Replace("(", "");
								Tname    = Tname.Replace(")", "");

								int off = Tname.IndexOf("/");
								if (off > -1) {
									Tname = Tname.Substring(0, off);
								}


								Tname = Tname.Trim();
								switch (Tname.ToLower()) {
									case "pdf"											: Tname = "Pdf" ; break;

									case "microsoft word"                               : Tname = "Word"; break;
                                    case "doc"											: Tname = "Word"; break;

									case "ppt"											: Tname = "PPT" ; break;
									case "microsoft powerpoint"     					: Tname = "PPT" ; break;

									case "excel"                                        : Tname = "Excel" ; break;
									case "xls"                                          : Tname = "Excel" ; break;
             

									// Any unknown label is filed as Html after an optional
									// message.
									default:
										if (ShowError) System.Windows.Forms.MessageBox.Show("Unbekannter Dateityp:"+Tname+" Treffer: "+ctr.ToString(), SearchIN);
										Tname = "Html";
										break;
								}

							}
							else {
								Tname = "Html";
							}
							
							
							// WasDrinWeb and TheStruktWeb are parallel lists, where a type name's
							// index is also the index of its structure. Both locks keep concurrent
							// callers from adding a type twice or misaligning the lists, and the
							// lock order should be kept.
							lock (TheWebSearch.WasDrinWeb) {								
								lock (TheWebSearch.TheStruktWeb) {	
									WichStruc = TheWebSearch.WasDrinWeb.IndexOf(Tname);
									if (WichStruc < 0) {
										EineStruktur es = new EineStruktur(Tname);

										TheWebSearch.WasDrinWeb.Add(Tname);
										TheWebSearch.TheStruktWeb.Add(es);

										WichStruc = TheWebSearch.WasDrinWeb.IndexOf(Tname);
									}
								}
							}



							// Source newlines are removed first, so only the br variants turn into
							// the line breaks used by Split below.
							tag       = tag.Trim();
							if (tag.StartsWith("<br/>")) tag = tag.Substring(5);
							tag       = tag.Replace("\n", "");
							tag       = tag.Replace("<br>", "\n");
							tag       = tag.Replace("<br/>", "\n");
							tag       = tag.Replace("<br />", "\n");
							if (tag.StartsWith("\n")) tag = tag.Substring(1);

							// Anchors are removed with their contents, while the other tags lose
							// only their markup.
							tag = WebSearch.KillTheTag(tag, "<a ", "</a>");
							tag = WebSearch.KillTheTag(tag, "<span ", ">");
							tag = WebSearch.KillTheTag(tag, "</span", ">");
							tag = WebSearch.KillTheTag(tag, "<font", ">");
							tag = WebSearch.KillTheTag(tag, "<div", ">");
							tag = WebSearch.KillTheTag(tag, "</div", ">");
							tag = WebSearch.KillTheTag(tag, "<wbr", ">");

							tag = WebSearch.KillTheTag(tag, "<nobr", ">");
							tag = WebSearch.KillTheTag(tag, "</nobr", ">");
							tag = WebSearch.KillTheTag(tag, "</font", ">");

							tag = tag.Replace("<b>", "");
							tag = tag.Replace("</b>", "");
							tag = tag.Replace("<i>", "");
							tag = tag.Replace("</i>", "");
							tag = tag.Replace("<u>", "");
							tag = tag.Replace("</u>", "");

							tag = WebSearch.XML_Decoding(tag);

							string[] brtags = tag.Split('\n');
							EinHandle1 de    = new EinHandle1(inx, 1, 0L);
							// Ranking falls with position: the first hit gets 100000 and ctr 9
							// gets 99730.
							de.Ticks         = 100000-ctr*30;
							de.SearchEngineResult = true;
							de.Struc              = WichStruc;
							de.SearchEngineType   = Tname;
							de.filled              = true;
							de.FileUNC             = Tref;
							
							de.Database            = SearchIN;

							de.Priority            = TheWebSearch.PrioClass.GetPriority("", de.Database, 0, de.FileUNC, true);

							// The teaser is the title plus at most the first two abstract lines.
							if (brtags.Length > 2) {
								de.Teaser              = latext+"\n"+brtags[0]+"\n"+brtags[1];
							}
							else {
								if (brtags.Length == 2) {
									de.Teaser              = latext+"\n"+brtags[0]+"\n"+brtags[1];
								}
								else {
									if (brtags.Length == 1) {
										de.Teaser              = latext+"\n"+brtags[0];
									}
									else {
										de.Teaser              = latext;
									}
								}
							}
							de.ServerIndex         = TheWebSearch.arrStrukturen.Count;
							de.Server              = "yahoo";
							de.Dateiname           = Tref;
							G10XmlDocument TheXML       = new G10XmlDocument();
							// The teaser is encoded before being wrapped so that markup characters
							// in it do not break the XML.
							TheXML.InnerXml        = "<Teaser>"+WebSearch.XML_Encoding(de.Teaser)+"</Teaser>";
							de.DasXML              = TheXML;

							lock (TheWebSearch.OrgHandlelist) {
								lock (TheWebSearch.DieHandlesSimple) {
									// CounterAllWeb is the handle id. The list entry has the form
									// "id:struc:ticks", for example "17:2:99940", and the
									// increment under both locks keeps ids distinct.
									de.Handle              = TheWebSearch.CounterAllWeb;
									TheWebSearch.OrgHandlelist.Add(TheWebSearch.CounterAllWeb.ToString()+":"+WichStruc+":"+de.Ticks.ToString());
									TheWebSearch.DieHandlesSimple.Add(TheWebSearch.CounterAllWeb, de);
									TheWebSearch.CounterAllWeb++;
								}
							}
							// Only hits that parsed without an exception are counted.
							ctr++;
						}
						catch (Exception eeee) {
							// A failing item is skipped and the loop goes on with the next chunk.
							if (ShowError) System.Windows.Forms.MessageBox.Show("Error: "+SearchIN+"\nResult:"+(ctr+1).ToString()+"\n"+eeee.Message);
						}
						

						// Stops mid-page as soon as the limit is reached, so no further page is
						// requested.
						if (ctr == Counter) 	{
							TheErg = true;
							MyCheckbox.BackColor = CurBackcolor;
							MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
							MyCheckbox.Refresh();
							return;
						}
						

					}

					
					// Reads the untruncated last chunk from the list, where the trailer with the
					// next-page link is still present.
					tag           = (string)tags[tags.Count-1];
					int weiter    = tag.IndexOf(RemoveString);
					int gefunden  = 0;
					if (weiter > -1) {
						gefunden         = tag.IndexOf("</a>", weiter);
						if (gefunden > -1) {
							tag              = tag.Substring(0, gefunden+4);
							int posit        = tag.LastIndexOf("<a ");
							if (posit > -1) {
								NextTarget     = tag.Substring(posit);
								NextTarget     = Tref = WebSearch.GetTheRef(NextTarget);
								posit          = NextTarget.IndexOf("/*-")  ;
								NextTarget     = NextTarget.Substring(posit+3);
								dasgehtweiter  = true;
							}
						}
					}

					
				}
			}
			catch (Exception egal) {
				// Errors outside the per-item catch, such as a failed download, end the search.
				// Hits already registered stay in the shared lists.
				if (ShowError) System.Windows.Forms.MessageBox.Show("Error: "+SearchIN+"\nResult:"+(ctr+1).ToString()+"\n"+egal.Message);
				if (ctr > 0) {
					TheErg = true;
					MyCheckbox.BackColor = CurBackcolor;
					MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
					MyCheckbox.Refresh();
					return;
				}
				else {
					TheErg = false;
					MyCheckbox.BackColor = CurBackcolor;
					MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
					MyCheckbox.Refresh();
					return;
				}
			}

			// Reached when no next-page link was found or the loop never ran.
			TheErg = true;			
			MyCheckbox.BackColor = CurBackcolor;
			MyCheckbox.Text = RealSearch+" ("+ctr.ToString()+")";
			MyCheckbox.Refresh();
		}
	}
}
