/*
 * Runs one web search query, scrapes each hit out of the returned HTML result list and adds it as
 * a result record to shared collections on TheWebSearch. The constructor only stores settings, and
 * Starter does all the work. Starter picks the endpoint from SearchMaschine and then does one of
 * two things: it opens the query in a browser, or it downloads pages and follows each page's next
 * link until Counter hits are stored or no next link remains. The passed checkbox is a status
 * light: it is recolored while running and gets its color back plus a hit count on every exit.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Timers;
using System.Diagnostics;
using System.Net.Sockets;

using BrameRia.MivaBex;
using BrameRia.ZalreVel.SearchDlg;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace BrameRia.ZalreVel
{
	public class YahooCom
	{
		/// <summary>
		/// Static, so each constructor call overwrites it for all instances, including ones whose
		/// Starter is already running.
		/// </summary>
		public static bool ShowError = false;
		public string SearchMaschine = "";
		public bool ShowInBrowser = false;
		/// <summary>
		/// Upper bound on stored hits. If it is zero or less, the download loop never runs and
		/// Starter ends with TheErg true and a count of 0.
		/// </summary>
		public int Counter = -1;
		public string SearchString = "";
		public string Art = "";
		public string _sHighLightList = "";
		/// <summary>
		/// False only in browser mode, when the first page has no result list, or when an exception
		/// ends the search before any hit is stored; otherwise true.
		/// </summary>
		public bool TheErg = false;
		public CheckBox MyCheckbox;

		public YahooCom(string _SearchMaschine, bool _ShowInBrowser, int _Counter, string _SearchString, string _Art,
			CheckBox _MyCheckbox, bool _ShowError)
		{
			ShowError = _ShowError;
			SearchMaschine = _SearchMaschine;
			ShowInBrowser = _ShowInBrowser;
			Counter = _Counter;
			SearchString = _SearchString;
			Art = _Art;
			MyCheckbox = _MyCheckbox;
		}

		/// <summary>
		/// Blocks until all downloads and parsing finish; every exit restores the checkbox color
		/// saved below.
		/// </summary>
		public void Starter()
		{
			Color PrimColor = Color.Yellow;
			PrimColor = MyCheckbox.BackColor;
			MyCheckbox.BackColor = Color.GreenYellow;
			MyCheckbox.Refresh();
			// The term is encoded so it works as a query value in both the browser URL and the
			// request.
			SearchString = Uri.EscapeDataString(SearchString);

			// Cleared after each download and set again only when a next-page link is found, so
			// each pass fetches at most one page.
			bool loop = true;
			// Empty means the first request, built from query parameters; otherwise it holds the
			// next-page address scraped from the previous page.
			string neuerUri = "";
			int ResultCount = 0;
			string txt = "";
			string teaser = "";
			string servref = "";
			// These defaults stay in force when SearchMaschine is neither "de" nor "com"
			// (case-insensitive).
			string url = "http://search.microsoft.com/search/results.aspx";
			string url2 = "http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";
			string dbname = "www.microsoft.com";
			string dbname2 = "Yahoo.com";
			// Text that ends the next-page link on a results page; it differs by site language.
			string nextmarker = "Next</a>";
			if (SearchMaschine.ToLower() == "de")
			{
				url = "http://de.search.yahoo.com/search/de";
				dbname = "www.yahoo.de";
				url2 =
					"http://de.search.yahoo.com/search/de?y=y&ei=ISO-8859-1&fr=fp-tab-web-t&cop=mss&tab=";
				nextmarker = "Weitere</a>";
				dbname2 = "Yahoo.de";
			}
			if (SearchMaschine.ToLower() == "com")
			{
				url = "http://search.yahoo.com/search";
				dbname = "www.yahoo.com";
				url2 =
					"http://search.yahoo.com/search?ei=UTF-8&fr=FP-tab-web-t&cop=mss&tab=";
				nextmarker = "Next</a>";
				dbname2 = "Yahoo.com";
			}
			// Used only for the browser branch; the download loop builds its own requests.
			string url3 = url2 + "&p=" + SearchString;
			if (ShowInBrowser)
			{
				Process.Start("iexplore.exe", url3);
				TheErg = false;
				MyCheckbox.BackColor = PrimColor;
				MyCheckbox.Text = dbname2;
				MyCheckbox.Refresh();
				return;
			}
			// Created once and filled only on the first pass, because later pages are fetched from
			// neuerUri.
			NameValueCollection parameters = new NameValueCollection();
			string resA = "";
			byte[] responseArray;
			WebClient client = null;
			try
			{
				while (ResultCount < Counter && loop != false)
				{
					client = new WebClient();
					if (neuerUri.Length < 1)
					{
						parameters.Add("fr", "fp-tab-web-t");
						parameters.Add("ei", "ISO-8859-1");
						parameters.Add("y", "y");
						parameters.Add("cop", "mss");
						parameters.Add("tab", "");
						parameters.Add("p", SearchString);
						client.QueryString = parameters;
						responseArray = client.DownloadData(url);
					}
					else
					{
						// The address was taken from an HTML attribute, so escaped colons and
						// entities are undone before it is requested.
						neuerUri = neuerUri.Replace("%3a", ":");
						neuerUri = neuerUri.Replace("%3A", ":");
						neuerUri = WebSearch.XML_Decoding(neuerUri);
						responseArray = client.DownloadData(neuerUri);
					}
					// Always decoded as UTF-8, whatever the request's ei value says.
					resA = Encoding.UTF8.GetString(responseArray);
					loop = false;
					neuerUri = "";
					var tb1 = new ArrayList();
					string nw = "";
					string start = "<ol start=";
					// The ordered result list marks the hits; without it the page is treated as
					// having no results.
					int FirstPos = resA.IndexOf(start);
					if (FirstPos < 0)
					{
						// A later page without a list keeps the hits already stored and counts as
						// success.
						if (ResultCount > 0)
						{
							TheErg = true;
							MyCheckbox.BackColor = PrimColor;
							MyCheckbox.Text = dbname2 + " ("  + ResultCount.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
						MyCheckbox.BackColor = PrimColor;
						MyCheckbox.Text = dbname2 + " (" + ResultCount.ToString() + ")";
						MyCheckbox.Refresh();
						if(ShowError)
						MessageBox.Show("Database: " + dbname + "\nNo Results\n");
						TheErg = false;
						return;
					}
					// Splitting on "<li>": "<ol start=1><li>A<li>B</ol>" gives "<ol start=1>",
					// "A", "B</ol>", and RemoveAt(0) then drops the list prefix.
					resA = resA.Substring(FirstPos);
					string nstart = "<li>";
					int noderin = resA.IndexOf(nstart);
					FirstPos = 0;
					while (noderin > -1)
					{
						tb1.Add(resA.Substring(FirstPos, noderin));
						resA = resA.Substring(noderin + nstart.Length);
						noderin = resA.IndexOf(nstart);
					}
					tb1.Add(resA);
					tb1.RemoveAt(0);
					var Index = -1;
					for(var s=0;s<tb1.Count;s++)
					{	
						try
						{
							nw = (string) tb1[s];
							// Only the working copy is cut at "</ol>"; tb1 keeps the full text,
							// which the next-link search below relies on.
							if (s == tb1.Count - 1)
							{
								int LastPos = nw.IndexOf("</ol>");
								nw = nw.Substring(0, LastPos);
							}
							int k = nw.IndexOf("</a>");
							teaser = nw.Substring(0, k + 4);
							servref = WebSearch.GetTheRef(teaser);
							int ijix = servref.IndexOf("/*-");
							servref = servref.Substring(ijix + 3);
							teaser = WebSearch.KillTheTag(teaser, "<a ", ">");
							teaser = WebSearch.KillTheTag(teaser, "</a", ">");
							teaser = WebSearch.KillTheTag(teaser, "<span", ">");
							teaser = WebSearch.KillTheTag(teaser, "</span", ">");
							teaser = teaser.Replace("<b>", "");
							teaser = teaser.Replace("<div>", "");
							teaser = teaser.Replace("</b>", "");
							teaser = teaser.Replace("\n", "");
							teaser = WebSearch.XML_Decoding(teaser);
							nw = nw.Substring(k + 4);
							nw = WebSearch.KillTheTag(nw, "<div", ">");					
							// A type label after the title, e.g. " (<b>PDF</b>/Adobe Acrobat)",
							// becomes "PDF/Adobe Acrobat" once tags and brackets are stripped. It
							// is then cut at the slash and trimmed to "PDF", which maps to "Pdf".
							if (nw.StartsWith(" ("))
							{
								int a = nw.IndexOf(")");
								txt = nw.Substring(0, a);
								nw = nw.Substring(a+1);
								txt = WebSearch.KillTheTag(txt, "<span", ">");
								txt = WebSearch.KillTheTag(txt, "</span", ">");
								txt = WebSearch.KillTheTag(txt, "</font", ">");
								txt = WebSearch.KillTheTag(txt, "<font", ">");
								txt = txt.Replace("<b>", "");
								txt = txt.Replace("</b>", "");
								txt = txt.Replace("(", "");
								txt = txt.Replace(")", "");
								int slash = txt.IndexOf("/");
								if (slash > -1)
								{
									txt = txt.Substring(0, slash);
								}
								txt = txt.Trim();
								// Several spellings map to one category name; any unknown label
								// falls back to "Html".
								switch (txt.ToLower())
								{
									case ("pdf"):
									{
										txt = "Pdf";
										break;
									}
									case ("doc"):
									{
										txt = "Word";
										break;
									}
									case ("microsoft word"):
									{
										txt = "Word";
										break;
									}
									case ("ppt"):
									{
										txt = "PPT";
										break;
									}
									case ("microsoft powerpoint"):
									{
										txt = "PPT";
										break;
									}
									case ("excel"):
									{
										txt = "Excel";
										break;
									}
									case ("microsoft excel"):
									{
										txt = "Excel";
										break;
									}
									case ("xls"):
									{
										txt = "Excel";
										break;
									}
									default:
										{
											if (ShowError)
												MessageBox.Show("Unbekannter Dateityp:" + txt + " Treffer: " + ResultCount.ToString(), dbname);
											txt = "Html";
											break;
										}
								}
							}
							else
							{
								txt = "Html";	
							}
							// Both locks are held so a new category name and its structure are
							// appended together and share the same index in both lists.
							lock (TheWebSearch.WasDrinWeb)
							{
								lock (TheWebSearch.TheStruktWeb)
								{
									Index = TheWebSearch.WasDrinWeb.IndexOf(txt);
									if (Index < 0)
									{
										SearchDlg.PublicDef.EineStruktur neueE = new SearchDlg.PublicDef.EineStruktur(txt);
										TheWebSearch.WasDrinWeb.Add(txt);
										TheWebSearch.TheStruktWeb.Add(neueE);
										Index = TheWebSearch.WasDrinWeb.IndexOf(txt);
									}
								}
							}
							// Drops everything up to and including the next closing anchor after
							// the title.
							k = nw.IndexOf("</a>");
							nw = nw.Substring(k + 4);
							while (nw.StartsWith("\n"))
							{
								nw = nw.Substring(1);
							}
							if (nw.StartsWith(" - <a"))
							{
								k = nw.IndexOf("</a>");
								nw = nw.Substring(k + 4);
								if (nw.StartsWith("\n"))
								{
									nw = nw.Substring(1);
								}
							}
							// Leading break tags are removed so the snippet does not start with an
							// empty line.
							if (nw.StartsWith("<br>"))
							{
								nw = nw.Substring(4);
							}
							if (nw.StartsWith("<br/>"))
							{
								nw = nw.Substring(5);
							}
							if (nw.StartsWith("<br />"))
							{
								nw = nw.Substring(6);
							}
							nw = nw.Trim();
							if (nw.StartsWith("<br/>"))
							{
								nw = nw.Substring(5);
							}
							// Raw newlines are removed first, so only break tags and closing divs
							// split the snippet into lines.
							nw = nw.Replace("\n", "");
							nw = nw.Replace("<br>", "\n");
							nw = nw.Replace("<br/>", "\n");
							nw = nw.Replace("<br />", "\n");
							nw = nw.Replace("</div>", "\n");
							if (nw.StartsWith("\n"))
							{
								nw = nw.Substring(1);
							}
							nw = WebSearch.KillTheTag(nw, "<a ", "</a>");
							nw = WebSearch.KillTheTag(nw, "<span ", ">");
							nw = WebSearch.KillTheTag(nw, "</span", ">");
							nw = WebSearch.KillTheTag(nw, "<font", ">");
							nw = WebSearch.KillTheTag(nw, "<div", ">");
							nw = WebSearch.KillTheTag(nw, "</div", ">");
							nw = WebSearch.KillTheTag(nw, "<wbr", ">");
							nw = WebSearch.KillTheTag(nw, "<nobr", ">");
							nw = WebSearch.KillTheTag(nw, "</nobr", ">");
							nw = WebSearch.KillTheTag(nw, "</font", ">");
							nw = WebSearch.KillTheTag(nw, "<em", ">");
							nw = nw.Replace("<b>", "");
							nw = nw.Replace("</em>", "");
							nw = nw.Replace("</b>", "");
							nw = nw.Replace("<i>", "");
							nw = nw.Replace("</i>", "");
							nw = nw.Replace("<u>", "");
							nw = nw.Replace("</u>", "");
							nw = WebSearch.XML_Decoding(nw);
							// Split always yields at least one element; the teaser takes the title
							// plus at most the first two snippet lines.
							string[] st = nw.Split('\n');
							SearchDlg.PublicDef.EinHandle1 EineStruk = new SearchDlg.PublicDef.EinHandle1(s, 1, 0);
							// Falls by 30 per stored hit (100000, 99970, 99940, …), so page order
							// is kept as a descending value.
							EineStruk.Ticks = 100000 - ResultCount*30;
							EineStruk.SearchEngineResult = true;
							EineStruk.Struc = Index;
							EineStruk.SearchEngineType = txt;
							EineStruk.filled = true;
							EineStruk.FileUNC = servref;
							EineStruk.Database = dbname;
							EineStruk.Priority = TheWebSearch.PrioClass.GetPriority("", EineStruk.Database, 0, EineStruk.FileUNC, true);
							if (st.Length > 2)
							{
								EineStruk.Teaser = teaser + "\n" + st[0] + "\n" + st[1];
							}
							else if (st.Length == 2)
							{
								EineStruk.Teaser = teaser + "\n" + st[0] + "\n" + st[1];
							}
							else if (st.Length == 1)
							{
								EineStruk.Teaser = teaser + "\n" + st[0];
							}
							else
							{
								EineStruk.Teaser = teaser;
							}
							// Records the count of arrStrukturen at the moment this hit is built.
							EineStruk.ServerIndex = TheWebSearch.arrStrukturen.Count;
							EineStruk.Server = "yahoo";
							EineStruk.Dateiname = servref;
							G10XmlDocument mXmlDoc = new G10XmlDocument();
							// The teaser is XML-encoded before wrapping so markup characters in it
							// do not break the document.
							mXmlDoc.InnerXml = "<Teaser>" + WebSearch.XML_Encoding(EineStruk.Teaser) + "</Teaser>";
							EineStruk.DasXML = mXmlDoc;
							// The handle is taken and both collections are updated under the
							// locks, so CounterAllWeb gives each hit a unique handle. The list
							// entry reads handle:category:ticks, e.g. "42:0:100000".
							lock (TheWebSearch.OrgHandlelist)
							{
								lock (TheWebSearch.DieHandlesSimple)
								{
									EineStruk.Handle = TheWebSearch.CounterAllWeb;
									TheWebSearch.OrgHandlelist.Add(TheWebSearch.CounterAllWeb + ":" + Index.ToString() + ":" + EineStruk.Ticks);
									TheWebSearch.DieHandlesSimple.Add(TheWebSearch.CounterAllWeb, EineStruk);
									TheWebSearch.CounterAllWeb++;
								}
							}
							// Counted only after the hit is fully registered; an exception above
							// skips this entry.
							ResultCount++;
						}
						catch (Exception ereror)
						{
							if (ShowError)
							{
								int curr = ResultCount + 1;
								MessageBox.Show("Error: " + dbname + "\nResult:" + curr.ToString() + "\n" + ereror.Message);
							}
						}
						// Checked after every entry, so the search can stop in the middle of a
						// page once Counter is reached.
						if (ResultCount == Counter)
						{
							TheErg = true;
							MyCheckbox.BackColor = PrimColor;
							MyCheckbox.Text = dbname2 + " ("  + ResultCount.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
					}
					// The untrimmed last entry still holds the text after "</ol>", where the next
					// link sits. The link is the last "<a " before the "</a>" that closes the
					// marker.
					nw = (string) tb1[tb1.Count - 1];
					int pos = nw.IndexOf(nextmarker);
					if (pos > -1)
					{
						int end = nw.IndexOf("</a>", pos);
						if (end > -1)
						{
							nw = nw.Substring(0, end + 4);
							int anfang = nw.LastIndexOf("<a ");
							if (anfang > -1)
							{
								txt = nw.Substring(anfang);
								neuerUri = servref = WebSearch.GetTheRef(txt);
								anfang = neuerUri.IndexOf("/*-");
								neuerUri = neuerUri.Substring(anfang + 3);
								loop = true;
							}
						}
					}
				}
			}
			catch (Exception ereror)
			{
				if(ShowError)
				{
					int curr = ResultCount + 1;
					MessageBox.Show("Error: " + dbname + "\nResult:" + curr.ToString() + "\n" + ereror.Message);
				}
				if (ResultCount > 0)
				{
					TheErg = true;
					MyCheckbox.BackColor = PrimColor;
					MyCheckbox.Text = dbname2 + " ("  + ResultCount.ToString() + ")";
					MyCheckbox.Refresh();
					return;
				}
				TheErg = false;
				MyCheckbox.BackColor = PrimColor;
				MyCheckbox.Text = dbname2 + " (" + ResultCount.ToString() + ")";
				MyCheckbox.Refresh();
				return;
			}
			// Reached when no next-page link remains or Counter was zero or less.
			TheErg = true;
			MyCheckbox.BackColor = PrimColor;
			MyCheckbox.Text = dbname2 + " ("  + ResultCount.ToString() + ")";
			MyCheckbox.Refresh();
		}
	}
}
