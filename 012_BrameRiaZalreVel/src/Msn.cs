/*
 * Runs a web search for a term against the configured site, scrapes each result page into list
 * items and stores every hit as a search handle in the shared collections of TheWebSearch. The
 * constructor only keeps settings; Starter tints the given checkbox while it works and relabels it
 * with the hit count at every exit. The text before the first list item holds the pager, so the
 * next-page link is read before the items are parsed. Pages are fetched until Counter hits are
 * stored or no next link exists.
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
	/// Summary description for Msn.
	/// </summary>
	public class Msn
	{
		/// <summary>
		/// Static and overwritten by each constructor call, so the instance built last decides for
		/// all whether message boxes appear.
		/// </summary>
		public static bool ShowError = false;
		public CheckBox MyCheckbox;
		public string SearchMaschine = "";
		public bool ShowInBrowser = false;
		/// <summary>
		/// Maximum number of hits; a value of zero or less skips the download loop, and Starter
		/// finishes with TheErg true and a count of 0.
		/// </summary>
		public int Counter = -1;
		public string SearchString = "";
		public string Art = "";
		public string _sHighLightList = "";
		/// <summary>
		/// False after browser mode, an empty first page or an error before the first hit; true on
		/// every other exit.
		/// </summary>
		public bool TheErg = false;
		public Msn(string _SearchMaschine,bool _ShowInBrowser,int _Counter,string _SearchString,string _Art,CheckBox _MyCheckbox,bool _ShowError)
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
			Color clOrg = Color.Yellow;
			// Saved so each exit path can undo the temporary GreenYellow tint.
			clOrg = MyCheckbox.BackColor;
			MyCheckbox.BackColor = Color.GreenYellow;
			MyCheckbox.Refresh();

			// The term is pre-encoded here; the browser URL is built by concatenation, not from a
			// query collection.
			SearchString= Uri.EscapeDataString(SearchString);
			bool isNext = true;
			string strNext = "";
			int TrefferCounter = 0;
			string HitTag = "";
			string teaser = "";
			string theref = "";
			
			string MicroSoftSearchMaschineUrl = "http://search.msn.com/results.aspx";
			string MicroSoftResults = "http://search.msn.de/results.aspx?FORM=SMCRT&";
			string DasNextUrl = "http://search.msn.de/";
			string Host = "www.msn.com";
			string DasTop = "Msn.com";
			string MeinNext = "nächste";
			// Values other than "de" or "com", in any letter case, keep the defaults above.
			// MeinNext is the lowercase pager text searched for, and DasTop is the checkbox label.
			if ( SearchMaschine.ToLower() == "de" )
			{
				MicroSoftSearchMaschineUrl = "http://search.msn.de/results.aspx";
				Host = "www.msn.de";
				MicroSoftResults = "http://search.msn.de/results.aspx?FORM=SMCRT&"; 
				DasNextUrl = "http://search.msn.de/";
				DasTop = "Msn.de";
				MeinNext = "nächste";
			}
			if ( SearchMaschine.ToLower() == "com" )
			{
				MicroSoftSearchMaschineUrl = "http://search.msn.com/results.aspx";
				Host = "www.msn.com";
				MicroSoftResults = "http://search.msn.com/results.aspx?FORM=SMCRT&"; 
				DasNextUrl = "http://search.msn.com/";
				DasTop = "Msn.com";
				MeinNext = "next";
			}
			string URL = MicroSoftResults + "q=" + SearchString;

			// Browser mode just opens the URL in an external browser, with quotes escaped as %22,
			// and collects nothing.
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
				// One page per pass; isNext is set again only when the pager yields a next link.
				while(TrefferCounter < Counter && isNext != false)
				{
					WebClient client = new WebClient();
					// Only the first pass has no pager link, so the query collection is filled
					// once and sent through WebClient.QueryString.
					if (strNext.Length < 1)
					{
						coll.Add("FORM","SMCRT");
						coll.Add("q",SearchString);
						client.QueryString = coll;
						Byte[] pageData = client.DownloadData(MicroSoftSearchMaschineUrl);
						xx= Encoding.UTF8.GetString(pageData);
					}
					else
					{
						// Later pages use the pager href appended to DasNextUrl as it stands.
						Byte[] pageData = client.DownloadData(DasNextUrl + strNext);
						xx= Encoding.UTF8.GetString(pageData);
					}
				
					// Reset before parsing so that a page without a next link ends the loop.
					isNext = false;
					strNext = "";
					ArrayList Tokens = new ArrayList();
					string strToken = "";
					string aToken = "<li>";
					int spos = xx.IndexOf(aToken);
					// No list item at all: hits from earlier pages still count as success, while
					// on the first page the search reports none.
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
						MyCheckbox.BackColor = clOrg;
						MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
						MyCheckbox.Refresh();
						if ( ShowError == true )
						{
							MessageBox.Show( "Database: "+ Host + "\nNo Results\n");
						}
						TheErg = false;
						return;
					}
					int lastpos = 0;
					// Each "<li>" starts a token, and token 0 is everything before the first item;
					// for "P<li>A<li>B" the tokens are "P", "A" and "B".
					while ( spos > -1)
					{
						Tokens.Add(xx.Substring(lastpos,spos));
						xx = xx.Substring(spos + aToken.Length);
						spos = xx.IndexOf(aToken);
					}
					Tokens.Add(xx);
					strToken = (string)Tokens[1 - 1];
					// The pager text is matched case-insensitively on a lowercased copy, and the
					// index found there is reused on the original text; the anchor must carry
					// class "pn" and close after the marker.
					string strTokenLower = strToken.ToLower();
					int IndexOfSeitenergebnis = strTokenLower.IndexOf(MeinNext);
					if ( IndexOfSeitenergebnis > -1)
					{
						int endpos  = strToken.IndexOf("</a>",IndexOfSeitenergebnis);
						if ( endpos > -1)
						{
							strToken = strToken.Substring(0,endpos + 4);
							int startpos = strToken.LastIndexOf("<a class=\"pn\"");
							if ( startpos > -1)
							{
								strNext = strToken.Substring(startpos);
								strNext = theref = WebSearch.GetTheRef(strNext);
								isNext = true;
							}
						}
					}
					// The header token is dropped only after its pager link was read, leaving one
					// token per hit.
					Tokens.RemoveAt(0);
					int Result = -1;
					for (int i = 1 - 1; i < Tokens.Count ; i++)
					{
					
						try
						{
							strToken = (string)Tokens[i];
							// Title and link come from the first anchor in the item, and tags and
							// entities are then stripped from the title.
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
							//<span class="dt">PDF aus Google</span>
							if ( strToken.StartsWith("<span class=\"dt\">") )
							{
								// An optional file-type label after the title is reduced to a key:
								// tags and brackets are removed, the text is cut at the first "/"
								// and trimmed. "[Microsoft Excel]" gives "Microsoft Excel", which
								// maps to "Excel"; anything unlisted becomes "Html".
								int ende = strToken.IndexOf("</span>");
								HitTag = strToken.Substring(0,ende + 7);
								strToken = strToken.Substring(ende + 7);
							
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
									case "microsoft powerpoint":
										HitTag = "PPT";
										break;
									case "microsoft excel":
										HitTag = "Excel";
										break;
									case "ppt":
										HitTag = "PPT";
										break;
									case "excel":
										HitTag = "Excel";
										break;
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
							// New types are appended to WasDrinWeb and TheStruktWeb together, so
							// one index addresses both, and Result is that index.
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

							strToken =  strToken.Trim();
							if (strToken.StartsWith("<br/>"))
							{
								strToken = strToken.Substring(5);
							}
							// Raw newlines are dropped so that only <br> and <br/> tags produce
							// snippet lines.
							strToken =  strToken.Replace("\n","");
							strToken=  strToken.Replace("<br>","\n");
							strToken=  strToken.Replace("<br/>","\n");
							strToken=  WebSearch.KillTheTag(strToken,"<a ","</a>");
							strToken=  WebSearch.KillTheTag(strToken,"<span ",">");
							strToken=  WebSearch.KillTheTag(strToken,"</span",">");
							strToken=  WebSearch.KillTheTag(strToken,"<div",">");
							strToken=  WebSearch.KillTheTag(strToken,"</div",">");
							strToken=  strToken.Replace("<b>","");
							strToken=  strToken.Replace("</b>","");
							strToken=  strToken.Replace("<i>","");
							strToken=  strToken.Replace("</i>","");
							strToken = WebSearch.XML_Decoding(strToken);
							// The teaser is the title followed by at most two snippet lines.
							string[] aArr = strToken.Split(("\n").ToCharArray());
							SearchDlg.PublicDef.EinHandle1 handle = new SearchDlg.PublicDef.EinHandle1(i,1,0);
							// Decreases by 30 per hit: the first hit gets 100000, the third gets
							// 99940.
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
							handle.ServerIndex = TheWebSearch.arrStrukturen.Count;
							handle.Server = "msn";
							handle.Dateiname = theref;
							G10XmlDocument  xml = new G10XmlDocument();
							xml.InnerXml =  "<Teaser>" + WebSearch.XML_Encoding(handle.Teaser) + "</Teaser>";
							handle.DasXML = xml;
							// CounterAllWeb is shared by all searches and advanced under both
							// locks, so each handle stored here takes the next number as its key,
							// and OrgHandlelist gets "key:struc:ticks".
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
							// Counted only after the whole block succeeded; any exception above
							// skips the item.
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
						// Ends as soon as the requested count is reached.
						if (TrefferCounter == Counter)
						{
							TheErg = true;
							MyCheckbox.BackColor = clOrg;
							MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
							MyCheckbox.Refresh();
							return;
						}
					}
				}
			}
			catch(Exception e)
			{
				// Page-level failures end the search; hits already stored still count as success.
				if ( ShowError == true )
				{
					int x = TrefferCounter + 1;
					MessageBox.Show("Error: " + Host + "\nResult:" + x.ToString() + "\n" + e.Message);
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
			// Reached when no next link was found or Counter was not positive.
			TheErg = true;
			MyCheckbox.BackColor = clOrg;
			MyCheckbox.Text = DasTop + " (" + TrefferCounter.ToString() + ")";
			MyCheckbox.Refresh();
			return;
		}
	}
}
