/*
 * Handles the portal form's sign-in, the stored user settings and the browsing of site lists.
 * btnLogin_Click and RefreshPortalLinks send the same login request with the proxy switched on
 * through SiteSearch, read a <login> XML reply and copy its counters into fields and labels. A
 * successful login sets the login button's Tag to "1", so the next click logs off. Public lists
 * are downloaded to temp .wss files and shown in trees and list boxes, or copied into the personal
 * list folder. RefreshMylist then rebuilds the parallel lists _TitelML, _DescriptionML and
 * _FileML, whose shared index ties each lbTable row to a file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using BrameRia.MivaBex;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Controls;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Data;

namespace BrameRia.ZalreVel
{
	public partial class frmPortal : System.Windows.Forms.Form
	{
		#region Settings Informationen speichern
		/// <summary>
		/// Sets the text of the first Father/nodename element, or appends a new nodename child
		/// under the first Father element when none exists, then saves the file. Errors are written
		/// to the console and true is returned in every case, so the result never reports failure.
		/// </summary>
		private bool AppendToXML(string Father, string nodename, string nodevalue, string Filename)
		{
			try
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.Load(Filename);
				XmlElement root = xdoc.DocumentElement;

				string FindThis="";
				// The path is absolute, so it matches only when Father is the document root; for
				// example Father "Sitelist" and nodename "Titel" give /Sitelist/Titel.
				FindThis="/"+Father+"/"+nodename;
				XmlNodeList elemList = root.SelectNodes(FindThis);
				// Only the first match is overwritten; any further elements with the same name
				// stay as they are.
				if (elemList.Count>0)
				{
					XmlNode node=elemList.Item(0);
					node.InnerText=nodevalue;
					xdoc.Save(Filename);
				}
				else
				{
					// GetElementsByTagName searches the whole document, so the first Father
					// element at any depth gets the new child; with no Father element nothing is
					// written.
					XmlNodeList list=xdoc.GetElementsByTagName(Father);
					if (list.Count>0)
					{
						XmlNode node=list[0];
						XmlElement el=xdoc.CreateElement(nodename);
						el.InnerText=nodevalue;
						node.AppendChild(el);
						xdoc.Save(Filename);
					}
				}

			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return true;
		}
		#endregion

		#region Event-Handler


		private void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			// Both panels fill the same area, so BringToFront decides which one is seen: tab 0
			// shows the status panel, and any other tab shows the login panel.
			if (this.tabControl.SelectedIndex==0)
			{
				this.panPortalMainStatus.Dock=DockStyle.Fill;
				panPortalMainStatus.BringToFront();
			}
			else
			{
				this.panPortalMainLogin.Dock=DockStyle.Fill;
				panPortalMainLogin.BringToFront();
			}
		}

		private void buttonWithStyle1_Click(object sender, System.EventArgs e)
		{
			// The Tag string "1" means the main portal panel is currently shown; the caption is
			// taken from resources to match the new state. A null Tag would make ToString throw.
			if (this.btnBlendPortal.Tag.ToString()=="1")
			{
				this.panPortalMain.Visible=false;
				this.btnBlendPortal.Tag="0";
				this.btnBlendPortal.Text=_myRM.GetString("frmPortal.btnBlendPortal2");
			}
			else
			{
				this.panPortalMain.Visible=true;
				this.btnBlendPortal.Tag="1";
				this.btnBlendPortal.Text=_myRM.GetString("frmPortal.btnBlendPortal");
			}
		}




		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void frmPortal_Closed(object sender, EventArgs e)
        {
            // Settings are written before the form is minimised and hidden, so changes made
            // through the check boxes and the login are kept.
            SaveUserSettings(SettingsPath);
            WindowState = FormWindowState.Minimized;
            Hide();
        }


		#region Benutzereinstellungen lesen und sichern
		/// <summary>
		/// Reads four lines in the order SaveUserSettings writes them: username, encoded password,
		/// SavePassword flag and AutoLogin flag. SettingsPath is joined by plain concatenation, so
		/// it must end with a separator. A missing file only sets oL.Loaded to false.
		/// </summary>
		private bool LoadUserSettings(string SettingsPath)
		{
			string Filename=SettingsPath+"ElvavioPortal.cfb";
			if (System.IO.File.Exists(Filename))
			{
				System.IO.StreamReader sw=new System.IO.StreamReader(Filename);
				oL.Username=sw.ReadLine();
				this.txtUsername.Text=oL.Username;
				string enc=sw.ReadLine();
				// Convert.ToBoolean turns a null line (end of file) into false but throws on text
				// other than "True" or "False" in any case.
				oL.SavePassword=Convert.ToBoolean(sw.ReadLine());
				
				// The stored password is decoded only when saving was enabled; otherwise the
				// password is blank even if the line holds text.
				if (oL.SavePassword)
				{
					oL.Password=  CypherXML.DecodeField(enc);
				}
				else
				{oL.Password="";}
				
				this.txtPasswort.Text=oL.Password;
				this.chkSavePassword.Checked=oL.SavePassword;
				
				// With a saved password the credentials are locked and auto login becomes
				// selectable, the same state that chkSavePassword_CheckedChanged sets.
				if (chkSavePassword.Checked)
				{
					this.txtPasswort.Enabled=false;
					this.txtUsername.Enabled=false;
					this.chkAutoLogin.Enabled=true;
				}

				// Auto login is applied after chkSavePassword, so the stored value is the one left
				// in the box even if that earlier assignment ran the save-password handler.
				oL.AutoLogin=Convert.ToBoolean(sw.ReadLine());
				this.chkAutoLogin.Checked=oL.AutoLogin;
				sw.Close();
				oL.Loaded=true;
			}
			else
			{
				oL.Loaded=false;
			}
			return true;
		}

		/// <summary>
		/// Rewrites the file from scratch in the four-line layout that LoadUserSettings expects.
		/// </summary>
		private bool SaveUserSettings(string SettingsPath)
		{
			string Filename=SettingsPath+"ElvavioPortal.cfb";
			if (System.IO.File.Exists(Filename))
			{
				System.IO.File.Delete(Filename);
			}

			System.IO.StreamWriter sw=new System.IO.StreamWriter(Filename);
			sw.WriteLine(this.oL.Username);

			if (this.oL.SavePassword)
			{
				string enc=CypherXML.EncodeField(oL.Password);
				sw.WriteLine(enc);
			}
			else
			{sw.WriteLine("  ");}
			
			// bool.ToString gives "True" or "False", which Convert.ToBoolean reads back on load.
			sw.WriteLine(this.oL.SavePassword.ToString());
			
			
			sw.WriteLine(this.oL.AutoLogin.ToString());
			sw.Flush();
			sw.Close();
			return true;
		}

		#endregion

		private void chkSavePassword_CheckedChanged(object sender, System.EventArgs e)
		{
			this.oL.SavePassword=chkSavePassword.Checked;
			// Checking locks the credentials and allows auto login. Unchecking unlocks them and
			// clears auto login; if that box was checked, its own handler then sets oL.AutoLogin
			// to false.
			if (chkSavePassword.Checked)
			{
				this.txtPasswort.Enabled=false;
				this.txtUsername.Enabled=false;
				this.chkAutoLogin.Enabled=true;
			}
			else
			{
				this.txtPasswort.Enabled=true;
				this.txtUsername.Enabled=true;
				this.chkAutoLogin.Enabled=false;	
				chkAutoLogin.Checked=false;
			}
		}

		private void chkAutoLogin_CheckedChanged(object sender, System.EventArgs e)
		{
			this.oL.AutoLogin=chkAutoLogin.Checked;
		}

		#region manage BulkSitLists

		/// <summary>
		/// A Tag of "0" means logged off, so this click logs in; any other Tag runs the logoff
		/// branch.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
            if (this.btnLogin.Tag.ToString() == "0")
            {

                // The proxy is switched on only for the request and switched off before the reply
                // is parsed.
                SiteSearch.ProxyOn(proxyInfo);

                this.oL.Username = this.txtUsername.Text;
                this.oL.Password = this.txtPasswort.Text;
                string ss = "";

                // HttpUsePost selects a form-encoded POST; otherwise the same fields are sent as
                // query parameters. On POST a failure only reaches the console, while GET shows a
                // message box; both paths return without parsing.
                if (HttpUsePost)
                {
                    try
                    {
                        NameValueCollection values = new NameValueCollection();
                        WebClient client = new WebClient();
                        ss = "http://www.portal.example/searchportal/components/com_sitesearch/searchapi.php";
                        values.Add("task", "login");
                        values.Add("password", this.oL.Password);
                        values.Add("username", this.oL.Username);
                        values.Add("tt", "1");
                        // UploadValues sends the collection as a form body, and the reply bytes
                        // are decoded as UTF-8.
                        byte[] response = client.UploadValues(ss, "POST", values);
                        this.login = Encoding.UTF8.GetString(response);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        return;
                    }
                }
                else
                {
                    // EscapeDataString stops characters such as & or = in the credentials from
                    // splitting the query, and null values become empty.
                    ss = "http://www.portal.example/SearchPortal/components/com_sitesearch/searchapi.php?task=login&username=" + Uri.EscapeDataString(this.oL.Username ?? "") + "&password=" + Uri.EscapeDataString(this.oL.Password ?? "");
                    WebRequest req = HttpWebRequest.Create(ss);
                    WebResponse resp;

                    try
                    {
                        resp = req.GetResponse();
                        var myReader = new StreamReader(resp.GetResponseStream());
                        this.login = myReader.ReadToEnd();
                        myReader.Close();
                    }
                    catch
                    {
                        MessageBox.Show("SERVER-ERROR - Verbindung konnte nicht hergestellt werden");
                        return;
                    }
                }

                SiteSearch.ProxyOff();

                // The reply must be XML with a <login> element. Its children are matched by name,
                // so their order does not matter; a missing element or non-numeric text throws
                // here and is not caught.
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(login);
                XmlNodeList nodeList = xDoc.GetElementsByTagName("login")[0].ChildNodes;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    switch (nodeList[i].Name)
                    {
                        case "status":
                            m_status = Convert.ToBoolean(nodeList[i].InnerText);
                            break;
                        case "id":
                            m_id = Convert.ToInt32(nodeList[i].InnerText);
                            break;
                        case "mylist":
                            myList = Convert.ToInt32(nodeList[i].InnerText);
                            this.lblCountMy.Text = myList.ToString();
                            break;
                        case "ein_neu":
                            postIn = Convert.ToInt32(nodeList[i].InnerText);
                            break;
                        case "ein_ges":
                            postInG = Convert.ToInt32(nodeList[i].InnerText);
                            break;
                        case "aus":
                            postOut = Convert.ToInt32(nodeList[i].InnerText);
                            this.lblPostOutCount.Text = postOut.ToString();
                            break;
                        case "gemerkt":
                            gemList = Convert.ToInt32(nodeList[i].InnerText);
                            this.lblCountGem.Text = gemList.ToString();
                            break;
                        case "gemerkt_user":
                            gemUser = Convert.ToInt32(nodeList[i].InnerText);
                            this.lblGemUserCount.Text = gemUser.ToString();
                            break;
                        case "gemerkt_user_my":
                            gemUserMy = Convert.ToInt32(nodeList[i].InnerText);
                            this.lblGemUserMy.Text = gemUserMy.ToString();
                            break;
                        default:
                            Console.WriteLine("Default Wert : " + nodeList[i].Name + "=" + nodeList[i].InnerText.ToString());
                            break;
                    }
                }

                // Shows new and total incoming counts together; for example ein_neu 3 and ein_ges
                // 10 display "3 von 10". A count missing from the reply keeps its earlier value.
                this.lblPostInCount.Text = postIn + " von " + postInG;

                // m_status is not reset before parsing, so a reply without a status element leaves
                // the result of the previous login in place.
                if (m_status)
                {
                    panPortalMainStatus.Dock = DockStyle.Fill;
                    panPortalMainStatus.BringToFront();
                    this.txtUsername.Enabled = false;
                    this.txtPasswort.Enabled = false;
                    this.btnSynchroniseWithPortal.Enabled = true;

                    InitPortalLinks();

                    // Tag "1" sends the next click down the logoff branch.
                    btnLogin.Tag = "1";
                    btnLogin.Text = btnLogin.Text = _myRM.GetString("frmPortal.btnLogoff");
                    tabControl.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show(_myRM.GetString("frmPortal.btnLoginError"), _myRM.GetString("frmPortal.btnLoginErrorHead"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
			}
			else
			{
				// On logoff the credential fields go back to the lock state implied by
				// chkSavePassword, synchronising is disabled and the portal links are removed.
				if (this.chkSavePassword.Checked)
				{
					this.txtUsername.Enabled=false;
					this.txtPasswort.Enabled=false;
				}
				else
				{
					this.txtUsername.Enabled=true;
					this.txtPasswort.Enabled=true;
				}
				this.btnSynchroniseWithPortal.Enabled=false;
				this.btnLogin.Tag="0";
				this.btnLogin.Text=btnLogin.Text=_myRM.GetString("frmPortal.btnLogin");
				DeInitPortalLinks();
			}

		}

		
		#endregion

		#region RefreshPortalLinks
		/// <summary>
		/// Repeats the login request with the stored oL credentials to update the counters without
		/// changing the login state. Status and id are ignored here, and unknown elements are
		/// skipped silently.
		/// </summary>
		private void RefreshPortalLinks()
		{
			SiteSearch.ProxyOn(proxyInfo);

            var ss = "";
            if (HttpUsePost)
            {
                try
                {
                    NameValueCollection values = new NameValueCollection();
                    WebClient client = new WebClient();
                    ss = "http://www.portal.example/searchportal/components/com_sitesearch/searchapi.php";
                    values.Add("task", "login");
                    values.Add("username", oL.Username);
                    values.Add("password", oL.Password);
                    values.Add("tt", "1");
                    byte[] response = client.UploadValues(ss, "POST", values);
                    this.login = Encoding.UTF8.GetString(response);
                }
                catch
                {
                    MessageBox.Show("SERVER-ERROR - Verbindung konnte nicht hergestellt werden");
                    return;
                }
            }
            else
            {
                ss = "http://www.portal.example/SearchPortal/components/com_sitesearch/searchapi.php?task=login&username=" + Uri.EscapeDataString(oL.Username ?? "") + "&password=" + Uri.EscapeDataString(oL.Password ?? "");
                WebRequest req = HttpWebRequest.Create(ss);
                WebResponse resp;
                try
                {
                    resp = req.GetResponse();
                    var myReader = new StreamReader(resp.GetResponseStream());
                    this.login = myReader.ReadToEnd();
                    myReader.Close();
                }
                catch
                {
                    MessageBox.Show("SERVER-ERROR - Verbindung konnte nicht hergestellt werden");
                    return;
                }
            }


			SiteSearch.ProxyOff();

			XmlDocument xDoc = new XmlDocument();
			xDoc.LoadXml(login);
			XmlNodeList nodeList=xDoc.GetElementsByTagName("login")[0].ChildNodes;
			for (int i=0;i<nodeList.Count;i++)
			{
                switch (nodeList[i].Name )
                {

                    case "mylist":
                        myList = Convert.ToInt32(nodeList[i].InnerText);
                        this.lblCountMy.Text = myList.ToString();
                        break;
                    case "ein_neu":
                        postIn = Convert.ToInt32(nodeList[i].InnerText);
                        break;
                    case  "ein_ges":
                        postInG = Convert.ToInt32(nodeList[i].InnerText);
                        break;
                    case "aus":
                        postOut = Convert.ToInt32(nodeList[i].InnerText);
                        this.lblPostOutCount.Text = postOut.ToString();
                        break;
                    case "gemerkt":
                        gemList = Convert.ToInt32(nodeList[i].InnerText);
                        this.lblCountGem.Text = gemList.ToString();
                        break;
                    case "gemerkt_user":
                        gemUser = Convert.ToInt32(nodeList[i].InnerText);
                        this.lblGemUserCount.Text = gemUser.ToString();
                        break;
                    case "gemerkt_user_my":
                        gemUserMy = Convert.ToInt32(nodeList[i].InnerText);
                        this.lblGemUserMy.Text = gemUserMy.ToString();
                        break;
                    default:
                        break;


                }

			}

			this.lblPostInCount.Text=postIn+" von "+postInG;
		}

		#endregion


		#region Manage DefaultList
		private void treeControlDE_AfterSelect(TreeControl tc, NodeEventArgs e)
		{
			// BuildTreeRek gives ImageIndex 1 only to nodes whose theurl attribute is longer than
			// four characters, so only those nodes load a list; their Tag holds that URL relative
			// to SiteListPath.
			if (e.Node.ImageIndex ==1)
			{				
				ShowPublicListContent((string)e.Node.Tag);
				btnDefaultAddEntries.Enabled=true;
				btnDefaultDonwload.Enabled=true;
			}
			else
			{
				btnDefaultAddEntries.Enabled=false;
				btnDefaultDonwload.Enabled=false;
				lbPublicSitelist.Items.Clear();
			}
		}


		/// <summary>
		/// Downloads the list at SiteListPath+TheTag and shows the text of each
		/// /Sitelist/Sites/Site element. The Tag is stored on both toolbar buttons so that their
		/// clicks act on this list.
		/// </summary>
		private void ShowPublicListContent(string TheTag)
		{
			string fn=this.SiteListPath+TheTag;

			// GetTempFileName creates an empty file. Deleting it and adding .wss yields a name
			// with no file behind it, so the later File.Exists shows whether the download produced
			// one.
			string temppath=System.IO.Path.GetTempFileName();
			System.IO.File.Delete(temppath);
			temppath=temppath+".wss";

			DownloadFile(fn, temppath);
			this.lbPublicSitelist.Items.Clear();
			if (System.IO.File.Exists(temppath))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(temppath);
				XmlElement root = xDoc.DocumentElement;
				string FindThis="";
				FindThis="/Sitelist/Sites/Site";
				XmlNodeList elemList = root.SelectNodes(FindThis);
				for (int n=0;n<elemList.Count;n++)
				{
					XmlNode node=elemList.Item(n);
					lbPublicSitelist.Items.AddRange(new object [] {	node.InnerText});		
				}
				xDoc=null;
			}
			btnDefaultAddEntries.Tag=TheTag;
			btnDefaultDonwload.Tag=TheTag;

			DefaultListAktivateToolbar();
		}

		private void LoadPublicLists()
		{
			// Each tab's index is loaded once; a tree that already has nodes is left as it is.
			int TVNum=this.tabControlDefaultLists.SelectedIndex;

			if (this.treeControlTabs[TVNum].Nodes.Count>0)
			{
				return;
			}

			string localPath=(string)tabControlDefaultLists.TabPages[TVNum].Tag;
			
			// The tab page's Tag names the folder; for example Tag "de" gives
			// SiteListPath+"de/ElvavioSL.xml".
			string TheURL=SiteListPath+localPath+"/ElvavioSL.xml";

			string temppath=System.IO.Path.GetTempFileName();
			System.IO.File.Delete(temppath);
			temppath=temppath+".wss";

			bool ok=DownloadFile(TheURL, temppath);
			

			if (ok)
			{
				if (System.IO.File.Exists(temppath))
				{
					XmlDocument xDoc = new XmlDocument();
					try
					{
						xDoc.Load(TheURL);
					}
					catch
					{return;}

					BuildTree(xDoc, this.treeControlTabs[TVNum]);
				}
				else
				{
					MessageBox.Show("Derzeit nicht zu finden:"+TheURL, "Load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show("Derzeit nicht zu finden:"+TheURL, "Load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}


		}

		private void BuildTree(XmlDocument xDoc, TreeControl TheTree)
		{
			// LastChild is taken as the root element, which skips an XML declaration or leading
			// comment. The Node built from it is never added, so top-level entries go straight
			// into TheTree.Nodes.
			XmlNode RootNode=xDoc.LastChild;
			TheTree.Nodes.Clear();
			
			Node rootnode=new Node(RootNode.Name);
			rootnode.Tag="";
			rootnode.ImageIndex=0;

			BuildTreeRek(RootNode.ChildNodes, rootnode, TheTree , 0);
			TheTree.ExpandAll();
		}


		/// <summary>
		/// For each XML node it reads the name, description and theurl attributes, ignoring case.
		/// Nodes with element children become folders and recurse with deep+1, and other nodes
		/// become leaves. Any exception, such as a text or comment node whose Attributes is null,
		/// is swallowed and that node is skipped.
		/// </summary>
		private void BuildTreeRek(XmlNodeList list, Node rootnode, TreeControl TheTree, int deep)
		{
			string   txtName="";
			string  txtDescription="";
			string   txtTheUrl="";
			int img=0;

			foreach(XmlNode node in list) 
			{
				
				img=0;
				txtName="";
				txtDescription="";
				txtTheUrl="";
				
				try
				{
					for (int i=0;i<node.Attributes.Count;i++)
					{
						switch (node.Attributes[i].Name.ToLower())
						{
							case "name":
								txtName=node.Attributes[i].Value;
								break;
							case "description":
								txtDescription=node.Attributes[i].Value;
								break;
							case "theurl":
								txtTheUrl=node.Attributes[i].Value;
								if (txtTheUrl.Length>4)
								{
									img=1;
								}
								break;
						}
					}

					Node mynode=new Node(txtName);
					mynode.ImageIndex=img;
					mynode.Tooltip=txtDescription;
					
					// A node whose first child is text is treated as a leaf, even if elements
					// follow that text.
					if (node.ChildNodes.Count>0 && node.ChildNodes[0].Name!="#text")
					{
						mynode.Tag=txtTheUrl;
						if (deep==0)
						{
							TheTree.Nodes.Add(mynode);
						}
						else
						{rootnode.Nodes.Add(mynode);}
						BuildTreeRek(node.ChildNodes, mynode, TheTree , deep+1);
					}
					else
					{
						mynode.Tag=txtTheUrl;
						// Each attribute is kept as a hidden child node, with the attribute name
						// as its text and the value as its Tag.
						foreach (XmlAttribute att in node.Attributes)
						{
							Node node2=new Node(att.Name);
							node2.Tag=att.InnerText;
							node2.Visible=false;
							mynode.Nodes.Add(node2);
						}
						if (deep==0)
						{
							TheTree.Nodes.Add(mynode);
						}
						else
						{rootnode.Nodes.Add(mynode);}
					}
				}
				catch
				{}

			}
		}


		private void tabControlDefaultLists_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			LoadPublicLists();
			lbPublicSitelist.Items.Clear();
		}

		
		/// <summary>
		/// Replaces the main site list with the sites of the selected public list. Each entry is
		/// added with its check state set to true.
		/// </summary>
		private void btnDefaultAddEntries_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string TheTag=(string)btnDefaultAddEntries.Tag;
			string fn=this.SiteListPath+TheTag;

			string temppath=System.IO.Path.GetTempFileName();
			System.IO.File.Delete(temppath);
			temppath=temppath+".wss";

			DownloadFile(fn, temppath);
			this.lbSitelistMain.Items.Clear();
			if (System.IO.File.Exists(temppath))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(temppath);
				XmlElement root = xDoc.DocumentElement;
				string FindThis="";
				FindThis="/Sitelist/Sites/Site";
				XmlNodeList elemList = root.SelectNodes(FindThis);
				for (int n=0;n<elemList.Count;n++)
				{
					XmlNode node=elemList.Item(n);
					object theValue=node.InnerText;
					this.lbSitelistMain.Items.Add(theValue, true);
				}
				xDoc=null;
			}
		}

		/// <summary>
		/// Copies the selected public list into SettingsPathMyList under a name that is not yet
		/// taken, stamps a title and a sample flag into it, then checks for duplicate content
		/// before refreshing My List.
		/// </summary>
		private void btnDefaultDonwload_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			
			string TheTag=(string)btnDefaultDonwload.Tag;
			
			string fn=this.SiteListPath+TheTag;
			
			// LastIndexOfAny returns -1 when there is no separator, so Substring(0) keeps the
			// whole tag. For example "de/News.xml" gives the title "News" and the base name
			// "news".
			int xp=TheTag.LastIndexOfAny(new char[] {'/', '\\', ':'});
			TheTag=TheTag.Substring(xp+1);
			string titel=TheTag;
			titel=titel.Replace(".xml", "");
			TheTag = TheTag.ToLower();
			TheTag=TheTag.Replace(".xml", "");
			string Ext=".wss";

			int cnt=1;

			string TheTag2=TheTag;
			// Adds a counter until the name is free, for example news.wss, then news_1.wss, then
			// news_2.wss.
			while(File.Exists(SettingsPathMyList+TheTag2+Ext))			
			{
				TheTag2=TheTag+"_"+cnt.ToString();
				cnt=cnt+1;
			}

				
				
			string FilePath=SettingsPathMyList+TheTag2+Ext;

			DownloadFile(fn, FilePath);
			// The stamps are written before the checksum is taken, so copies of the same list
			// compare equal.
			AppendToXML("Sitelist","Titel",titel, FilePath);
			AppendToXML("Sitelist","G10Sample","true", FilePath);

			//Doppelpruefung
				
			string CheckSum=GetChecksum(FilePath);
				
			string[] filenames = System.IO.Directory.GetFiles(SettingsPathMyList, "*.wss");;
				
			string tempCheck="";
			// The new copy is compared with every other .wss file. Each match asks the user, and
			// No deletes the new copy and stops the loop; Yes goes on to check the remaining
			// files.
			for (int i=0;i<filenames.Length;i++)
			{

				if (filenames[i]==FilePath)
				{continue;}
				tempCheck=GetChecksum(filenames[i]);
				if (tempCheck==CheckSum)
				{
					string msg=this._myRM.GetString("frmPortal.txtDublikat");
					string caption=this._myRM.GetString("frmPortal.txtDublikatHead");
					
					DialogResult Result = MessageBox.Show(msg, caption, MessageBoxButtons.YesNo,MessageBoxIcon.Information);
					if (Result==DialogResult.No)
					{
						File.Delete(FilePath);
						break;
					}
				}
			}
			
				
			

			RefreshMylist();
		}
		private void DefaultListAktivateToolbar()
		{
			this.btnDefaultAddEntries.Enabled=true;
			this.btnDefaultDonwload.Enabled=true;
		}

		private void DefaultListDeAktivateToolbar()
		{
			this.btnDefaultAddEntries.Enabled=false;
			this.btnDefaultDonwload.Enabled=false;
		}

		#endregion






		/// <summary>
		/// Clears all three parallel lists, including _FileML, which ReloadMyList does not clear
		/// itself. It then rebuilds them from disk, redraws lbTable and resets the URL list and
		/// toolbar, since no entry is selected afterwards.
		/// </summary>
		private void RefreshMylist()
		{
            try
            {
				lbTable.Items.Clear();
				_TitelML.Clear();
				_DescriptionML.Clear();
				_FileML.Clear();

				lbTable.Enabled=false;

				ReloadMyList();
				FillLMyList();
				lbUrl.Items.Clear();
				MyListListDeAktivateToolbar();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
	
		}

		/// <summary>
		/// For each file that matches Extension, except startup.wss, adds exactly one description,
		/// one title and the file path, so index i means the same file in all three lists. An
		/// exception ends the scan silently and keeps the entries added so far.
		/// </summary>
		private void ReloadMyList()
		{
            try
            {

				lbTable.Enabled=false;

				string Name="";
				string[] filenames = System.IO.Directory.GetFiles(SettingsPathMyList, Extension);;
				lbTable.Items.Clear();
				_TitelML.Clear();
				_DescriptionML.Clear();

				for (int i=0;i<filenames.Length;i++)
				{
					Name=System.IO.Path.GetFileName(filenames[i]);
					if (Name.ToLower()=="startup.wss") continue;

					XmlDocument xDoc = new XmlDocument();
					xDoc.Load(filenames[i]);
					XmlElement root = xDoc.DocumentElement;
					string FindThis="";
					FindThis="/Sitelist/Description";
					XmlNodeList elemList = root.SelectNodes(FindThis);
					// An empty string stands in for a missing element, which keeps the lists
					// aligned. Only the first match is used because of n<1.
					if (elemList.Count==0) _DescriptionML.Add("");
					for (int n=0;n<elemList.Count && n<1;n++)
					{
						XmlNode node=elemList.Item(n);
						_DescriptionML.Add(node.InnerText);		
					}

					FindThis="/Sitelist/Titel";
					elemList = root.SelectNodes(FindThis);
					if (elemList.Count==0) _TitelML.Add("");
					for (int n=0;n<elemList.Count && n<1;n++)
					{
						XmlNode node=elemList.Item(n);
						_TitelML.Add(node.InnerText);		
					}

					xDoc=null;
					_FileML.Add(filenames[i]);
				}
            }
            catch 
            {
            }




  		}

		/// <summary>
		/// Builds a Caption/Text row for each title in index order; this relies on _DescriptionML
		/// having at least as many entries as _TitelML.
		/// </summary>
		private void FillDataTableML()
		{
			ListDataML= new DataTable("List");

			ListDataML.Columns.Add("Caption",System.Type.GetType("System.String")); 
			ListDataML.Columns.Add("Text",System.Type.GetType("System.String"));

			for (int i=0;i<_TitelML.Count;i++)
			{
				ListDataML.Rows.Add(new object [] {_TitelML[i], _DescriptionML[i]});
			}
		}

		private void FillLMyList()
		{
			FillDataTableML();
			lbTable.Enabled=false;
			lbTable.Items.Clear();

			// Each lbTable item is just the row index, the same index used for ListDataML and
			// _FileML.
			for (int i=0;i<=ListDataML.Rows.Count-1;i++)
			{
				lbTable.Items.Add(i);
			}
			// An empty list leaves lbTable disabled, so no selection can point past the end of
			// _FileML.
			if (ListDataML.Rows.Count==0)
			{
				lbTable.Enabled=false;
				return;
			}
			lbTable.Enabled=true;
		}

		private void lbTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The selected index goes straight into _FileML, so it depends on lbTable having
				// been filled from the same rebuild; any error is swallowed.
				if (this.lbTable.SelectedIndex>-1)
				{
					this.lbUrl.Items.Clear();
					FillSiteList((string)this._FileML[lbTable.SelectedIndex]);
					MyListListAktivateToolbar();
				}
				else
				{
					MyListListDeAktivateToolbar();
					lbUrl.Items.Clear();
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Lists the text of each /Sitelist/Sites/Site element in the file. If the file does not
		/// exist, the list stays empty.
		/// </summary>
		private void FillSiteList(string Filename)
		{
			lbUrl.Items.Clear();
			Filename=Filename;
			if (System.IO.File.Exists(Filename))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(Filename);
				XmlElement root = xDoc.DocumentElement;
				string FindThis="";
				FindThis="/Sitelist/Sites/Site";
				XmlNodeList elemList = root.SelectNodes(FindThis);
				for (int n=0;n<elemList.Count;n++)
				{
					XmlNode node=elemList.Item(n);
					lbUrl.Items.AddRange(new object [] {	node.InnerText});		
				}
				xDoc=null;
			}
		}
	}
}
