/*
 * Queries a site search for a term, scrapes the result HTML page by page and turns each hit into a
 * search handle stored in the shared collections of TheWebSearch. The constructor only stores
 * settings; Starter does all the work and signals progress through the given checkbox, which is
 * tinted while running and then relabelled with the hit count. Each page is cut into result
 * blocks, and each block yields a title, link, file type and snippet. The pager link on each page
 * drives the next download until Counter hits are collected or no further page exists, and TheErg
 * reports the outcome.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Net;
using BrameRia.MivaBex;
using BrameRia.ZalreVel.SearchDlg;

namespace BrameRia.ZalreVel
{
	/// <summary>
	/// Summary description for Microsoft.
	/// </summary>
	public class Microsoft
	{
		/// <summary>
		/// Static, so every constructor call overwrites it for all instances; when true, missing
		/// results, unknown file types and per-hit failures pop up message boxes.
		/// </summary>
		public static bool ShowError = false;
		public CheckBox MyCheckbox;
		public string SearchMaschine = "";
		public bool ShowInBrowser = false;
		/// <summary>
		/// Upper bound on hits to collect; with zero or a negative value the download loop never
		/// runs, and Starter ends with TheErg true and a count of 0.
		/// </summary>
		public int Counter = -1;
		public string SearchString = "";
		public string Art = "";
		public string _sHighLightList = "";
		/// <summary>
		/// Outcome of Starter: false after browser mode, an empty first page or a failure before
		/// any hit, true on every other exit.
		/// </summary>
		public bool TheErg = false;
		public Microsoft(string _SearchMaschine,bool _ShowInBrowser,int _Counter,string _SearchString,string _Art,CheckBox _MyCheckbox,bool _ShowError)
		{
			ShowError = _ShowError;
			SearchMaschine = _SearchMaschine;
			ShowInBrowser = _ShowInBrowser;
			Counter = _Counter;
			SearchString  = _SearchString;
			Art = _Art;
			MyCheckbox = _MyCheckbox;

		}


		public void Starter()
		{
			// The checkbox color is saved so every exit path can restore it after the temporary
			// GreenYellow tint.
			Color clOrg = Color.Yellow;
			clOrg = MyCheckbox.BackColor;
			MyCheckbox.BackColor = Color.GreenYellow;
			MyCheckbox.Refresh();

			// The term is escaped once here, and the browser URL below uses it by plain
			// concatenation.
			SearchString= Uri.EscapeDataString(SearchString);
			bool isNext = true;
			string strNext = "";
			int TrefferCounter = 0;
			string HitTag = "";
			string teaser = "";
			string theref = "";
			
			string MicroSoftSearchMaschineUrl = "http://search.microsoft.com/search/results.aspx";
			string  MS_Lang = "en-us";
			string MicroSoftResults = "http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&"; 
			string DasNextUrl = "http://search.microsoft.com/search/";
			string Host = "www.microsoft.com";
			string Format1 = "Next</a>";
			string DasTop = "Microsoft.com";
			// Any value other than "de" or "com", compared case-insensitively, keeps the defaults
			// above. Format1 is the link text that marks the pager's next-page anchor, and DasTop
			// is the checkbox label.
			if ( SearchMaschine.ToLower() == "de" )
			{
				MS_Lang = "de-de";
				MicroSoftSearchMaschineUrl = "http://search.microsoft.com/search/results.aspx";
				Host = "www.microsoft.de";
				MicroSoftResults = "http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&"; 
				DasNextUrl = "http://search.microsoft.com/search/";
				Format1 = "Weiter</a>";
				DasTop = "Microsoft.de";
			}
			if ( SearchMaschine.ToLower() == "com" )
			{
				MS_Lang = "en-us";
				MicroSoftSearchMaschineUrl = "http://search.microsoft.com/search/results.aspx";
				Host = "www.microsoft.com";
				DasTop = "Microsoft.com";
				MicroSoftResults = "http://search.microsoft.com/search/results.aspx?view=en-us&st=b&na=82&"; 
				DasNextUrl = "http://search.microsoft.com/search/";
				Format1 = "Next</a>";
			}

			//http://search.microsoft.de/results.aspx?qu=Rotbuche&n=xxx&view=de-de
			string URL = MicroSoftResults + "qu=" + SearchString;

			// Browser mode only opens the results URL in an external browser process, with double
			// quotes turned into %22, and stores no hits.
			if (ShowInBrowser == true)
			{
				Process.Start("iexplore.exe",URL.Replace("\"","%22"));
				TheErg = false;
				MyCheckbox.BackColor = clOrg;
				MyCheckbox.Text = DasTop;
				MyCheckbox.Refresh();
				return;
			}

			NameValueCollection coll = new NameValueCollection();
			string xx = "";
			try
			{
				// Each pass downloads one page; isNext is set again only when a next-page link was
				// found, so the loop stops after the last page or once Counter hits are stored.
				while(TrefferCounter < Counter && isNext != false)
				{
					WebClient client = new WebClient();
					// Only the first pass takes this branch, since strNext is empty only before
					// any pager link was read; the query parameters are sent through
					// WebClient.QueryString.
					if (strNext.Length < 1)
					{
						coll.Add("view",MS_Lang);
						coll.Add("st","b");
						coll.Add("na","82");
						coll.Add("qu",SearchString);
						client.QueryString = coll;
						Byte[] pageData = client.DownloadData(MicroSoftSearchMaschineUrl);
						xx= Encoding.UTF8.GetString(pageData);
					}
					else
					{
						// The link was cut from HTML, so entities such as "&amp;" are decoded
						// before requesting it.
						strNext= WebSearch.XML_Decoding(strNext);
						Byte[] pageData = client.DownloadData(DasNextUrl + strNext);
						xx= Encoding.UTF8.GetString(pageData);
					}
				
					// Cleared up front so that a page without a pager link ends the loop.
					isNext= false;
					strNext = "";
					ArrayList Tokens = new ArrayList();
					string strToken = "";
					string aToken = "<div class=\"results\">";
					// No results container on this page: hits from earlier pages still count as
					// success, otherwise the search reports none.
					int spos = xx.IndexOf(aToken);
					if ( spos < 0)
					{
						if (TrefferCounter > 0)
						{
							TheErg = true;
							MyCheckbox.BackColor = clOrg;
							MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
						if ( ShowError == true )
						{
							MessageBox.Show("Database: "+ Host + "\nNo Results\n");
						}
						TheErg = false;
						MyCheckbox.BackColor = clOrg;
						MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
						MyCheckbox.Refresh();
						return;
					}
					// Splitting on "<div>" yields one token per result block, and token 0, the
					// text before the first "<div>", is dropped below. For "R<div>A<div>B" the
					// tokens are "R", "A" and "B", leaving "A" and "B"; lastpos stays 0, so each
					// Substring takes the prefix up to the marker.
					xx = xx.Substring(spos);
					string anToken = "<div>";
					int nextpos = xx.IndexOf(anToken);
					int lastpos = 0;
					if (nextpos > -1)
					{
						while ( nextpos > -1)
						{
							Tokens.Add(xx.Substring(lastpos,nextpos));
							xx = xx.Substring(nextpos + anToken.Length);
							nextpos = xx.IndexOf(anToken);
						}
					}
					else
					{
						if (TrefferCounter > 0)
						{
							TheErg = true;
							MyCheckbox.BackColor = clOrg;
							MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
						//KEINE TREFFER
						if ( ShowError == true )
						{
							MessageBox.Show("Database: "+ Host + "\nNo Results\n");
						}
						TheErg = false;
						MyCheckbox.BackColor = clOrg;
						MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
						MyCheckbox.Refresh();
						return;

					}
					// The remainder after the last "<div>" is the final block, which still carries
					// the page tail such as the pager.
					Tokens.Add(xx);
					Tokens.RemoveAt(0);
					int Result = -1;
					for (int i = 1 - 1; i < Tokens.Count ; i++)
					{
					
						try
						{
							strToken = (string)Tokens[i];
							// The final block is cut just after its first "</div>" so the page
							// tail does not leak into the snippet; the untrimmed copy stays in
							// Tokens for the pager search below.
							if ( i == Tokens.Count - 1)
							{
								nextpos = strToken.IndexOf("</div>");
								strToken = strToken.Substring(0,nextpos + 6);

							}
							// The title runs up to the first "</a>"; GetTheRef takes the link from
							// it, and the tags are then stripped to leave plain title text.
							int HitTagLastchar = strToken.IndexOf("</a>");
							teaser = strToken.Substring(0,HitTagLastchar + 4);
							theref = WebSearch.GetTheRef(teaser);
							teaser = WebSearch.KillTheTag(teaser,"<a ",">");
							teaser = WebSearch.KillTheTag(teaser,"</a",">");
							teaser = WebSearch.KillTheTag(teaser,"<span",">");
							teaser = WebSearch.KillTheTag(teaser,"</span",">");
							teaser = teaser.Replace("<b>","");
							teaser = teaser.Replace("</b>","");
							teaser = WebSearch.XML_Decoding(teaser);

							strToken = strToken.Substring(HitTagLastchar + 4);
							if (strToken.StartsWith("<br/>"))
							{
								strToken = strToken.Substring(5);
							}
							if (strToken.StartsWith("<br />"))
							{
								strToken = strToken.Substring(6);
							}
							//<span class="dt">PDF aus Google</span>
							if ( strToken.StartsWith("<span class=\"dt\">") )
							{
								// An optional file-type label follows the title. Its text is
								// reduced to a key by removing tags and brackets and cutting at
								// the first "/", so "[PDF]" becomes "PDF", matches "pdf" and maps
								// to "Pdf".
								nextpos = strToken.IndexOf("</span>");
								HitTag = strToken.Substring(0,nextpos + 7);
								strToken = strToken.Substring(nextpos + 7);
							
								HitTag = WebSearch.KillTheTag(HitTag,"<span",">");
								HitTag = WebSearch.KillTheTag(HitTag,"</span",">");
								HitTag = WebSearch.KillTheTag(HitTag,"</font",">");
								HitTag = WebSearch.KillTheTag(HitTag,"<font",">");
								HitTag = HitTag.Replace("<b>","");
								HitTag = HitTag.Replace("</b>","");

								HitTag = HitTag.Replace("[","");
								HitTag = HitTag.Replace("]","");
								int p = HitTag.IndexOf("/");
								if ( p > -1)
								{
									HitTag = HitTag.Substring(0,p);
								}

								HitTag = HitTag.Trim();
						
								switch (HitTag.ToLower())
								{
									case "pdf":
										HitTag = "Pdf";
										break;
									case "microsoft word":
										HitTag = "Word";
										break;
									case "ppt":
										HitTag = "PPT";
										break;
									case "excel":
										HitTag = "Excel";
										break;
									// Unknown labels are reported only when ShowError is set, and
									// the hit is still kept, typed as Html.
									default:
										if ( ShowError == true )
										{
											MessageBox.Show("Unbekannter Dateityp:" + HitTag + " Treffer: " + TrefferCounter.ToString() ,Host);
										}
										HitTag = "Html";
										break;
								}
						
							}
							else
							{
								HitTag = "Html";
							}
							// Type names and their structures are appended together, so an index
							// into WasDrinWeb is also the index of the matching entry in
							// TheStruktWeb; Result is that index and is stored as handle.Struc.
							// Both files take these two locks in the same order.
							lock(TheWebSearch.WasDrinWeb)
							{
								lock(TheWebSearch.TheStruktWeb)
								{
									Result = TheWebSearch.WasDrinWeb.IndexOf(HitTag);
									if ( Result < 0)
									{
										SearchDlg.PublicDef.EineStruktur S = new SearchDlg.PublicDef.EineStruktur(HitTag);
										TheWebSearch.WasDrinWeb.Add(HitTag);
										TheWebSearch.TheStruktWeb.Add(S);
										Result = TheWebSearch.WasDrinWeb.IndexOf(HitTag);
									}
								}
							}

							// Snippet lines come only from br tags: raw newlines are removed
							// first, then each break variant becomes "\n" before the remaining
							// markup and entities are handled.
							strToken =  strToken.Trim();
							if (strToken.StartsWith("<br/>"))
							{
								strToken = strToken.Substring(5);
							}
							strToken =  strToken.Replace("\n","");
							strToken =  strToken.Replace("<br>","\n");
							strToken =  strToken.Replace("<br/>","\n");
							strToken =  strToken.Replace("<br />","\n");
							strToken=  WebSearch.KillTheTag(strToken,"<a ","</a>");
							strToken=  WebSearch.KillTheTag(strToken,"<span ",">");
							strToken=  WebSearch.KillTheTag(strToken,"</span",">");
							strToken=  WebSearch.KillTheTag(strToken,"<div",">");
							strToken=  WebSearch.KillTheTag(strToken,"</div",">");
							strToken=  WebSearch.KillTheTag(strToken,"<wbr",">");
							strToken=  WebSearch.KillTheTag(strToken,"<nobr",">");
							strToken=  WebSearch.KillTheTag(strToken,"</nobr",">");
							strToken=  strToken.Replace("<b>","");
							strToken=  strToken.Replace("</b>","");
							strToken=  strToken.Replace("<i>","");
							strToken=  strToken.Replace("</i>","");
							strToken = WebSearch.XML_Decoding(strToken);
							// The teaser is the title plus at most the first two snippet lines; a
							// snippet "a\nb\nc" gives the title, "a" and "b".
							string[] aArr = strToken.Split(("\n").ToCharArray());
							SearchDlg.PublicDef.EinHandle1 handle = new SearchDlg.PublicDef.EinHandle1(i,1,0);
							// Earlier hits get larger values: the first hit gets 100000, the
							// fourth (TrefferCounter 3) gets 99910.
							handle.Ticks = 100000 - TrefferCounter * 30;
							handle.SearchEngineResult = true;
							handle.Struc = Result;
							handle.SearchEngineType = HitTag;
							handle.filled = true;
							handle.FileUNC = theref;
							handle.Database = Host;
							handle.Priority = TheWebSearch.PrioClass.GetPriority("",handle.Database,0,handle.FileUNC,true);
							if ( aArr.Length > 2)
							{
								handle.Teaser =  teaser + "\n" + aArr[0] + "\n" + aArr[1];
							}
							else if ( aArr.Length == 2)
							{
								handle.Teaser =  teaser  + "\n" + aArr[0] + "\n" + aArr[1];
							}
							else if ( aArr.Length == 1)
							{
								handle.Teaser =  teaser  + "\n" + aArr[0];
							}
							else
							{
								handle.Teaser =  teaser;
							}
							// ServerIndex takes the current size of arrStrukturen.
							handle.ServerIndex = TheWebSearch.arrStrukturen.Count;
							handle.Server = "microsoft";
							handle.Dateiname = theref;
							G10XmlDocument  xml = new G10XmlDocument();
							xml.InnerXml =  "<Teaser>" + WebSearch.XML_Encoding(handle.Teaser) + "</Teaser>";
							handle.DasXML = xml;
							// CounterAllWeb is a running handle number shared by all searches.
							// Under both locks it becomes the handle key, an entry of the form
							// "handle:struc:ticks" such as "17:0:100000" goes into OrgHandlelist,
							// and the counter advances.
							lock(TheWebSearch.OrgHandlelist)
							{
								lock(TheWebSearch.DieHandlesSimple)
								{
									handle.Handle = TheWebSearch.CounterAllWeb;
									TheWebSearch.OrgHandlelist.Add(TheWebSearch.CounterAllWeb.ToString() + ":" + Result + ":" + handle.Ticks.ToString());
									TheWebSearch.DieHandlesSimple.Add(TheWebSearch.CounterAllWeb,handle);
									TheWebSearch.CounterAllWeb ++;
								}
							}
							// Only reached when the whole hit succeeded; any exception above is
							// caught below, so a malformed block is skipped without being counted.
							TrefferCounter++;
						}
						catch(Exception ee)
						{
							if ( ShowError == true )
							{
								int z = TrefferCounter + 1;
								MessageBox.Show("Error: " + Host + "\nResult:" + z.ToString() + "\n" + ee.Message);
							}
						}
						// Stops as soon as the requested number of hits is reached, even in the
						// middle of a page.
						if (TrefferCounter == Counter)
						{
							TheErg = true;
							MyCheckbox.BackColor = clOrg;
							MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
					}
					// The pager is searched for in the untrimmed last block. After the Format1
					// text, the anchor ending at the next "</a>" is taken from its last "<a ", and
					// its link becomes strNext, relative to DasNextUrl; theref is overwritten too,
					// but it is reset for each hit.
					strToken = (string)Tokens[Tokens.Count - 1];
					int idx = strToken.IndexOf(Format1);
					if ( idx > -1)
					{
						int endpos  = strToken.IndexOf("</a>",idx);
						if ( endpos > -1)
						{
							strToken = strToken.Substring(0,endpos + 4);
							int startpos = strToken.LastIndexOf("<a ");
							if ( startpos > -1)
							{
								strNext = strToken.Substring(startpos);
								strNext = theref = WebSearch.GetTheRef(strNext);
								isNext = true;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				// A download or page-level failure ends the search; hits already stored are kept
				// and count as success.
				if ( ShowError == true )
				{
					int z = TrefferCounter + 1;
					MessageBox.Show("Error: " + Host + "\nResult:" + z.ToString() + "\n" + e.Message);
				}
				if (TrefferCounter > 0)
				{	
					TheErg = true;
					MyCheckbox.BackColor = clOrg;
					MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
					MyCheckbox.Refresh();
					return;
				}
				TheErg = false;
				MyCheckbox.BackColor = clOrg;
				MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
				MyCheckbox.Refresh();
				return;
			}
			// Reached when no next-page link was found or Counter was not positive; this counts as
			// success even with no hits.
			TheErg = true;
			MyCheckbox.BackColor = clOrg;
			MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
			MyCheckbox.Refresh();
			return;
		}
	}
}
