/*
 * Themes the portal form, builds the default-list tabs from a downloaded tab definition, and
 * synchronises two local list folders with the portal over HTTP. Form1_Load colours the panels and
 * title bars, downloads an XML tab definition to a temp file, creates one tree-and-tab pair per
 * Tab node, then loads the public, personal and remembered lists and may start a login.
 * btnSynchroniseWithPortal_Click fetches the portal's list index once. For each folder it
 * downloads missing or newer lists, deletes local files the portal no longer lists, and sends
 * pending deletions marked by .wss.del files; for personal lists it also uploads newer or new
 * local files. Each network helper wraps its request in SiteSearch.ProxyOn/ProxyOff and picks POST
 * or GET by HttpUsePost. Local and portal versions are compared through each file's last-write
 * time, which is set from the portal's timeutc parsed with en-US culture.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Collections.Specialized;

using System.Xml;

using Microsoft.Win32;



using BrameRia.MivaBex;
using System.Net;






namespace BrameRia.ZalreVel 
{
	public partial class frmPortal : System.Windows.Forms.Form
	{
		
		
		private void Form1_Load(object sender, System.EventArgs e)
		{
			
			

			
			panPortalTabBtns.BackColor=myTCH.BaseColor();			panPortalTabBtnsTop.BackColor=myTCH.DarkBaseColor2();
														
			// The four edge panels of each group (Top, Left, Bottom, Right) all take BaseColor2,
			// so the login, registration and status groups are coloured the same way.
			panLoginMainTop.BackColor=myTCH.BaseColor2();
			panLoginMainLeft.BackColor=myTCH.BaseColor2();
			panLoginMainBottom.BackColor=myTCH.BaseColor2();
			panLoginMainRight.BackColor=myTCH.BaseColor2();

			panRegMainTop.BackColor=myTCH.BaseColor2();
			panRegMainLeft.BackColor=myTCH.BaseColor2();
			panRegMainBottom.BackColor=myTCH.BaseColor2();
			panRegMainRight.BackColor=myTCH.BaseColor2();

			// The login panel fills its container and is brought to the front, so it is what shows
			// first when the form opens.
			tabControl.SelectedIndex = 1;

			panPortalMainLogin.Dock = System.Windows.Forms.DockStyle.Fill;
			panPortalMainLogin.BringToFront();
			
			panStatusListenTop.BackColor = myTCH.BaseColor2();
			panStatusListenLeft.BackColor = myTCH.BaseColor2();
			panStatusListenBottom.BackColor = myTCH.BaseColor2();
			panStatusListenRight.BackColor = myTCH.BaseColor2();

			panStatusPostTop.BackColor = myTCH.BaseColor2();
			panStatusPostLeft.BackColor = myTCH.BaseColor2();
			panStatusPostBottom.BackColor = myTCH.BaseColor2();
			panStatusPostRight.BackColor = myTCH.BaseColor2();

			panStatusLinksTop.BackColor = myTCH.BaseColor2();
			panStatusLinksLeft.BackColor = myTCH.BaseColor2();
			panStatusLinksBottom.BackColor = myTCH.BaseColor2();
			panStatusLinksRight.BackColor = myTCH.BaseColor2();

			
			panel5.BackColor = myTCH.DarkBaseColor2();
		

			// This is the selection used when the tab definition cannot be loaded; a successful
			// load changes it to 3 further down.
			tabControl1.SelectedIndex = 0;



			progressBar.Visible=false;

			titleBarMyDefaultLists.BackColor=myTCH.BaseColor();
			titleBarMyDefaultLists.ForeColor=Color.Black;
			titleBarMyDefaultLists.GradientActiveColor=myTCH.CaptionColor2();

			titleBarMyDefaultPreview.BackColor=myTCH.BaseColor();
			titleBarMyDefaultPreview.ForeColor=Color.Black;
			titleBarMyDefaultPreview.GradientActiveColor=myTCH.CaptionColor2();

			titleBarMyListLists.BackColor=myTCH.BaseColor();
			titleBarMyListLists.ForeColor=Color.Black;
			titleBarMyListLists.GradientActiveColor=myTCH.CaptionColor2();

			titleBarMyListPreview.BackColor=myTCH.BaseColor();
			titleBarMyListPreview.ForeColor=Color.Black;
			titleBarMyListPreview.GradientActiveColor=myTCH.CaptionColor2();

			titleBarRememberListLists.BackColor=myTCH.BaseColor();
			titleBarRememberListLists.ForeColor=Color.Black;
			titleBarRememberListLists.GradientActiveColor=myTCH.CaptionColor2();
			
			titleBarRememberListPreview.BackColor=myTCH.BaseColor();
			titleBarRememberListPreview.ForeColor=Color.Black;
			titleBarRememberListPreview.GradientActiveColor=myTCH.CaptionColor2();


			splitterDefaultLists.BackColor=myTCH.BaseColor2();
			splitterMyLists.BackColor=myTCH.BaseColor2();
			splitterRememberLists.BackColor=myTCH.BaseColor2();

			panBottom.BackColor=myTCH.BaseColor();

			// These font, colour and margin fields are assigned before any list is loaded.
			nfont = new Font("Microsoft Sans Serif",10, FontStyle.Bold);
			tfont = new Font("Microsoft Sans Serif",10, FontStyle.Regular);
			colorn = Color.Blue;

			leftMargines = 8;
			topMargines = 10;
			distance = 12; 
			XmlDocument doc;
			// The definition name is built by concatenation: if SupportedSiteSearch were "DE", the
			// path would be SiteListPath + "CatDefinitionDE.xml".
			string theUri=SiteListPath+"CatDefinition"+SupportedSiteSearch+".xml";

			// GetTempFileName creates an empty file. Deleting it and adding ".xml" gives a fresh
			// name that does not exist yet, which DownloadFile then writes to.
			string TempFile = Path.GetTempFileName();
			File.Delete(TempFile);
			TempFile+=".xml";

			// The proxy is switched on only for this download and switched off straight after it.
			SiteSearch.ProxyOn(proxyInfo);
			bool OK=DownloadFile(theUri,TempFile);
			SiteSearch.ProxyOff();


			doc = null;
			// doc stays null if the download reported failure, the file is absent, or the XML is
			// malformed (TryLoadXml returns null). In that case no tabs are built, but the lists
			// below still load.
			if(OK && File.Exists(TempFile))
				doc = TryLoadXml(TempFile);
			if(doc != null)
			{
				XmlElement root = doc.DocumentElement;


				string xpath = "";
				xpath="/TabDefinition/Tab";
				// The path is absolute, so a document whose root is not TabDefinition yields zero
				// nodes, and the arrays below are then empty.
				XmlNodeList nodes = root.SelectNodes(xpath);

				string szTabURL = "";
				string szTabName = "";
				string szTabToolTip = "";

				// Layout is suspended while pages are added and resumed after the loop, so the
				// control lays itself out once instead of once per page.
				tabControlDefaultLists.SuspendLayout();
				//Tab einfï¿½en
			
				treeControlTabs=new Crownwood.DotNetMagic.Controls.TreeControl[nodes.Count];
				tabPageTabs=new Crownwood.DotNetMagic.Controls.TabPage[nodes.Count];

				for (int i = 0; i<nodes.Count;i++) 
				{
					// The values are reset for every Tab node, so a node without Name, Link or
					// TheTooltip gets an empty string rather than the previous tab's value.
					szTabURL = "";
					szTabName = "";
					szTabToolTip = "";

					// get node Tab
					XmlNode curNode = nodes.Item(i);

					// Only direct children are scanned. If a child name appears twice, the later
					// one wins.
					for (int j = 0; j<curNode.ChildNodes.Count; j++ )
					{
						if (curNode.ChildNodes[j].Name == "Name")
						{
							szTabName = curNode.ChildNodes[j].InnerText;
						}
						if (curNode.ChildNodes[j].Name == "Link")
						{
							szTabURL= curNode.ChildNodes[j].InnerText;
						}
					
						if (curNode.ChildNodes[j].Name  == "TheTooltip")
						{
							szTabToolTip = curNode.ChildNodes[j].InnerText;
						}
					
					}

					// Every tree gets the same Name "treeControlDE" and the same AfterSelect
					// handler, so the handler can only tell trees apart through its sender.
					treeControlTabs[i] =new Crownwood.DotNetMagic.Controls.TreeControl();
					tabPageTabs[i]=new Crownwood.DotNetMagic.Controls.TabPage();
					treeControlTabs[i].Dock = System.Windows.Forms.DockStyle.Fill;
					treeControlTabs[i].FocusNode = null;
					treeControlTabs[i].GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
					treeControlTabs[i].HotBackColor = System.Drawing.Color.Empty;
					treeControlTabs[i].HotForeColor = System.Drawing.Color.Empty;
					treeControlTabs[i].ImageList = this.imgListNocdes;
					treeControlTabs[i].Location = new System.Drawing.Point(0, 0);
					treeControlTabs[i].Name = "treeControlDE";
					treeControlTabs[i].SelectedNode = null;
					treeControlTabs[i].SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
					treeControlTabs[i].Size = new System.Drawing.Size(444, 268);
					treeControlTabs[i].TabIndex = 0;
					treeControlTabs[i].Text = szTabName;
					treeControlTabs[i].LabelEdit = false;
					treeControlTabs[i].AutoEdit = false;

					treeControlTabs[i].AfterSelect+=new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.treeControlDE_AfterSelect);
					tabPageTabs[i].Controls.Add(treeControlTabs[i]);
					tabPageTabs[i].InactiveBackColor = System.Drawing.Color.Empty;
					tabPageTabs[i].InactiveTextBackColor = System.Drawing.Color.Empty;
					tabPageTabs[i].InactiveTextColor = System.Drawing.Color.Empty;
					tabPageTabs[i].Location = new System.Drawing.Point(1, 24);
					tabPageTabs[i].Name = "tabPage1";
					tabPageTabs[i].SelectBackColor = System.Drawing.Color.Empty;
					tabPageTabs[i].SelectTextBackColor = System.Drawing.Color.Empty;
					tabPageTabs[i].SelectTextColor = System.Drawing.Color.Empty;
					tabPageTabs[i].Size = new System.Drawing.Size(444, 268);
					tabPageTabs[i].TabIndex = 3;
					tabPageTabs[i].Title = szTabName;
					// Tag carries the tab's Link URL as a string, so the page's address can be
					// read back from the page itself.
					tabPageTabs[i].Tag = szTabURL;
					tabPageTabs[i].ToolTip = szTabToolTip;
					tabPageTabs[i].Visible = false;
				
					tabControlDefaultLists.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[]  {tabPageTabs[i]});
				}

				// This runs only when the definition loaded; otherwise the selection set earlier
				// stays at 0.
				tabControl1.SelectedIndex = 3;
				

				tabControlDefaultLists.ResumeLayout();
				doc=null;
			}

			// Any failure in LoadPublicLists is swallowed, so the personal and remembered lists
			// and the portal links are still refreshed.
			try
			{
				LoadPublicLists();
			}
			catch{}
			RefreshMylist();
			RefreshRemlist();
			InitPortalLinksFree();

			// Auto-login calls the login click handler directly, with null sender and args, after
			// everything else has been set up.
			if (chkAutoLogin.Checked==true)
			{
				this.btnLogin_Click(null, null);
			}
		}

		/// <summary>
		/// Returns true for a non-null name that contains no character from
		/// Path.GetInvalidFileNameChars. '/' is in that set, so "a/b" returns false and an id like
		/// that can never become part of a path under the list folders.
		/// </summary>
		private static bool IsPlainFileName(string name)
		{
			return name != null && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		/// <summary>
		/// Only XmlException is turned into null. Errors opening or reading the file still
		/// propagate to the caller.
		/// </summary>
		private static XmlDocument TryLoadXml(string Filename)
		{
			try
			{
				XmlDocument d = new XmlDocument();
				d.Load(Filename);
				return d;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		/// <summary>
		/// Formats the file's UTC last-write time with en-US culture (short date plus long time,
		/// whole seconds), or returns "" if anything fails. The sync parses this string back with
		/// the same culture to compare it against the portal's timeutc.
		/// </summary>
		private string GetFileDateAsString(string Filename)
		{
			string myDateString="";
			try
			{
				FileInfo fi= new FileInfo(Filename);
				DateTime myDate=fi.LastWriteTimeUtc;
				IFormatProvider culture = new CultureInfo("en-US", true);
				myDateString= myDate.ToString(culture);
			}
			catch{}
			return myDateString;
		}

		/// <summary>
		/// Parses TheDate with en-US culture and stores it as the file's UTC last-write time. It
		/// returns false if parsing or touching the file fails. Stamping a file with the portal's
		/// timeutc is what makes the next sync see equal dates and leave the file alone.
		/// </summary>
		private bool SetFileDateAsString(string Filename, string TheDate)
		{
			try
			{
				FileInfo fi=new FileInfo(Filename);
				IFormatProvider culture = new CultureInfo("en-US", true);
				DateTime myDate=Convert.ToDateTime(TheDate,culture);
				fi.LastWriteTimeUtc=myDate;
			}
			catch
			{
				return false;
			}
			return true;
		}

		private void btnSynchroniseWithPortal_Click(object sender, System.EventArgs e)
		{

			string xpath;
			// The button is disabled and the wait cursor shown for the whole sync. Each early
			// return below restores both.
			this.Cursor = Cursors.WaitCursor ;
			btnSynchroniseWithPortal.Enabled=false;



			//Liste holen
			string url="";
			
			SiteSearch.ProxyOn(proxyInfo);
			// Create a new NameValueCollection instance to hold some custom parameters to be posted to the URL.
			if (HttpUsePost==true)
			{
				try
				{
					// The POST form carries task=getlist, the user id m_id and tt=1. The
					// UTF-8-decoded response is kept in the login field and parsed below.
					NameValueCollection parameters = new NameValueCollection();
					WebClient webClient = new WebClient();

					url="http://portal.example/portal/components/com_sitesearch/api.php";
					parameters.Add("task","getlist");
					parameters.Add("userid", m_id.ToString());
					parameters.Add("tt", "1");
					byte[] responseArray = webClient.UploadValues(url,"POST",parameters); 
					login = System.Text.Encoding.UTF8.GetString(responseArray);
				}
				catch (Exception e2)
				{
					Console.WriteLine(e2.Message);
					btnSynchroniseWithPortal.Enabled=true;
					this.Cursor = Cursors.Default ;
					return;
				}
			}
			else
			{
				// The GET variant sends task and userid in the query string. The StreamReader
				// decodes the body as UTF-8 unless a byte-order mark says otherwise.
				url = "http://portal.example/portal/components/com_sitesearch/api.php?task=getlist&userid="+m_id;

				try
				{
					WebRequest req = System.Net.WebRequest.Create(url);
					WebResponse resp = req.GetResponse();
					StreamReader sr = new StreamReader(resp.GetResponseStream());
					login = sr.ReadToEnd();
					sr.Close();
				}
				catch
				{
					btnSynchroniseWithPortal.Enabled=true;
					this.Cursor = Cursors.Default ;
					return;
				}
			}
			
			SiteSearch.ProxyOff();
			// A response that is not well-formed XML ends the sync before any local file is
			// touched.
			XmlDocument doc2 = new XmlDocument();
			try
			{
				doc2.LoadXml(login);
			}
			catch (XmlException)
			{
				btnSynchroniseWithPortal.Enabled=true;
				this.Cursor = Cursors.Default ;
				return;
			}
			
			Console.WriteLine(doc2.InnerXml.ToString());
			XmlElement root = doc2.DocumentElement;
			try
			{
				// gefunden collects the ids the portal listed and this pass handled. local maps
				// each local file path (its key, kept sorted) to that file's Id element.
				ArrayList gefunden = new ArrayList();
				SortedList local = new SortedList();

				// Alle lokal gefundenen Listen einlagern
				string[] files = Directory.GetFiles(SettingsPathMyList,"*.wss");
				for (int i=0; i<files.Length;i++)
				{					
					// Files whose G10Sample element is "true" are kept out of local, so the later
					// passes never upload or delete them. A malformed file makes GetFromXML throw,
					// which the outer catch turns into the end of this whole pass.
					string Id=GetFromXML("Id",files[i]);
					string isEVVAREL=GetFromXML("G10Sample",files[i]);
					if (isEVVAREL!="true")
						local.Add(files[i], Id);
				}


			
				// Alle Listen im Portal holen
				xpath = "/root/MyList/TheList";
				// Each entry needs all five child elements. A missing one makes SelectSingleNode
				// return null, and the resulting exception is caught per entry, so that entry is
				// skipped and never added to gefunden.
				XmlNodeList nodes = root.SelectNodes(xpath);
				for (int i=0; i<nodes.Count;i++) 
				{
					try
					{
						XmlNode curNode = nodes.Item(i);
						string id = curNode.SelectSingleNode("id").InnerText;
						string titel = curNode.SelectSingleNode("titel").InnerText;
						string timeutc = curNode.SelectSingleNode("timeutc").InnerText;
						string Dateiname = curNode.SelectSingleNode("Dateiname").InnerText;
						string Description = curNode.SelectSingleNode("Description").InnerText;

						if (!IsPlainFileName(id))
							continue;

						// There are three cases. If the file is missing locally but has a .del
						// marker, the id is counted as found but not downloaded, because the
						// deletion is sent later. If it is missing without a marker, it is
						// downloaded. If it is present, the two timestamps are compared.
						if (!File.Exists(this.SettingsPathMyList+id+".wss"))
						{
							// Prï¿½en ob lokal das Delete Flag gesetzt ist
							if (File.Exists(this.SettingsPathMyList+id+".wss.del"))
							{
								// Flag ist gesetzt blabla wir haben es wegen dem Hinzufï¿½en gelï¿½cht
								gefunden.Add(id);
								continue;
							}
							else
							{
								// After the download, the portal's metadata is appended into the
								// Sitelist element and the file time is set to timeutc, so the
								// next sync finds the dates equal.
								GetFileFromPortal(id,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Titel",titel,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Id",id,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","timeutc",timeutc,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","File",Dateiname,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Description",Description,this.SettingsPathMyList+id+".wss");
								SetFileDateAsString(this.SettingsPathMyList+id+".wss",timeutc);
							}
						}
						else
						{
							// The local time goes through text and back. Because the string keeps
							// only whole seconds, a file stamped from timeutc compares equal to
							// that timeutc.
							string mydate=GetFileDateAsString(this.SettingsPathMyList+id+".wss");
							IFormatProvider culture = new CultureInfo("en-US", true);
							DateTime OnPortalDate=Convert.ToDateTime(timeutc,culture);;
							DateTime LocalDate=Convert.ToDateTime(mydate,culture);;		
							// If the portal copy is newer, it replaces the local one. If the local
							// copy is newer, it is uploaded. If the times are equal, nothing
							// happens.
							if (OnPortalDate>LocalDate)
							{
								GetFileFromPortal(id,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Titel",titel,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Id",id,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","timeutc",timeutc,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","File",Dateiname,this.SettingsPathMyList+id+".wss");
								AppendToXML("Sitelist","Description",Description,this.SettingsPathMyList+id+".wss");
								SetFileDateAsString(this.SettingsPathMyList+id+".wss", timeutc);
							}
							else if (OnPortalDate<LocalDate)
							{
								// The upload keeps the existing id. Only when the answer's Code is
								// "1" is the returned date written into the file and used as its
								// time, so both sides then match.
								string answer=this.UploadFile(this.SettingsPathMyList+id+".wss",id);
								string code=this.GetFromXMLString("Code",answer);
								if (code=="1")
								{
									string nDate=this.GetFromXMLString("date",answer);
									AppendToXML("Sitelist","timeutc",nDate,this.SettingsPathMyList+id+".wss");
									this.SetFileDateAsString(this.SettingsPathMyList+id+".wss", nDate);
								}
							}
						}
						// Reached after any of the three branches, marking the id as present on
						// the portal.
						gefunden.Add(id);
					}
					catch (Exception e2)
					{
						Console.WriteLine(e2.Message);
					}
				}



				// die gefundenen lï¿©en lokal
				for (int i=0;i<gefunden.Count;i++)
				{
					string aktid=(string)gefunden[i];

					for (int o=0; o<local.Count;o++)
					{
						string onfid=(string)local.GetByIndex(o);
						if (onfid==aktid)
						{
							local.RemoveAt(o);
							break;
						}
					}
				}
				// Die lokalen löschen
				for (int i=0;i<local.Count;i++)
				{
					string fname=(string)local.GetKey(i);
					string onfid=(string)local.GetByIndex(i);
					if (onfid=="")
					{
						string upan=this.UploadFile(fname,onfid);
						// Antwort auswerten
						string code=this.GetFromXMLString("Code",upan);
						if (code=="1")
						{
							// On success the portal answers with the new id and date. The file is
							// renamed to "<id>.wss" and stamped, so the next sync matches it by
							// id. File.Move throws if that name already exists, and the outer
							// catch then ends the pass.
							string id=this.GetFromXMLString("id",upan);
							string timeutc=this.GetFromXMLString("date",upan);
							if (!IsPlainFileName(id))
								continue;
							File.Move(fname,this.SettingsPathMyList+id+".wss");
							this.AppendToXML("Sitelist","Id",id,this.SettingsPathMyList+id+".wss");
							this.AppendToXML("Sitelist","timeutc",timeutc,this.SettingsPathMyList+id+".wss");
							this.SetFileDateAsString(this.SettingsPathMyList+id+".wss", timeutc);
						}
					}
					else
					{
						// löschen
						File.Delete(fname);
					}
				}

				// Lokale Dateien mit *.del löschen
				string[] filesDel = Directory.GetFiles(SettingsPathMyList,"*.wss.del");
				for (int y=0; y<filesDel.Length;y++)
				{					
					string Id=GetFromXML("Id",filesDel[y]);
					string Answer=DeleteFile(Id);
					string DELETED=GetFromXMLString("del",Answer);						
					if (DELETED=="true")
					{
						File.Delete(filesDel[y]);
					}
				}
				// This sits inside the try, so the personal list view is not refreshed when the
				// pass stops on an exception.
				RefreshMylist();


			}
			catch (Exception)
			{
										
			}

			// Remembered lists follow the same scheme, with these differences: there is no
			// G10Sample filter, a newer local copy is never uploaded, every unlisted local file is
			// deleted whatever its Id, and deletions go through DeleteGemFile and succeed on
			// "true_1".
			try
			{
				ArrayList gefunden = new ArrayList();
				SortedList local = new SortedList();

				string[] files = Directory.GetFiles(SettingsPathRemList,"*.wss");
				for (int i=0; i<files.Length;i++)
				{					
					string Id=GetFromXML("Id",files[i]);
					local.Add(files[i], Id);
				}
			
				xpath = "/root/RemList/TheList";

				XmlNodeList nodes = root.SelectNodes(xpath);
				for (int i=0; i<nodes.Count;i++) 
				{
					try
					{
						XmlNode curNode = nodes.Item(i);

						string id = curNode.SelectSingleNode("id").InnerText;
						string titel = curNode.SelectSingleNode("titel").InnerText;
						string timeutc = curNode.SelectSingleNode("timeutc").InnerText;
						string Dateiname = curNode.SelectSingleNode("Dateiname").InnerText;
						string Description = curNode.SelectSingleNode("Description").InnerText;
						Console.WriteLine(Path.GetFileName(Dateiname));

						if (!IsPlainFileName(id))
							continue;

						if (!File.Exists(this.SettingsPathRemList+id+".wss"))
						{
							// Prï¿½en ob lokal das Delete Flag gesetzt ist
							if (File.Exists(this.SettingsPathRemList+id+".wss.del"))
							{
								// Flag ist gesetzt blabla wir haben es wegen dem Hinzufï¿½en gelï¿½cht
								gefunden.Add(id);
								continue;
							}
							else
							{
								GetFileFromPortal(id,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Titel",titel,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Id",id,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","timeutc",timeutc,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","File",Dateiname,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Description",Description,this.SettingsPathRemList+id+".wss");
								SetFileDateAsString(this.SettingsPathRemList+id+".wss", timeutc);
							}
						}
						else
						{
							string mydate=GetFileDateAsString(this.SettingsPathRemList+id+".wss");
							IFormatProvider culture = new CultureInfo("en-US", true);
							DateTime OnPortalDate=Convert.ToDateTime(timeutc,culture);;
							DateTime LocalDate=Convert.ToDateTime(mydate,culture);;
							Console.WriteLine("Vom Netz: "+OnPortalDate.ToString(culture));
							Console.WriteLine("Von Platte: "+LocalDate.ToString(culture));

							
							if (OnPortalDate>LocalDate)
							{
								Console.WriteLine("wir holen es");
							}
							else
							{
								Console.WriteLine("wir holen es NICHT");
							}

							// Only this test acts. The test just above it only writes to the
							// console.
							if (OnPortalDate>LocalDate)
							{
								GetFileFromPortal(id,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Titel",titel,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Id",id,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","timeutc",timeutc,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","File",Dateiname,this.SettingsPathRemList+id+".wss");
								AppendToXML("Sitelist","Description",Description,this.SettingsPathRemList+id+".wss");
								SetFileDateAsString(this.SettingsPathRemList+id+".wss", timeutc);
							}
						}
						gefunden.Add(id);
					}
					catch (Exception e2)
					{
						Console.WriteLine(e2.Message);
					}
				}



				// die gefundenen lï¿©en lokal
				for (int i=0;i<gefunden.Count;i++)
				{
					string aktid=(string)gefunden[i];

					for (int o=0; o<local.Count;o++)
					{
						string onfid=(string)local.GetByIndex(o);
						if (onfid==aktid)
						{
							local.RemoveAt(o);
							break;
						}
					}
				}
				// Die lokalen löschen
				for (int i=0;i<local.Count;i++)
				{
					string fname=(string)local.GetKey(i);
					string onfid=(string)local.GetByIndex(i);
					// Every remaining local file is deleted, including files with an empty Id that
					// were never on the portal.
					File.Delete(fname);
				}

				// Lokale Dateien mit *.del löschen
				string[] filesDel = Directory.GetFiles(SettingsPathRemList,"*.wss.del");
				for (int y=0; y<filesDel.Length;y++)
				{
					string Id=GetFromXML("Id",filesDel[y]);
					string Answer=DeleteGemFile(Id);
					string DELETED=GetFromXMLString("del",Answer);						
					// The remembered-list deletion answers success with "true_1", not "true", so
					// the marker is kept for any other value.
					if (DELETED=="true_1")
					{
						File.Delete(filesDel[y]);
					}
				}

				RefreshRemlist();
			

			}
			catch (Exception e2)
			{
				Console.WriteLine(e2.Message);
			}


			// Portal links are refreshed even when both passes above stopped on an exception.
			RefreshPortalLinks();
			
			// Die beiden Sichten aktualisieren
				
			if (lbTable.Items.Count>0)
				panRememberEmpty.Visible=true;
			else
				panRememberEmpty.Visible=false;
			if (lbGemTable.Items.Count>0)
				panMyListsEmpty.Visible=true;
			else
				panMyListsEmpty.Visible=false;

			if (lbTable.Items.Count==0)
				panMyListsEmpty.Visible=true;
			else
				panMyListsEmpty.Visible=false;
			if (lbGemTable.Items.Count==0)
				panRememberEmpty.Visible=true;
			else
				panRememberEmpty.Visible=false;

			// The button and cursor are restored here on the normal path. The early returns
			// restore them on their own.
			btnSynchroniseWithPortal.Enabled=true;
			this.Cursor = Cursors.Default ;
		}

		
		/// <summary>
		/// Reads the whole file as UTF-8 text so it can be sent as the xml parameter.
		/// </summary>
		private string GetXMLAsString(string Filename)
		{
			StreamReader docin=new StreamReader(Filename,System.Text.Encoding.UTF8);
			string data = docin.ReadToEnd();
			docin.Close();
			return data;
		}

		/// <summary>
		/// Sends a list file to the portal with task save_newlist: its Titel, Description and full
		/// XML text, plus the given id, which is empty for a list the portal has not seen yet.
		/// Returns the raw response text, or "" if the request fails.
		/// </summary>
		private string UploadFile(string Filename, string id)
		{
			string responseFromServer="";

			SiteSearch.ProxyOn(proxyInfo);

			try
			{
				string Description=this.GetFromXML("Description",Filename);
				string Titel=this.GetFromXML("Titel",Filename);
				string xml=this.GetXMLAsString(Filename);
				string dname=Path.GetFileName(Filename);
				dname=dname.Replace(".wss","");
				string url="";
				
				
				
				// Create a new NameValueCollection instance to hold some custom parameters to be posted to the URL.
				if (HttpUsePost==true)
				{
					try
					{
					
						NameValueCollection parameters = new NameValueCollection();
						WebClient webClient = new WebClient();

						url="http://portal.example/portal/components/com_sitesearch/api.php";
						parameters.Add("task","save_newlist");
						parameters.Add("userid", m_id.ToString());
						parameters.Add("name",Titel);
						parameters.Add("xml",xml);
						parameters.Add("description",Description);
						parameters.Add("id",id);
						parameters.Add("tt", "1");
						byte[] responseArray = webClient.UploadValues(url,"POST",parameters); 
						responseFromServer = System.Text.Encoding.UTF8.GetString(responseArray);
					}
					catch (Exception e2)
					{
						// A failed POST returns "" from here, so callers parsing Code get no
						// answer to work with.
						Console.WriteLine(e2.Message);
						return "";
					}
				}
				else
				{
					
					// Titel, the whole XML, the description and the id are escaped with
					// Uri.EscapeDataString. Because the entire file goes into the query string,
					// the URL grows with the file's size.
					url = "http://portal.example/portal/components/com_sitesearch/api.php?task=save_newlist&userid="+m_id+"&name="+Uri.EscapeDataString(Titel)+"&xml="+Uri.EscapeDataString(xml)+"&description="+Uri.EscapeDataString(Description)+"&id="+Uri.EscapeDataString(id);
					Console.WriteLine(url);
					WebRequest req = System.Net.WebRequest.Create(url);
					WebResponse resp = req.GetResponse();
					StreamReader sr = new StreamReader(resp.GetResponseStream());
					responseFromServer = sr.ReadToEnd();
					sr.Close();
				}

			}
			catch (Exception e2)
			{
				Console.WriteLine(e2.Message);
			}
			SiteSearch.ProxyOff();
			return responseFromServer;
		}

		/// <summary>
		/// Asks the portal to delete a personal list with task delete_list. Returns the response
		/// text, or "" on failure; the sync then looks for a del element equal to "true".
		/// </summary>
		private string DeleteFile(string id)
		{

			string responseFromServer="";
			string url="";

			SiteSearch.ProxyOn(proxyInfo);

			// Create a new NameValueCollection instance to hold some custom parameters to be posted to the URL.
			if (HttpUsePost==true)
			{
				try
				{
					
					NameValueCollection parameters = new NameValueCollection();
					WebClient webClient = new WebClient();

					url="http://portal.example/portal/components/com_sitesearch/api.php";
					parameters.Add("task","delete_list");
					parameters.Add("userid", m_id.ToString());
					parameters.Add("id",id);
					parameters.Add("tt", "1");
					byte[] responseArray = webClient.UploadValues(url,"POST",parameters); 
					responseFromServer = System.Text.Encoding.UTF8.GetString(responseArray);
				}
				catch (Exception e2)
				{
					Console.WriteLine(e2.Message);
					return "";
				}
			}
			else
			{
				try
				{
					// The id is appended unescaped here, unlike in the upload request.
					url = "http://portal.example/portal/components/com_sitesearch/api.php?task=delete_list&id="+id+"&userid="+m_id;
					WebRequest req = System.Net.WebRequest.Create(url);
					WebResponse resp = req.GetResponse();
					StreamReader sr = new StreamReader(resp.GetResponseStream());
					responseFromServer = sr.ReadToEnd();
					sr.Close();
				}
				catch (Exception e2)
				{
					Console.WriteLine(e2.Message);
				}
			}
			SiteSearch.ProxyOff();
			return responseFromServer;
		}
		
		/// <summary>
		/// The same request as DeleteFile but with task delete_gml, used for remembered lists. The
		/// sync expects del to be "true_1".
		/// </summary>
		private string DeleteGemFile(string id)
		{
			string responseFromServer="";
			
			SiteSearch.ProxyOn(proxyInfo);
			string url="";
			// Create a new NameValueCollection instance to hold some custom parameters to be posted to the URL.
			if (HttpUsePost==true)
			{
				try
				{
					NameValueCollection parameters = new NameValueCollection();
					WebClient webClient = new WebClient();

					url="http://portal.example/portal/components/com_sitesearch/api.php";
					parameters.Add("task","delete_gml");
					parameters.Add("userid", m_id.ToString());
					parameters.Add("id",id);
					parameters.Add("tt", "1");
					byte[] responseArray = webClient.UploadValues(url,"POST",parameters); 
					responseFromServer = System.Text.Encoding.UTF8.GetString(responseArray);
				}
				catch (Exception e2)
				{
					Console.WriteLine(e2.Message);
					return "";
				}
			}
			else
			{
				try
				{
					url = "http://portal.example/portal/components/com_sitesearch/api.php?task=delete_gml&userid="+m_id+"&id="+id;
					WebRequest req = System.Net.WebRequest.Create(url);
					WebResponse resp = req.GetResponse();
					StreamReader sr = new StreamReader(resp.GetResponseStream());
					responseFromServer = sr.ReadToEnd();
					sr.Close();
				}
				catch (Exception e2)
				{
					Console.WriteLine(e2.Message);
				}
			}
			
			SiteSearch.ProxyOff();
			return responseFromServer;
		}

		/// <summary>
		/// Builds the download URL from the id alone, with no user id, and saves the file through
		/// DownloadFile. It returns true whenever DownloadFile does not throw, whatever that call
		/// reports. It does not switch the proxy on itself.
		/// </summary>
		private bool GetFileFromPortal(string id, string SaveAs)
		{

			
			try
			{
			string GetURL="http://portal.example/portal/components/com_sitesearch/api.php?task=download&id="+id;
			DownloadFile(GetURL, SaveAs);
			return true;
			}
			catch 
			{
				return false;
			}
		}

		/// <summary>
		/// Loads the file and returns the inner text of the first element with this tag name
		/// anywhere in the document, or "" if there is none. The loop body returns at once, so it
		/// runs at most one time. Load errors propagate to the caller.
		/// </summary>
		private string GetFromXML(string nodename, string Filename)
		{
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.Load(Filename);
			XmlNodeList id=xmldoc.GetElementsByTagName(nodename);
			int  i=0;
			while(i < id.Count)
			{
				return id[0].InnerText;
			}
			return "";
		}

		/// <summary>
		/// Like GetFromXML but parses a string. An empty or non-XML string makes LoadXml throw
		/// XmlException.
		/// </summary>
		private string GetFromXMLString(string nodename, string XmlString)
		{
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.LoadXml(XmlString);
			XmlNodeList id=xmldoc.GetElementsByTagName(nodename);
			int  i=0;
			while(i < id.Count)
			{
				return id[0].InnerText;
			}
			return "";
		}

	}
}
