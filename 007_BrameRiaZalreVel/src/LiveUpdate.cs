/*
 * Checks a rules XML for program files that are newer than the installed ones, and then installs
 * them. The rules come from a local folder or from a primary URL with up to two mirror fallbacks.
 * FillChecklistFromXML turns each Rule of the loaded UpdateDoc into a ProgrammFiles entry in
 * FileList, and KillNotNeededFromList drops every entry whose installed copy is not older.
 * BigUpdate then downloads or copies, unzips and installs, in that order, each step reading and
 * updating the Downloaded and IsInstalled flags the previous one set. Entries that could not be
 * copied over are written to G10Install.xml and reported as needing a restart.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Net;
using System.Security;
using System.Globalization;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using BrameRia.MivaBex;

namespace BrameRia.ZalreVel
{
	public class LiveUpdate
	{
		/// <summary>
		/// One rule from the rules XML. It is a struct held boxed in an ArrayList, so every change
		/// must be assigned back to FileList[i] or it is lost.
		/// </summary>
		public struct ProgrammFiles
		{
			/// <summary>
			/// 0 for "new" and unknown values, 1 for "update", 3 for "delete"; -1 only for the
			/// placeholder record.
			/// </summary>
			public int		UpdateType;
			/// <summary>
			/// -1 until an InstallType element is read; then 0 replace (also the default), 1
			/// restart, 2 event.
			/// </summary>
			public int		InstallType;
			public string	Event;
			public string	Name;
			public string	DownloadUrl;
			public string   DFilename;
			/// <summary>
			/// Compared against the installed file's UTC last-write time to decide whether the
			/// entry is needed.
			/// </summary>
			public DateTime VersionDate;
			public bool		IsInstalled;
			public bool		Downloaded;
			public string	InstallPath;
			public string	Infotext;
			/// <summary>
			/// Kilobytes, summed over every Size element of the rule; DownLoadTheFile multiplies it
			/// by 1024 for its byte progress bar.
			/// </summary>
			public int	    Size;
			
			/// <summary>
			/// Every field except UpdateType starts empty, false, zero, MinValue or -1, so a rule
			/// missing an element keeps these defaults.
			/// </summary>
			public ProgrammFiles(int Type)
			{
				UpdateType  = Type;
				InstallType = -1;
				Event		= "";
				Name        = "";
				DownloadUrl = "";
				DFilename   = "";
				VersionDate = System.DateTime.MinValue; 
				IsInstalled = false;
				Downloaded  = false;
				InstallPath = "";
				Infotext    = "";
				Size        = 0;
			}	
		}
		private MivaBex.ResManagement _myRM;
		/// <summary>
		/// Holds boxed ProgrammFiles; it is cleared at the start of each check and shrinks to the
		/// entries still needing an update.
		/// </summary>
		public  ArrayList	FileList   = new ArrayList();
		private string		UpdateFile = "UpdateRules.xml";
		private string		UpdateURL  = "";
		private string		UpdateURLMirror = "";
		private string		UpdateURLMirror2 = "";
		/// <summary>
		/// Base URL the rules were last fetched from; a DUrl of "." in a rule is replaced by this
		/// value.
		/// </summary>
		private string		UpdateFound = "";
		private string		ProgrammPath = Application.StartupPath;
		/// <summary>
		/// Staging folder for downloads, unzipped files and G10Install.xml.
		/// </summary>
		private string		UpdatePath   = Application.StartupPath+@"\Update";
		/// <summary>
		/// Shared between the loading methods that fill it and FillChecklistFromXML, which reads
		/// it.
		/// </summary>
		private MivaBex.G10XmlDocument  UpdateDoc = new MivaBex.G10XmlDocument();
        private string        _sLanguage = "";
        private bool          _TestUpdate = false;
        
		/// <summary>
		/// An edition string shorter than two characters selects the default URLs; otherwise it
		/// becomes a path segment in both URLs. The Update staging folder is created here, because
		/// the later file operations expect it to exist.
		/// </summary>
		public LiveUpdate(string Language,MivaBex.ResManagement RM,bool TestUpdate,string SupEdition)
		{			
            UpdateDoc.XmlResolver = null;
            if (SupEdition.Length<2)
            {
                this.UpdateURL          = "http://update.example/App/Update/LiveUpdate";
                this.UpdateURLMirror    = "http://mirror.example/Download/App/LiveUpdate";
            }
            else
            {
                this.UpdateURL          = "http://update.example/App/Update/"+SupEdition+ "/LiveUpdate";
                this.UpdateURLMirror    = "http://mirror.example/Download/"+SupEdition+ "/LiveUpdate";
            }            
            if (!Directory.Exists(ProgrammPath+@"\Update"))
			{
				Directory.CreateDirectory(ProgrammPath+@"\Update");
			}
            this._sLanguage  = Language;
            this._myRM       = RM;
            this._TestUpdate = TestUpdate;
            
		}
		/// <summary>
		/// Returns -1 when no rules could be loaded, 2 when some file could not be replaced and a
		/// restart list was written, and 0 in all other cases, including a declined prompt. A path
		/// of more than three characters is read as a local folder; shorter ones fall through to
		/// the web sources.
		/// </summary>
		public int BigUpdate(string LiveUpdatePath)
		{
			bool LoadRules = false;
			FileList.Clear();
			// A missing folder longer than two characters ends the run quietly; an empty or very
			// short path goes on to the web lookup instead.
			if (!Directory.Exists(LiveUpdatePath))
			{
				if (LiveUpdatePath.Length>2)
				{
					return 0;
				}
			}
			LoadRules = LoadUpdateFileToRam(LiveUpdatePath);
			if (!LoadRules)
			{
				return -1;
			}
			FillChecklistFromXML(UpdateDoc);
			KillNotNeededFromList();
			ArrayList MoveList = new ArrayList();
			if (FileList.Count > 0)
			{
				string suInfo		 = _myRM.GetString("LiveUpdate.Info");
				string suLink		 = _myRM.GetString("LiveUpdate.Link");
				string suHead		 = _myRM.GetString("LiveUpdate.Head");
				string suYes		 = _myRM.GetString("LiveUpdate.yes");
				string suNo		     = _myRM.GetString("LiveUpdate.no");
				string suPowerdBy    = _myRM.GetString("LiveUpdate.poweredby");
				string suText		 = _myRM.GetString("LiveUpdate.Text");
				string suContentHead = _myRM.GetString("LiveUpdate.ContentHead");
				string suMove		 = "";
				// Builds ten postpone choices. Index 0 uses the one-day text, and index i uses i+1
				// days, so the choices cover 1 through 10 days.
				for (int i=0;i<10;i++)
				{
                    if (i==0)
                    {
                        suMove = _myRM.GetString("LiveUpdate.MoveOneDay");       
                    }
                    else
                    {
                        int MoveDay = i+1;
                        suMove = _myRM.GetString("LiveUpdate.MoveLineStart")+ MoveDay.ToString() +_myRM.GetString("LiveUpdate.MoveLineEnd");
                    }
                    MoveList.Add(suMove);
				}
				Question Frage = new Question(suHead,suYes,suNo,suPowerdBy,suText,MoveList,FileList,suContentHead,suInfo,suLink);
				DialogResult res = Frage.ShowDialog();
				
				// The selection is read before Close, because it comes from the dialog's own list
				// box.
				int SelectedItemToMove = Frage.ListBoxMove.SelectedIndex;

				Frage.Close();

				// The index maps to days by adding one: index 3 gives 4 days, matching the "4"
				// line built above. The date is stored whether the user then answers Yes or No.
				if (SelectedItemToMove > -1)
				{
					SelectedItemToMove += 1;
					DateTime NextUpdate = DateTime.Now;
					NextUpdate = NextUpdate.AddDays(SelectedItemToMove);
					string path = Application.StartupPath+@"\ZalreVel.xml";
					if (File.Exists(path))
					{
						StreamReader sr = File.OpenText(path);
						string input      = sr.ReadToEnd();
						sr.Close();
						MivaBex.G10XmlDocument myDoc = new MivaBex.G10XmlDocument();
						myDoc.XmlResolver = null;
						// Loaded from text read earlier, so the reader is already closed when Save
						// later writes back to the same path.
						myDoc.LoadXml(input);
						XmlElement root = myDoc.DocumentElement;
						XmlNode node = root.SelectSingleNode("/ApplicationSettings/AutostartSettings/NextLiveUpdate");
						if (node != null)
						{
							// Stored in the current culture's short date format.
							node.InnerText = NextUpdate.ToShortDateString();
						}
						else
						{					
							XmlElement AutoEl = myDoc.CreateElement("NextLiveUpdate");
							AutoEl.InnerText = NextUpdate.ToShortDateString();
							XmlNode nd = root.SelectSingleNode("/ApplicationSettings/AutostartSettings");
							nd.AppendChild(AutoEl);
						}
						myDoc.Save(path);
					}
				}
				// Only No stops here; any other dialog result continues to the download.
				if (res == DialogResult.No)
				{
					return 0;
				}

				
			}
			// The order matters: decompression only looks at entries marked Downloaded, and
			// installation only copies those entries.
			DownloadNeededFiles(LiveUpdatePath);
			DecompressDownloadedFiles();
			bool RestartNeed = false;
			RestartNeed = InstallNewFiles();
			if (RestartNeed)
			{
				// Lists the entries whose copy failed, so they can be installed later from the
				// Update folder.
				WriteSyriNorFile();
			}
			if (RestartNeed)
			{
				return 2;
			}
			return 0;
		}
		/// <summary>
		/// Uses only the web sources, and never downloads. Returns -1 if no rules load, 1 if any
		/// entry is newer than the installed file, otherwise 0.
		/// </summary>
		public int CheckForUpdates()
		{
			bool LoadRules = false;
			FileList.Clear();
			LoadRules = LoadUpdateFileToRam("");
			if (!LoadRules)
			{
				return -1;
			}
			FillChecklistFromXML(UpdateDoc);
			KillNotNeededFromList();
			if (FileList.Count > 0)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Fills UpdateDoc and reports success. A local path longer than three characters is used
		/// exclusively, and a missing rules file there fails without trying the web.
		/// </summary>
		private bool LoadUpdateFileToRam(string LiveUpdatePath)
		{
            if (this._TestUpdate)
            {
                // In test mode only the primary URL is redirected; the mirrors keep their normal
                // folders.
                UpdateURL = UpdateURL.Replace("LiveUpdate","LiveUpdateTest");
            }
            if (LiveUpdatePath.Length>3)
			{
				string xmlFn = LiveUpdatePath+@"\"+UpdateFile;
				if (File.Exists(xmlFn))
				{
					UpdateDoc.Load(xmlFn);
					return true;
				}
				else
				{
					return false;
				}
			}
			// Set before each attempt, so after a success it names the source that worked, and
			// after a total failure it names the last one tried.
			UpdateFound = this.UpdateURL;
            bool Loaded = LoadUpdateFile(this.UpdateURL,this.UpdateFile);
			if (!Loaded)
			{
                UpdateFound = this.UpdateURLMirror;
                // A mirror is only tried when its URL is longer than three characters; an empty
                // mirror counts as a failure and passes on to the next one.
                if (UpdateURLMirror.Length>3)
                {
                    Loaded      = LoadUpdateFile(this.UpdateURLMirror,this.UpdateFile);
                }
                else
                {
                    Loaded      = false;
                }
				if (!Loaded)
				{
					UpdateFound = this.UpdateURLMirror2;
					if(UpdateURLMirror2.Length>3)
					{
						Loaded      = LoadUpdateFile(this.UpdateURLMirror2,this.UpdateFile);
					}
					else
					{
						Loaded      = false;
					}
					if (!Loaded)
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Writes each entry not yet marked installed as a Rule element, so files whose copy failed
		/// can be picked up later. String fields are escaped with SecurityElement.Escape; numbers
		/// and the date are written as they are, the date in the current culture's default format.
		/// </summary>
		private void WriteSyriNorFile()
		{
			StreamWriter sw = new StreamWriter(UpdatePath+@"\"+"G10Install.xml");
			sw.WriteLine("<UpdateRules>\n");
			for (int i=0;i < FileList.Count;i++)
			{
				ProgrammFiles  myFileData = (ProgrammFiles) FileList[i];
				if (!myFileData.IsInstalled)
				{
					sw.WriteLine("<Rule>\n");
					sw.WriteLine("<UpdateType>"+myFileData.UpdateType.ToString()+"</UpdateType>\n");
					sw.WriteLine("<InstallType>"+myFileData.InstallType.ToString()+"</InstallType>\n");
					sw.WriteLine("<EventName>"+SecurityElement.Escape(myFileData.Event)+"</EventName>\n");
					sw.WriteLine("<FileName>"+SecurityElement.Escape(myFileData.Name)+"</FileName>\n");
					sw.WriteLine("<InstallPath>"+SecurityElement.Escape(myFileData.InstallPath)+"</InstallPath>\n");
					sw.WriteLine("<DUrl>"+SecurityElement.Escape(myFileData.DownloadUrl)+"</DUrl>\n");
					sw.WriteLine("<DFile>"+SecurityElement.Escape(myFileData.DFilename)+"</DFile>\n");
					sw.WriteLine("<DateTimeUTC>"+myFileData.VersionDate.ToString()+"</DateTimeUTC>\n");
					sw.WriteLine("<Infotext>"+SecurityElement.Escape(myFileData.Infotext)+"</Infotext>\n");
					sw.WriteLine("</Rule>\n");
				}
			}
			sw.WriteLine("</UpdateRules>\n");
			sw.Close();
			
		}
		/// <summary>
		/// Copies each downloaded file from the Update folder to the startup path, or to
		/// InstallPath below it, creating that folder first. A failed copy, for example on a locked
		/// file, leaves the staged file in place and the entry uninstalled, and makes the method
		/// return true.
		/// </summary>
		private bool InstallNewFiles()
		{
			bool RestartNeed = false;
			for (int i=0;i < FileList.Count;i++)
			{
				ProgrammFiles  myFileData = (ProgrammFiles) FileList[i];
				string fn = UpdatePath+@"\"+myFileData.Name;
				string instFilen = "";
				if (myFileData.InstallPath.Length<1)
				{
					instFilen = ProgrammPath+@"\"+myFileData.Name;
				}
				else
				{
					if (!Directory.Exists(ProgrammPath+@"\"+myFileData.InstallPath))
					{
						Directory.CreateDirectory(ProgrammPath+@"\"+myFileData.InstallPath);
					}
					instFilen = ProgrammPath+@"\"+myFileData.InstallPath+@"\"+myFileData.Name;
				}
                if (myFileData.Downloaded)
                {
                    try
                    {
                        File.Copy(fn,instFilen,true);
                        // The staged file is deleted only after a successful copy, which leaves
                        // the restart list's files available.
                        myFileData.IsInstalled = true;
                        FileList[i]            = myFileData;
                        File.Delete(fn);
                    }
                    catch (Exception)
                    {
                        RestartNeed = true;
                    }
                }           
			}
			return RestartNeed;

		}
		/// <summary>
		/// Unpacks each downloaded entry whose DFilename ends in .zip (in any case) to Name in the
		/// Update folder. On success the archive is deleted and DFilename becomes Name; on failure
		/// Downloaded is cleared, so the entry is not installed.
		/// </summary>
		private void DecompressDownloadedFiles()
		{
			for (int i=0;i < FileList.Count;i++)
			{
				ProgrammFiles  myFileData = (ProgrammFiles) FileList[i];
				if (myFileData.Downloaded)
				{
					int pos = myFileData.DFilename.LastIndexOf(".");
					string ext = myFileData.DFilename.Substring(pos);
					if (ext.ToLower() == ".zip")
					{
						string ZipFile = UpdatePath+@"\"+myFileData.DFilename;
						string Orgfilename = UpdatePath+@"\"+myFileData.Name;						
						bool Unziped = UnzipTheFile(ZipFile,Orgfilename);						
						if (Unziped)
						{
							File.Delete(ZipFile);
							myFileData.DFilename = myFileData.Name;
							FileList[i]          = myFileData;
						}
						else
						{
							myFileData.Downloaded = false;
							FileList[i]           = myFileData;
						}
					}
				}
			}
		}
		/// <summary>
		/// Shows the progress form and fetches every entry into the Update folder, from the local
		/// path when it is longer than three characters, otherwise over HTTP. Only successful
		/// entries are marked Downloaded; failures stay in the list unmarked.
		/// </summary>
		private void DownloadNeededFiles(string LiveUpdatePath)
		{
			if (FileList.Count<1)
			{
				return;
			}

            DownloadMessage frm = new DownloadMessage();
			frm.Show();
            // DoEvents lets the form paint, because the loop runs on the UI thread and would
            // otherwise block repainting.
            System.Windows.Forms.Application.DoEvents();
			frm.progressBar1.Maximum = FileList.Count;
			for (int i=0;i < FileList.Count;i++)
			{
				frm.progressBar1.Value = i+1;
				frm.lblCounter.Text    = frm.progressBar1.Value.ToString() + " / " + FileList.Count.ToString();
                ProgrammFiles myFileData = (ProgrammFiles) FileList[i];
				frm.lblInfo.Text       = "Downloading\n\n"+myFileData.Infotext + "\n"+myFileData.Size.ToString()+" KB";

                frm.Refresh();
                System.Windows.Forms.Application.DoEvents();

				bool DownInSuccess = false;
				if (LiveUpdatePath.Length > 3)
				{
					DownInSuccess = CopyTheFile(myFileData,LiveUpdatePath);
				}
				else
				{
					DownInSuccess = DownLoadTheFile(myFileData,frm.progressBar2);
				}
				if (DownInSuccess)
				{
					myFileData.Downloaded = true;
					FileList[i]           = myFileData;
				}
			}
			frm.Close();
		}

		/// <summary>
		/// Keeps an entry only when the installed file's UTC write time is earlier than its
		/// VersionDate. A file that does not exist reports the earliest possible file time, so it
		/// always counts as outdated. The index only advances when an entry is kept, because
		/// RemoveAt shifts the later items down.
		/// </summary>
		private void KillNotNeededFromList()
		{
			int i = 0;
			while (i < FileList.Count)
			{
				ProgrammFiles myFileData = (ProgrammFiles) FileList[i];
				FileInfo fif;
				if (myFileData.InstallPath.Length<1)
				{
					fif = new FileInfo(ProgrammPath+@"\"+myFileData.Name);
				}
				else
				{
					fif = new FileInfo(ProgrammPath+@"\"+myFileData.InstallPath+@"\"+myFileData.Name);
				}
				if (fif.LastWriteTimeUtc < myFileData.VersionDate)
				{
					// An outdated entry whose target path ends in zalrevel.exe is removed anyway;
					// up-to-date entries for it are removed below as well.
					if (fif.FullName.ToLower().EndsWith("zalrevel.exe"))
					{
						FileList.RemoveAt(i);
					}
					else
					{
						i++;  // File is to old, Update needed
					}
				}
				else
				{
					FileList.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Returns false on any exception while opening or reading. Every entry that has a file
		/// name is written to the same Orgfilename, each one replacing the last. Directory entries
		/// have an empty file name and are skipped.
		/// </summary>
		private bool UnzipTheFile(string ZipFile,string Orgfilename)
		{
			try
			{
			using (ZipInputStream s = new ZipInputStream(File.OpenRead(ZipFile)))
			{
			
			ZipEntry theEntry;
			while ((theEntry = s.GetNextEntry()) != null) {
				
				string fileName      = Path.GetFileName(theEntry.Name);

				if (fileName != String.Empty) {
					using (FileStream streamWriter = File.Create(Orgfilename))
					{
						int size = 2048;
						byte[] data = new byte[2048];
				
						while (true) {
							// Reads in 2 KB chunks until Read returns 0 at the end of the current
							// entry.
							size = s.Read(data, 0, data.Length);
							if (size > 0) {
								streamWriter.Write(data, 0, size);
							} else {
								break;
							}
						}
					}
				}
			}
			s.Close();
			}
			}
			catch
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Builds one ProgrammFiles per Rule. When an element repeats, the last one wins, except
		/// Size, whose values are added together. Only an UpdateType element starts a fresh record,
		/// so a Rule without one builds on the record of the rule before it.
		/// </summary>
		private void FillChecklistFromXML(MivaBex.G10XmlDocument UpdateDoc)
		{
			ProgrammFiles  myFileData = new ProgrammFiles(-1);

			
			//Get Root Node
			XmlElement root = UpdateDoc.DocumentElement;
		
			string XpQuery = "/UpdateRules/Rule";
		
			XmlNodeList myPrices = root.SelectNodes(XpQuery);
			for (int j=0;j < myPrices.Count;j++)
			{
				XmlNode myPrice = myPrices.Item(j);
				XpQuery = "UpdateType";
				XmlNodeList myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					string InfoTxt = myINfoTxt.InnerText.Trim();
					switch (InfoTxt.ToLower())
					{
						case "new":
							myFileData = new ProgrammFiles(0);
							break;
						case "update":
							myFileData = new ProgrammFiles(1);
							break;
						case "delete":
							myFileData = new ProgrammFiles(3);
							break;
						default:
							myFileData = new ProgrammFiles(0);
							break;
					}
				}
				XpQuery = "InstallType";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					string InfoTxt = myINfoTxt.InnerText.Trim();
					switch (InfoTxt.ToLower())
					{
						case "replace":
							myFileData.InstallType = 0;
							break;
						case "restart":
							myFileData.InstallType = 1;
							break;
						case "event":
							myFileData.InstallType = 2;
							break;
						default:
							myFileData.InstallType = 0;
							break;
					}
				}
				XpQuery = "EventName";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.Event = XML_Decoding(myINfoTxt.InnerText);
				}
				XpQuery = "FileName";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.Name = XML_Decoding(myINfoTxt.InnerText);
				}
				XpQuery = "InstallPath";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.InstallPath = XML_Decoding(myINfoTxt.InnerText);
				}
				XpQuery = "DUrl";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.DownloadUrl = XML_Decoding(myINfoTxt.InnerText);
					// "." means the file sits next to the rules file, at the URL that served it.
					if (myFileData.DownloadUrl == ".")
					{
						myFileData.DownloadUrl = this.UpdateFound;
					}
				}

				XpQuery = "DFile";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.DFilename = XML_Decoding(myINfoTxt.InnerText);
					// An empty DFile falls back to Name; a missing DFile element leaves DFilename
					// empty.
					if (myFileData.DFilename == "")
					{
						myFileData.DFilename = myFileData.Name;
					}
				}
				XpQuery = "Infotext";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					myFileData.Infotext = XML_Decoding(myINfoTxt.InnerText);
				}
				XpQuery = "DateTimeUTC";
				myInfoText = myPrice.SelectNodes(XpQuery);
				for (int i=0;i < myInfoText.Count;i++)
				{
					XmlNode myINfoTxt = myInfoText.Item(i);
					string OutDate = XML_Decoding(myINfoTxt.InnerText);
					//Convert InternetDateTime to DataTime
					try
					{
						// The date is parsed with German rules, so day, month and year are read in
						// that order.
						CultureInfo   germanCulture = new CultureInfo("de-DE");   
						myFileData.VersionDate      = System.Convert.ToDateTime(OutDate,germanCulture);                       
					}
					catch
					{
						// An unparsable date becomes the current UTC time, which makes nearly any
						// installed file look outdated.
						myFileData.VersionDate      = System.DateTime.Now;
						myFileData.VersionDate      = myFileData.VersionDate.ToUniversalTime();
					}
				}
				try
				{
					XpQuery = "Size";
					myInfoText = myPrice.SelectNodes(XpQuery);
					for (int i=0;i < myInfoText.Count;i++)
					{
						XmlNode myINfoTxt = myInfoText.Item(i);
						// A non-numeric Size stops the summing; the catch below keeps whatever was
						// added before it.
						myFileData.Size = myFileData.Size + System.Convert.ToInt32(myINfoTxt.InnerText);
					}
				}
				catch
				{
				}
				
				FileList.Add(myFileData);
			}
		}
		/// <summary>
		/// Fetches the rules into UpdateDoc, decoding the bytes as UTF-8. A response under 10
		/// characters, a network error or invalid XML all return false.
		/// </summary>
		private bool LoadUpdateFile(string URL,string UpdateFile)
		{
			System.Net.WebClient wc = new WebClient();
			string filen = URL+"/"+UpdateFile;
			try
			{
				byte[] sourceBytes = wc.DownloadData(filen);
				string output = System.Text.Encoding.UTF8.GetString(sourceBytes);
				if (output.Length < 10)
				{
					return false;
				}
				UpdateDoc.LoadXml(output);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Streams the file over HTTP to the Update folder in 1 KB chunks. HTTP errors raised by
		/// GetResponse end up in the catch and return false. The finally block closes the response
		/// and both streams on every path.
		/// </summary>
		private bool DownLoadTheFile(ProgrammFiles TheProg,ProgressBar prgbar)
		{
		    string urlstring = TheProg.DownloadUrl+"/"+TheProg.DFilename;
		    string TempPathName = UpdatePath+@"\"+TheProg.DFilename;

		    prgbar.Visible = true;
		    // Size is in KB, so 12 gives a maximum of 12288 bytes.
		    prgbar.Maximum = TheProg.Size * 1024;
		    prgbar.Value = 0;
		    int BytesSum = 0;
		    Stream ResponseStream = null;
		    Stream FileStream = null;
		    HttpWebResponse myHttpWebResponse  = null; 
		    HttpWebRequest myHttpWebRequest = null;
		    try
		    {
		        myHttpWebRequest = (HttpWebRequest) HttpWebRequest.Create(urlstring);
		        if (myHttpWebRequest == null)
		        {
		            return false;
		        }
		        myHttpWebResponse  = (HttpWebResponse)myHttpWebRequest.GetResponse();
		        if (myHttpWebResponse == null)
		        {
		            return false;
		        }
		        ResponseStream = myHttpWebResponse.GetResponseStream();
		        FileStream = System.IO.File.Create(TempPathName);
		        byte[] ByteBuffer = new byte[1024];
		        int BytesRead;
		        do 
		        {
		            BytesRead = ResponseStream.Read(ByteBuffer,0,ByteBuffer.Length);
		            FileStream.Write(ByteBuffer,0,BytesRead);
		            BytesSum = BytesSum + BytesRead;
		            try
		            {
		                // A bar value above Maximum throws, for example when Size understates the
		                // real length, and is ignored here so the download goes on.
		                prgbar.Value = BytesSum;
		            }
		            catch
		            {
		            }
		        } while (BytesRead>0);
		        return true;
		    }
		    catch (Exception)
		    {
		        return false;
		    }
			finally 
			{
				// Close open stream objects.
				if (myHttpWebResponse != null)
					myHttpWebResponse.Close();
				if (ResponseStream != null)
					ResponseStream.Close();
				if (FileStream != null)
					FileStream.Close();
			}	
		}
		/// <summary>
		/// Copies from the local update folder into the staging folder without overwriting, so a
		/// file already staged under the same name makes the copy throw and return false.
		/// </summary>
		private bool CopyTheFile(ProgrammFiles TheProg,string LiveUpdatePath)
		{
			string urlstring = LiveUpdatePath+@"\"+TheProg.DFilename;
			string TempPathName = UpdatePath+@"\"+TheProg.DFilename;
			try
			{
				if (File.Exists(urlstring))
				{
					File.Copy(urlstring,TempPathName);
				}
				else
				{
					return false;
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Turns entity text left after XML parsing back into characters; &amp;raquo; and
		/// &amp;middot; are removed. Because &amp;amp; is replaced first, source text
		/// "&amp;amp;lt;" becomes "&amp;lt;" and then "&lt;".
		/// </summary>
		public string XML_Decoding(string OrgData)
		{
			string SecurityData = OrgData;
			SecurityData = SecurityData.Replace("&nbsp;"," ");
			SecurityData = SecurityData.Replace("&amp;","&");
			SecurityData = SecurityData.Replace("&apos;","'");
			SecurityData = SecurityData.Replace("&quot;","\"");
			SecurityData = SecurityData.Replace("&auml;","ä");
			SecurityData = SecurityData.Replace("&uuml;","ü");
			SecurityData = SecurityData.Replace("&ouml;","ö");
			SecurityData = SecurityData.Replace("&Auml;","Ä");
			SecurityData = SecurityData.Replace("&Uuml;","Ü");
			SecurityData = SecurityData.Replace("&Ouml;","Ö");
			SecurityData = SecurityData.Replace("&szlig;","ß");
			SecurityData = SecurityData.Replace("&euro;","€");
			SecurityData = SecurityData.Replace("&copy;","©");
			SecurityData = SecurityData.Replace("&raquo;","");
			SecurityData = SecurityData.Replace("&middot;","");
			SecurityData = SecurityData.Replace("&lt;","<");
			SecurityData = SecurityData.Replace("&gt;",">");

			return SecurityData;
		}
	}
}
