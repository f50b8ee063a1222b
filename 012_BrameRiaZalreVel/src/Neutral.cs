/*
 * Runs one configured web search against a single engine described by an XML node and feeds the
 * hits into shared result lists. Starter reads the engine description and turns the user's text
 * and placeholder parameters into a query. It then either hands the URL to an external program or
 * fetches pages through GetServerPage. Fetched pages are split into result chunks by marker
 * strings, cleaned with TheCleaner rules and stored as handles in TheSiteSearch when a SiteURL is
 * given, otherwise in TheWebSearch, under locks on their shared collections. The constructor binds
 * the checkbox, description and limits that Starter reads.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Specialized;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections;
using System.Drawing;
using BrameRia.MivaBex;


namespace BrameRia.ZalreVel
{
	public class Neutral
	{
		/// <summary>
		/// Status indicator for a plain web search: while SiteURL is empty, Starter paints it
		/// GreenYellow during the run and afterwards restores the colour and shows "Name (count)".
		/// </summary>
		public CheckBox MyCheckbox=null;
		/// <summary>
		/// The engine description; the constructor takes it from the checkbox Tag, so the checkbox
		/// must carry an XmlNode there or the cast throws.
		/// </summary>
		public XmlNode TheXmlDescription=null;
		public  string SearchMaschine="";
		public bool ShowInBrowser=false;
		/// <summary>
		/// Upper bound on stored results for one Starter run; it also fills the %%hitsperpage%%
		/// placeholder.
		/// </summary>
		public int Counter=-1;
		public string SearchString="";
		public string Art="";
		public string _sHighLightList="";
		/// <summary>
		/// Set by Starter: true when the run ended with at least one stored result or went through
		/// all its pages, false on browser mode, fetch failure or an empty first page.
		/// </summary>
		public bool TheErg=false;
		public G10XmlDocument _xmlWebRules;
		public string exe="iexplore.exe";
		/// <summary>
		/// Static, so every new instance overwrites the setting for all instances; when true,
		/// failures are reported with message boxes.
		/// </summary>
		public static bool ShowError=false;
		public string SiteURL="";
		/// <summary>
		/// Seconds allowed for the first page request; later pages use a fixed 30 in Starter.
		/// </summary>
		public int TimeOutSec=10;		

		/// <summary>
		/// Only stores the arguments. SearchString is still raw here, because Starter encodes and
		/// rewrites it later.
		/// </summary>
		public Neutral( bool _ShowInBrowser,int _Counter,string _SearchString,string _Art,CheckBox _MyCheckbox,bool _ShowError, G10XmlDocument xmlWebRules, string exe,string _SiteURL,int _TimeOutSec)
		{
			ShowError=_ShowError;
			ShowInBrowser=_ShowInBrowser;
			Counter=_Counter;
			SearchString=_SearchString;
			Art=_Art;
			SiteURL=_SiteURL;
			MyCheckbox=_MyCheckbox;
			TheXmlDescription=(XmlNode)MyCheckbox.Tag;	
			_xmlWebRules=xmlWebRules;			
			Console.WriteLine("Init Suche: "+SearchString);
			TimeOutSec=_TimeOutSec;
			this.exe=exe;
		}

		public void Starter()
		{	
			// Yellow is a placeholder: the checkbox colour is only saved and restored when SiteURL
			// is empty, the same condition used for every later restore.
			Color orig_color=Color.Yellow;
			if(SiteURL.Length<1)
			{
				orig_color=MyCheckbox.BackColor;
				MyCheckbox.BackColor=Color.GreenYellow;
				MyCheckbox.Refresh();	
			}

			bool _Kontinue=true;
			string NextPage="";
			int PageCounter=0;
			bool PageModus=false;
			int errorcounter=0;
			int ErgCounter=0;
			Console.WriteLine("Starter Suche: "+SearchString);

			string Adress=TheXmlDescription.SelectSingleNode("SearchAdress").InnerText;
			string InternetUrl=TheXmlDescription.SelectSingleNode("InternetUrl").InnerText;	

			//Detect Language
			string LoLang=TheXmlDescription.SelectSingleNode("Language").InnerText;
			InternetUrl=TheXmlDescription.SelectSingleNode("Name").InnerText;
			string WebName=TheXmlDescription.SelectSingleNode("Name").InnerText;



			//Count ab
			try
			{ 
				// PageCounterStart is optional; a missing node or a non-number leaves the page
				// counter at 0, which makes the first fetch use the base parameters.
				string a=TheXmlDescription.SelectSingleNode("PageCounterStart").InnerText;
				PageCounter=Convert.ToInt32(a);
			}
			catch
			{
				PageCounter=0;
			}
			

			try
			{  
				// The result counter starts from the same PageCounterStart value and feeds
				// %%resultcounter%% for follow-up pages as ErgCounter+1.
				string a=TheXmlDescription.SelectSingleNode("PageCounterStart").InnerText;
				ErgCounter=Convert.ToInt32(a);
			}
			catch
			{
				ErgCounter=0;
			}						




			//PageModus
			try
			{
				// PageModus decides whether a next page is looked for after each page; a missing
				// node means a single page.
				string a=TheXmlDescription.SelectSingleNode("PageModus").InnerText;
				PageModus=Convert.ToBoolean(a);
			}
			catch
			{
				PageModus=false;
			}

			// The user's text goes into the URL encoded; spaces and "!" stay for the relations and the negation below.
			SearchString=Uri.EscapeDataString(SearchString).Replace("%20"," ").Replace("%21","!");

			//Spezielle Relationen einfügen
			int i=0;
			// Counts stored results across all pages; it bounds the fetch loop against Counter and
			// drives Ticks and the "(n)" label.
			int ResultCounter=0;
			try
			{
				// When SetAndOrRelation is true, each space becomes the configured connector. For
				// example, "cat dog" with an AndRelation of "+" gives "cat+dog". Art "and" picks
				// AndRelation and any other value picks OrRelation. A missing node leaves the
				// spaces.
				if(Convert.ToBoolean(TheXmlDescription.SelectSingleNode("SetAndOrRelation").InnerText))
				{
					if(Art=="and")
					{
						SearchString=SearchString.Replace(" ",TheXmlDescription.SelectSingleNode("AndRelation").InnerText);
					}
					else
					{
						SearchString=SearchString.Replace(" ",TheXmlDescription.SelectSingleNode("OrRelation").InnerText);
					}
				}
			}
			catch{}

			//Ausschnittsrelation einfügen
			try
			{
				// A "!" marks a negated word. It is replaced by the engine's WordNegation text, or
				// simply dropped when that node is missing.
				if(TheXmlDescription.SelectSingleNode("WordNegation").InnerText.Length>0)
				{
					SearchString=SearchString.Replace("!",TheXmlDescription.SelectSingleNode("WordNegation").InnerText);
				}
			}
			catch
			{
				SearchString=SearchString.Replace("!","");	
			}

			//SiteRestriction eibauen
			try
			{
				// A site restriction is only added when the engine defines a SiteURL prefix and
				// the given SiteURL is longer than three characters; it is appended as "+prefix"
				// followed by the site.
				if(TheXmlDescription.SelectSingleNode("SiteURL").InnerText.Length>0 && SiteURL.Length>3)
				{
					SearchString+="+"+TheXmlDescription.SelectSingleNode("SiteURL").InnerText+SiteURL;
				}
			}
			catch
			{
				SearchString=SearchString.Replace("!","");	
			}




			//Parameterliste aufbauen
			string Ergebnis="";
			string Ergebnis2="";
			int counter=0;
			string help="";
			NameValueCollection p=new NameValueCollection();
			string xpath="Parameter/Para";	
			string Ueberschrift=""; 
			// Each Para text has the form key=value and may contain %%name%% placeholders. The
			// expanded text goes both into the browser URL string Ergebnis and into the collection
			// p that GetServerPage sends.
			XmlNodeList nodelist=TheXmlDescription.SelectNodes(xpath);
			int nextposition=0;
			for(i=0;i<nodelist.Count;i++)
			{
				Ergebnis2=nodelist[i].InnerText;
				int hilfe2=Ergebnis2.IndexOf("%%");
				while(hilfe2>-1)
				{
					try
					{
						// Placeholder trace: for "q=%%searchstring%%", hilfe2 is 2, the name
						// between the marks is "searchstring" and nextposition is 12. The splice
						// keeps "q=", inserts the search text and resumes at 2+12+2+2=18, the end
						// of the text.
						help=Ergebnis2.Substring(hilfe2+2);
						nextposition=help.IndexOf("%%");
						help=help.Substring(0,nextposition);
						if(help.ToLower()=="searchstring")
						{
							help=SearchString;
						}
						else if(help.ToLower()=="hitsperpage")
						{
							help=Counter.ToString();
						}
						else if(help.ToLower()=="pagecounter")
						{
							help=PageCounter.ToString();
						}
						else if(help.ToLower()=="resultcounter")
						{
							help=PageCounter.ToString();
						}
						else
						{
							// Any other placeholder name is read as a child node of the engine
							// description; a missing node yields an empty value.
							help=TheXmlDescription.SelectSingleNode(help).InnerText;
						}
					}
					catch
					{
						help="";
					}

					try
					{
						Ergebnis2=Ergebnis2.Substring(0,hilfe2)+help+Ergebnis2.Substring(nextposition+2+hilfe2+2);
					}
					catch
					{
						Ergebnis2.Replace("%%","");
					}
					hilfe2=Ergebnis2.IndexOf("%%");
				}
				if(counter>0)
				{
					Ergebnis+="&";
				}
				Ergebnis+=Ergebnis2;

				// Every expanded Para must contain "="; without it IndexOf gives -1, Substring
				// throws, and Starter ends without catching it.
				int pos=Ergebnis2.IndexOf("=");					
				p.Add(Ergebnis2.Substring(0,pos),Ergebnis2.Substring(pos+1));					
				counter++;
			}
			Ergebnis=Adress+"?"+Ergebnis;


			//Ergebnis an Browser übergeben
			if(ShowInBrowser==true)
			{
				try
				{
					// Browser mode opens the engine's own result page with the given program and
					// stores nothing, so TheErg stays false and the method ends here.
					System.Diagnostics.Process.Start(exe,Ergebnis);
				}
				catch
				{
				}
				if(SiteURL.Length<1)
				{
					MyCheckbox.BackColor=orig_color;
					MyCheckbox.Text=	WebName;
					MyCheckbox.Refresh();	
				}
				TheErg=false;
				
				return;
			}

			//Encoding bekommen		
			string help1=null;
			string strEncoding="";
			try
			{
				// The name is lowercased to match the cases in GetServerPage; a missing node
				// selects the system default encoding.
				strEncoding=TheXmlDescription.SelectSingleNode("Encoding").InnerText.ToLower();
			}
			catch
			{	
				strEncoding="default";
			}
			//Ergebnis des Servers bekommen
			string result="";
			bool fehler=false;
			string ErgString=null;


			try
			{
				// The loop runs while fewer than Counter results are stored and a page has asked
				// for continuation. _Kontinue is cleared after each fetch and only set again by
				// the PageModus check.
				while(ResultCounter<Counter && _Kontinue==true)
				{
					// PageCounter below 1 sends the base parameters. From the second round on, or
					// from the start when PageCounterStart is 1 or more, the NextPage rules
					// rewrite the collection first.
					if(PageCounter<1)
					{
						result=GetServerPage(p,Adress,out fehler,TimeOutSec,strEncoding);
						if(fehler==true)
						{
							if(SiteURL.Length<1)
							{
								MyCheckbox.BackColor=orig_color;
								MyCheckbox.Text=	WebName+" ("+ResultCounter.ToString()+")";
								MyCheckbox.Refresh();	
							}
							if(ShowError)
							{
								MessageBox.Show("Database: "+InternetUrl+"\nNo Results\n");
							}
							TheErg=false;
							return;
						}
					}
					else
					{
						NextPage="";
						xpath="NextPage/RemovePara"; 
						nodelist=TheXmlDescription.SelectNodes(xpath);
						nextposition=0;
						for(i=0;i<nodelist.Count;i++)
						{
							Ergebnis2=nodelist[i].InnerText;
							// Remove deletes every value under that key, so each RemovePara names
							// a whole parameter to drop before the AddPara entries are appended.
							p.Remove(Ergebnis2);	
							counter--;
						}

						
						xpath="NextPage/AddPara"; 
						nodelist=TheXmlDescription.SelectNodes(xpath);
						nextposition=0;
						for(i=0;i<nodelist.Count;i++)
						{
							Ergebnis2=nodelist[i].InnerText;
							int hilfe2=Ergebnis2.IndexOf("%%");
							while(hilfe2>-1)
							{
								try
								{
									help=Ergebnis2.Substring(hilfe2+2);
									nextposition=help.IndexOf("%%");
									help=help.Substring(0,nextposition);
									if(help.ToLower()=="searchstring")
									{
										help=SearchString;
									}
									else if(help.ToLower()=="hitsperpage")
									{
										help=Counter.ToString();
									}
									else if(help.ToLower()=="pagecounter")
									{
										help=PageCounter.ToString();
									}
									else if(help.ToLower()=="resultcounter")
									{
										// For follow-up pages %%resultcounter%% is one past the
										// number of chunks examined so far; with 10 chunks done,
										// it becomes 11.
										int t=ErgCounter+1;
										help=t.ToString();
									}
									else
									{
										help=TheXmlDescription.SelectSingleNode(help).InnerText;
									}
								}
								catch
								{
									help="";
								}
								try
								{
									Ergebnis2=Ergebnis2.Substring(0,hilfe2)+help+Ergebnis2.Substring(nextposition+2+hilfe2+2);
								}
								catch
								{
									Ergebnis2.Replace("%%","");
								}
								hilfe2=Ergebnis2.IndexOf("%%");
							}
							if(counter>0)
							{
								Ergebnis+="&";

							}
							Ergebnis+=Ergebnis2;
							int pos=Ergebnis2.IndexOf("=");					
							p.Add(Ergebnis2.Substring(0,pos),Ergebnis2.Substring(pos+1));					
							counter++;
						}


						
						




						result=GetServerPage(p,Adress,out fehler,30,strEncoding);

						if(fehler==true)
						{
							if(SiteURL.Length<1)
							{
								MyCheckbox.BackColor=orig_color;
								MyCheckbox.Text=	WebName+" ("+ResultCounter.ToString()+")";
								MyCheckbox.Refresh();	
							}
							if(ShowError)
							{
								MessageBox.Show("Database: "+InternetUrl+"\nNo Results\n");
							}
							TheErg=false;
							return;
						}
					}
					_Kontinue=false;
					NextPage="";

					ErgString=result;
					ArrayList singleresults=new ArrayList();
					string teststring="";


					// Results/Start marks where the first hit begins and Results/Next separates
					// later hits. Results/EndsWith entries mark text that ends the list; when
					// there are none, t2 is an empty list.
					xpath=TheXmlDescription.SelectSingleNode("Results/Start").InnerText;
					string xpath2=TheXmlDescription.SelectSingleNode("Results/Next").InnerText;
					XmlNodeList t2=TheXmlDescription.SelectNodes("Results/Next");

					try
					{
						t2=TheXmlDescription.SelectNodes("Results/EndsWith");
					}
					catch
					{
					}



					int position=ErgString.IndexOf(xpath);
					try
					{
						// An optional Results/First marker is searched from the Start position
						// onward and becomes the first separator instead of the Start text.
						help1=TheXmlDescription.SelectSingleNode("Results/First").InnerText;
						xpath=help1;
					}
					catch
					{help1="";}
					if(help1.Length>0)
					{
						position=ErgString.IndexOf(help1,position);
					}
					
					

					// No start marker on this page: if earlier pages already stored hits, the run
					// counts as a success, otherwise as "no results".
					if(position<0)
					{
						if(ResultCounter>0)
						{
							TheErg=true;
							if(SiteURL.Length<1)
							{
								MyCheckbox.BackColor=orig_color;
								MyCheckbox.Text=	WebName+" ("+ResultCounter.ToString()+")";
								MyCheckbox.Refresh();	
							}
							return;
						}
						else
						{
							if(SiteURL.Length<1)
							{
								MyCheckbox.BackColor=orig_color;
								MyCheckbox.Text=	WebName+" ("+ResultCounter.ToString()+")";
								MyCheckbox.Refresh();	
							}
							if(ShowError)
							{
								MessageBox.Show("Database: "+InternetUrl+"\nNo Results\n");
							}
							TheErg=false;
							return;
						}

					}


					// positionold stays 0, so each Substring below takes the prefix of the
					// remaining text up to the next marker.
					int positionold=0;
					int positionnext=0;
					while(position>-1)
					{

						if(t2.Count>0)
						{
							// 9999999 is a sentinel for "no EndsWith text found"; after the scan
							// it is only replaced by a real position.
							positionnext=9999999;
							for(int n=0;n<t2.Count;n++)
							{
								int hilfe=ErgString.IndexOf(t2[n].InnerText);
								if(hilfe<positionnext && hilfe>-1)
								{
									positionnext=hilfe;
								}
							}
							// An EndsWith text found before the next separator closes the list.
							// The prefix before it becomes the last chunk, and the loop stops with
							// the end text kept in the remainder.
							if(positionnext<position && positionnext>-1)
							{
								singleresults.Add(ErgString.Substring(positionold,positionnext));
								ErgString=ErgString.Substring(positionnext);
								position=-1;
							}
							else
							{	
								// Splitting trace with separators S then N and no EndsWith: "head
								// S r1 N r2 tail" yields "head ", " r1 " and then the remainder "
								// r2 tail" added after the loop.
								singleresults.Add(ErgString.Substring(positionold,position));
								ErgString=ErgString.Substring(position+xpath.Length);
								position=ErgString.IndexOf(xpath2);
								xpath=xpath2;
							}
						}
						else
						{	
							singleresults.Add(ErgString.Substring(positionold,position));
							ErgString=ErgString.Substring(position+xpath.Length);
							position=ErgString.IndexOf(xpath2);
							xpath=xpath2;
						}

					}
					if(t2.Count>0)
					{
						if(position>-1)
						{
							positionnext=9999999;
							for(int n2=0;n2<t2.Count;n2++)
							{
								int hilfe2=ErgString.IndexOf(t2[n2].InnerText);
								if(hilfe2<positionnext && hilfe2>-1)
								{
									positionnext=hilfe2;
								}
							}
							if(positionnext>-1 && positionnext<9999999)
							{
								singleresults.Add(ErgString.Substring(positionold,positionnext))
;								ErgString=ErgString.Substring(positionnext);
							}
						}
					}
					// The text after the last separator is kept as the last chunk; PageModus later
					// searches it for the next-page link.
					singleresults.Add(ErgString);

					string TheTypeDefinition="";
					string HelpString="";
					// The first chunk is the page text before the first hit and is dropped.
					singleresults.RemoveAt(0);

					int TheDatabaseIndex=-1;
					for(i=0;i<singleresults.Count;i++)
					{
						try
						{
							// Each chunk is processed inside its own try, so a failing chunk is
							// reported when ShowError is set and skipped without stopping the
							// page.
							teststring=(string)singleresults[i];
							bool brk=false;

							if(t2.Count>0)
							{
								for(int iiii=0;iiii<t2.Count;iiii++)
								{
									// A chunk that still contains an EndsWith text is the tail of
									// the list and is not stored as a hit.
									if(teststring.IndexOf(t2[iiii].InnerText)>-1)
									{
										brk=true;
										break;
									}
								}
							}
							if(brk==true){continue;}
							// GetTypeDefinition must exist; a missing node throws and the chunk is
							// skipped by the catch below.
							if(Convert.ToBoolean(TheXmlDescription.SelectSingleNode("GetTypeDefinition").InnerText))
							{
								string FirstSearchString=TheXmlDescription.SelectSingleNode("Results/TypeDefinition/Start").InnerText;
								int positionFirstSearchString=teststring.IndexOf(FirstSearchString);
								if(positionFirstSearchString>-1)
								{
									string SecondSearchString=TheXmlDescription.SelectSingleNode("Results/TypeDefinition/End").InnerText;
									int positionSecondSearchString=teststring.IndexOf(SecondSearchString,positionFirstSearchString+1);
									// The type span runs from the start of the Start text to the
									// end of the first End text after it.
									TheTypeDefinition=teststring.Substring(positionFirstSearchString,positionSecondSearchString+SecondSearchString.Length-positionFirstSearchString);


									//String killen
									string KillType="true";
									try
									{
										// KillIt defaults to "true", so unless the engine says
										// otherwise the type span is cut out of the chunk before
										// the teaser is built.
										KillType=TheXmlDescription.SelectSingleNode("Results/TypeDefinition/KillIt").InnerText;
									}
									catch
									{
									}
									if(KillType.ToLower()=="true")
									{
										teststring=teststring.Substring(0,positionFirstSearchString)+teststring.Substring(	positionSecondSearchString+SecondSearchString.Length);
									}

									xpath="Results/TypeDefinition/Cleaner/Rule";
									nodelist=TheXmlDescription.SelectNodes(xpath);
									TheTypeDefinition=TheCleaner(TheTypeDefinition,nodelist);
									TheTypeDefinition=TheTypeDefinition.Trim();
									// The cleaned type becomes an element name. For example, "Pdf
									// File" becomes "Pdf_File", and Types/pdf_file is looked up;
									// an unknown type falls back to Types/other.
									TheTypeDefinition=TheTypeDefinition.Replace(" ","_");

									try
									{ 								
										TheTypeDefinition=TheXmlDescription.SelectSingleNode("Results/TypeDefinition/Types/"+TheTypeDefinition.ToLower()).InnerText;
									}
									catch
									{
										TheTypeDefinition=TheXmlDescription.SelectSingleNode("Results/TypeDefinition/Types/other").InnerText;

									}
								}
								else
								{
									// Chunks without a type marker, and engines without type
									// detection, are typed "Html".
									TheTypeDefinition="Html";
								}
							}
							else
							{
								TheTypeDefinition="Html";
							}


						if(SiteURL.Length>0)
						{
						// WasDrinWeb and TheStruktWeb are parallel lists: a type's index in the
						// first is its structure index in the second. Both locks are held so a new
						// type is added to both at the same position, and both branches take them
						// in the same order.
						lock(TheSiteSearch.WasDrinWeb.SyncRoot)
						{
							lock(TheSiteSearch.TheStruktWeb.SyncRoot)
							{
							TheDatabaseIndex=TheSiteSearch.WasDrinWeb.IndexOf(TheTypeDefinition);
							if(TheDatabaseIndex<0)
							{
								BrameRia.ZalreVel.SearchDlg.PublicDef.EineStruktur s5=new BrameRia.ZalreVel.SearchDlg.PublicDef.EineStruktur(TheTypeDefinition);
								TheSiteSearch.WasDrinWeb.Add(TheTypeDefinition);
								TheSiteSearch.TheStruktWeb.Add(s5);
								TheDatabaseIndex=TheSiteSearch.WasDrinWeb.IndexOf(TheTypeDefinition);
							}
							}

						} // lock
						}
						else
						{


						lock(TheWebSearch.WasDrinWeb.SyncRoot)
						{
							lock(TheWebSearch.TheStruktWeb.SyncRoot)
							{
							TheDatabaseIndex=TheWebSearch.WasDrinWeb.IndexOf(TheTypeDefinition);
							if(TheDatabaseIndex<0)
							{
								BrameRia.ZalreVel.SearchDlg.PublicDef.EineStruktur s5=new BrameRia.ZalreVel.SearchDlg.PublicDef.EineStruktur(TheTypeDefinition);
								TheWebSearch.WasDrinWeb.Add(TheTypeDefinition);
								TheWebSearch.TheStruktWeb.Add(s5);
								TheDatabaseIndex=TheWebSearch.WasDrinWeb.IndexOf(TheTypeDefinition);
							}
							}
						} // lock
						}




							teststring=teststring.Trim();
							int position5=teststring.IndexOf("</a>");

							
							// The link comes from the raw trimmed chunk before any teaser
							// cleaning; only LinkCleaner rules touch it, and a failure there keeps
							// the raw link.
							help1=WebSearch.GetTheRef(teststring);
							
							try
							{
								xpath="Results/SingleResult/LinkCleaner/Rule";
								nodelist=TheXmlDescription.SelectNodes(xpath);
								help1=TheCleaner(help1,nodelist);
							}
							catch
							{
							}
							
							xpath="Results/SingleResult/TeaserCleaner/Rule";
							nodelist=TheXmlDescription.SelectNodes(xpath);
							teststring=TheCleaner(teststring,nodelist);
					
							xpath="/WebSearch/HTMLRules/Rule";
							XmlElement xroot = _xmlWebRules.DocumentElement;
							nodelist=xroot.SelectNodes(xpath);
							// The shared HTML rules come from the global rule document rather than
							// the engine description; the engine's TeaserCleaner rules run both
							// before and after them.
							TheCleaner(teststring,nodelist);
							
							teststring=TheCleaner(teststring,nodelist);
					
							xpath="Results/SingleResult/TeaserCleaner/Rule";
							nodelist=TheXmlDescription.SelectNodes(xpath);
							teststring=TheCleaner(teststring,nodelist);

							BrameRia.ZalreVel.SearchDlg.PublicDef.EinHandle1 hh=new BrameRia.ZalreVel.SearchDlg.PublicDef.EinHandle1(i,1,0);
							// Earlier hits get higher ticks: result 0 gets 100000, result 1 gets
							// 99970 and result 10 gets 99700.
							hh.Ticks=100000-ResultCounter*30;
							hh.SearchEngineResult=true;
							hh.Struc=TheDatabaseIndex;
							hh.SearchEngineType=TheTypeDefinition;
							hh.filled=true;
							hh.FileUNC=help1;
							if(SiteURL.Length>0)
							{
								hh.Database=SiteURL;
							}
							else
							{
								hh.Database=InternetUrl;
							}

							if(SiteURL.Length>0)
							{
								hh.Priority=TheSiteSearch.PrioClass.GetPriority("",hh.Database,0,hh.FileUNC,true);
							}
							else
							{
								hh.Priority=TheWebSearch.PrioClass.GetPriority("",hh.Database,0,hh.FileUNC,true);
							}

							// Repeated blank lines collapse to single newlines; for example
							// "a\n\n\nb" becomes "a\nb". The teaser then keeps at most the first
							// three lines.
							int ii=teststring.IndexOf("\n\n");
							while(ii>-1)
							{
								teststring=teststring.Replace("\n\n","\n");
								ii=teststring.IndexOf("\n\n");
							}

							string[] dd=teststring.Split("\n".ToCharArray());
							if(dd.Length>3)
							{
								hh.Teaser=dd[0]+"\n"+dd[1]+"\n"+dd[2];	
							}
							else if(dd.Length>2)
							{
								hh.Teaser=dd[0]+"\n"+dd[1]+"\n"+dd[2];	
							}
							else if(dd.Length>1)
							{
								hh.Teaser=dd[0]+"\n"+dd[1];	
							}
							else
							{
								hh.Teaser=dd[0];
							}
							



							if(SiteURL.Length>0)
							{
								hh.ServerIndex=TheSiteSearch.arrStrukturen.Count;
							}	
							else
							{
								hh.ServerIndex=TheWebSearch.arrStrukturen.Count;
							}
							hh.Server=WebName;
							G10XmlDocument doc2 = new G10XmlDocument();
							// The teaser is encoded before it is wrapped, so markup characters
							// left in it do not break the one-element XML document.
							doc2.InnerXml="<Teaser>"+	WebSearch.XML_Encoding(hh.Teaser)+"</Teaser>";
							hh.DasXML=doc2;
							hh.Dateiname=help1;
							
							if(SiteURL.Length>0)
							{
							lock(TheSiteSearch.OrgHandlelist.SyncRoot)
							{
								lock(TheSiteSearch.DieHandlesSimple.SyncRoot)
								{
							// Each entry records counter, structure index and ticks, e.g.
							// "42:3:99970". The handle number comes from CounterAllWeb, which is
							// read and advanced under the same two locks so handles stay unique
							// per target.
							TheSiteSearch.OrgHandlelist.Add(TheSiteSearch.CounterAllWeb.ToString()+":"+TheDatabaseIndex.ToString()+":"+hh.Ticks.ToString());
							hh.Handle=TheSiteSearch.CounterAllWeb;
							TheSiteSearch.DieHandlesSimple.Add(TheSiteSearch.CounterAllWeb,hh);
							TheSiteSearch.CounterAllWeb++;
								}
							}
							}
							else
							{
							lock(TheWebSearch.OrgHandlelist.SyncRoot)
							{
								lock(TheWebSearch.DieHandlesSimple.SyncRoot)
								{
							TheWebSearch.OrgHandlelist.Add(TheWebSearch.CounterAllWeb.ToString()+":"+TheDatabaseIndex.ToString()+":"+hh.Ticks.ToString());
							hh.Handle=TheWebSearch.CounterAllWeb;
							TheWebSearch.DieHandlesSimple.Add(TheWebSearch.CounterAllWeb,hh);
							TheWebSearch.CounterAllWeb++;
								}
							}			
							}
							ResultCounter++;
						}
						catch(Exception e)
						{
							if(ShowError)
							{
								MessageBox.Show("Error: "+	InternetUrl+"\nResult:"+(ResultCounter+1)+"\n"+e.Message);
							}
						}
						// ErgCounter counts every chunk examined, including skipped and failed
						// ones.
						ErgCounter++;
					}
					// The page counter advances after each processed page, which changes
					// %%pagecounter%% for the next request.
					PageCounter++;
					errorcounter++;
					if(PageModus==true)
					{
						ErgString=(string)singleresults[singleresults.Count-1];
						// The next-page check looks for the TestFor text in the tail chunk, takes
						// the first "</a>" after it and then the last "<a " before that. Finding
						// such a link sets _Kontinue for another round.
						xpath=TheXmlDescription.SelectSingleNode("NextPage/TestFor").InnerText;
						int nextpage_test_position=ErgString.IndexOf(xpath);
						if(nextpage_test_position>-1)
						{
							int nextpage_test_position2=ErgString.IndexOf("</a>",nextpage_test_position);
							if(nextpage_test_position2>-1)
							{
								ErgString=ErgString.Substring(0,nextpage_test_position2+4);
								int nextpage_test_position3=ErgString.LastIndexOf("<a ");
								if(nextpage_test_position3>-1)
								{	
									NextPage=ErgString.Substring(nextpage_test_position3);
									NextPage=help1=WebSearch.GetTheRef(NextPage);
									_Kontinue=true;
								}
							}
						}
					}

				}
			}
			catch(Exception e)
			{
				if(ShowError)
				{
					MessageBox.Show("Error: "+	InternetUrl+"\nResult:"+(ResultCounter+1)+"\n"+e.Message);
				}
				if(SiteURL.Length<1)
				{
					MyCheckbox.BackColor=orig_color;
					MyCheckbox.Refresh();
				}

				// On an unexpected error, hits already stored still count as a success.
				if(ResultCounter>0)
				{
					TheErg=true;
					if(SiteURL.Length<1)
					{
						MyCheckbox.Text=WebName+" ("+ResultCounter.ToString()+")";
						MyCheckbox.BackColor=orig_color;
						MyCheckbox.Refresh();
					}
					return;
				}
				else
				{
					TheErg=false;
					if(SiteURL.Length<1)
					{
						MyCheckbox.Text=WebName+" ("+ResultCounter.ToString()+")";
						MyCheckbox.BackColor=orig_color;
						MyCheckbox.Refresh();
					}
					return;
				}
			}
			if(SiteURL.Length<1)
			{
				MyCheckbox.BackColor=orig_color;
				MyCheckbox.Text=WebName+" ("+ResultCounter.ToString()+")";
				MyCheckbox.Refresh();	
			}

			TheErg=true;

		}




		private string  TheCleaner(string TheString,System.Xml.XmlNodeList xlist)
		{
			// Rules are applied in document order, each to the output of the previous one. Type is
			// matched case-insensitively, and unknown types leave the text unchanged.
			for(int i=0;i<xlist.Count;i++)
			{
				string type;

				try
				{
					type=xlist[i].SelectSingleNode("Type").InnerText;
					switch(type.ToLower())
					{
						case "kill":
							TheString=KillTheTag(TheString,xlist[i].SelectSingleNode("TagStart").InnerText,xlist[i].SelectSingleNode("TagEnd").InnerText);
							break;
						case "replacestartend":
							string t22=xlist[i].SelectSingleNode("With").InnerText.ToLower();
							// "!lf" in With stands for a line feed; With is lowercased before use
							// here.
							if(t22=="!lf"){t22="\n";}
							TheString=KillAndReplaceTheTag(TheString,xlist[i].SelectSingleNode("TagStart").InnerText,xlist[i].SelectSingleNode("TagEnd").InnerText,t22);
							break;
						case "replace":
							// TagStart is used as a regex pattern with only "[" escaped.
							TheString=Regex.Replace(TheString,xlist[i].SelectSingleNode("TagStart").InnerText.Replace("[","\\["),xlist[i].SelectSingleNode("With").InnerText);
							break;
					}				
				}
				catch
				{
					// Fallback when the regex path throws: the same rule is applied with plain
					// string search. If the rule has no Type node, this read throws again and the
					// exception leaves TheCleaner.
					type=xlist[i].SelectSingleNode("Type").InnerText;
					switch(type.ToLower())
					{
						case "kill":
							string u=xlist[i].SelectSingleNode("TagStart").InnerText.ToLower();
							int pos=TheString.ToLower().IndexOf(u);
							string v=xlist[i].SelectSingleNode("TagEnd").InnerText.ToLower();
							int pos2=TheString.ToLower().IndexOf(v);
							// This path only cuts the first occurrence. A start or end found at
							// position 0 does not count, and the end is searched from the
							// beginning rather than after the start.
							if(pos>0 && pos2>0)
							{
								TheString=TheString.Substring(0,pos)+TheString.Substring(pos2+v.Length);
							}
							break;
						case "replacestartend":
							u=xlist[i].SelectSingleNode("TagStart").InnerText.ToLower();
							pos=TheString.ToLower().IndexOf(u);
							v=xlist[i].SelectSingleNode("TagEnd").InnerText.ToLower();
							pos2=TheString.ToLower().IndexOf(v);
							string w=xlist[i].SelectSingleNode("With").InnerText.ToLower();
							if(w=="!lf"){w="\n";}
							if(pos>0 && pos2>0)
							{
								TheString=TheString.Substring(0,pos)+w+TheString.Substring(pos2+v.Length);
							}
							break;
						case "replace":
							TheString=TheString.Replace(xlist[i].SelectSingleNode("TagStart").InnerText,xlist[i].SelectSingleNode("With").InnerText);
							break;
					}				
				}
			}

			return TheString;
		}


		public static string KillTheTag(string content,string StartTag,string EndTag)
		{
			
			// X.*? Y

			string x1=GetCaseInsensitiveSearch(StartTag.Replace("[","\\["));
			// Both tags become case-insensitive patterns, and the lazy middle removes each
			// shortest span from a start tag to the next end tag. For example, "a<B>x</b>c" with
			// tags "<b>" and "</b>" gives "ac".
			string y1=GetCaseInsensitiveSearch(EndTag.Replace("[","\\["));

			string f= Regex.Replace(content,x1+@"((.|\n)*?)"+y1,""); 
			
			return f;
		}

		public static string KillAndReplaceTheTag(string content,string StartTag,string EndTag,string TheReplace)
		{
			
			// X.*? Y

			string x1=GetCaseInsensitiveSearch(StartTag.Replace("[","\\["));
			string y1=GetCaseInsensitiveSearch(EndTag.Replace("[","\\["));

			// The same as KillTheTag, except that each matched span is replaced by TheReplace
			// instead of removed.
			string f= Regex.Replace(content,x1+@"((.|\n)*?)"+y1,TheReplace); 
			
			return f;
		}
		public static string GetCaseInsensitiveSearch(string strSearch)
		{

			string r="";
			// Each letter becomes a two-character class and other characters stay as they are. For
			// example, "Ab1" gives "[aA][bB]1", and an escaped "\[" passes through unchanged.
			for(int j=0;j<strSearch.Length;j++)
			{
				char h=strSearch[j];
				char h1=Char.ToLower(h);
				char h2=Char.ToUpper(h);
				
				if(h2==h1)
				{
					r+=h;
				}
				else
				{
					r+=@"["+h1+h2+"]";	
				}
			}	
			return r;
		}



		private  string GetServerPage(NameValueCollection Parameter,string Adress,out bool ResultTimeOut,int TimeoutSec,string strEncoding)
		{
			string erg="";
			// The flag starts as "failed". It is cleared on success and on a request that could
			// not be created; the latter returns an empty page that the caller then searches.
			ResultTimeOut=true;	
			string Ausgabe=Adress+"?";
			string x="";
			string[] s1;
			HttpWebResponse myresponse=null;
			StreamReader Quellcode=null;
			HttpWebRequest myreq=null;
			
			//Parameter an URL anhängen
			for(int i=0;i<(Parameter.Count);i++)
			{
				x=Parameter.GetKey(i);
				s1=Parameter.GetValues(i);
				// Keys with several values are repeated as key=value pairs; values come encoded
				// (the search text is encoded before the parameters are built).
				for(int j=0;j<s1.Length;j++)
				{
					// Keys with several values produce one key=value pair per value; "&" goes
					// before every pair except the first.
					if(i>0 ||j>0)
					{
						Ausgabe+="&";
					}
					Ausgabe+=x+"="+s1[j];
				}
			}



			Console.WriteLine("Anfrage:"+Ausgabe);
			//Verbindung herstellen
			try
			{
				myreq = (HttpWebRequest)WebRequest.Create(Ausgabe);
				// Timeout is in milliseconds, so the seconds argument is multiplied by 1000; for
				// example, 10 seconds becomes 10000.
				myreq.Timeout=TimeoutSec*1000;
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception Init  "+e.Message);
				ResultTimeOut=false;
				erg="";
				return erg;
			}


			//Antwort abfragen
			Stream resstream;			
			try
			{
				myresponse = (HttpWebResponse)myreq.GetResponse();
				if(myreq.HaveResponse!=true)
				{
					ResultTimeOut=false;
					return ("");
				}
				resstream = myresponse.GetResponseStream();
				// Only the five listed names select a specific encoding; any other name falls back
				// to the system default.
				switch(strEncoding.ToLower())
				{
					case "default":
						Quellcode = new StreamReader(resstream,Encoding.Default);
						break;
					case "utf-8":
						Quellcode = new StreamReader(resstream,Encoding.UTF8);
						break;
					case "utf-7":
						Quellcode = new StreamReader(resstream,Encoding.UTF7);
						break;
					case "unicode":
						Quellcode = new StreamReader(resstream,Encoding.Unicode);
						break;
					case "ascii":
						Quellcode = new StreamReader(resstream,Encoding.ASCII);
						break;
					default:
						Quellcode = new StreamReader(resstream,Encoding.Default);
						break;
				}
				
				
				WebHeaderCollection myHeaders=myresponse.Headers;

				erg=Quellcode.ReadToEnd(); //Ergebnis lesen
				erg=WebSearch.XML_Decoding(erg);
				ResultTimeOut=false;
			}
			catch(Exception e)
			{
				// Any failure while getting or reading the response is treated as a timeout, and
				// Starter then ends the run for this engine.
				Console.WriteLine("Timeout by "+Adress+ " "+e.Message);
				ResultTimeOut=true;
				erg="";
				return erg;
			}

			//Server und Streams schließen
			try
			{
				// Closing failures are only logged, so a page that was read completely is still
				// returned.
				Quellcode.Close();
				myresponse.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception 2 : "+e.Message);
				
			}
			return(erg);
		}

	}


}
