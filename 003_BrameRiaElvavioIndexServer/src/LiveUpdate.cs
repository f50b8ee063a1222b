/*
 * Compares a list of update rules against the write times of the installed files, then downloads,
 * unzips and copies into place the files that are newer. The rules come from a local folder or are
 * downloaded from a primary URL with up to two mirrors. BigUpdate drives the sequence: it loads
 * the rules into UpdateDoc, turns each Rule into a ProgrammFiles entry in FileList, drops entries
 * that are already current, asks the user, then runs download, decompress and install in that
 * order. FileList is the state those steps share; since ProgrammFiles is a struct, each step
 * stores its changed copy back by index. Files are staged in the Update folder under the startup
 * path.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using BrameRia.MivaBex;

namespace BrameRia.ElvavioIndexServer
{
	public class LiveUpdate
	{
		#region Definitions
		/// <summary>
		/// Holds boxed ProgrammFiles values. It is cleared at the start of BigUpdate and
		/// CheckForUpdates, filled by FillChecklistFromXML, then pruned by KillNotNeededFromList.
		/// </summary>
		public ArrayList FileList = new ArrayList();

		ResManagement _myRM;

		string UpdateFile = "UpdateRules.xml";
		string UpdateURL = "http://www.updates.example/Download/Product/ServerLiveUpdate";
		string UpdateURLMirror = "";
		string UpdateURLMirror2 = "";
		/// <summary>
		/// Base URL the rules were loaded from, so a rule whose DUrl is "." downloads from the same
		/// server. It is set before each attempt, so after every attempt fails it holds the last
		/// mirror tried.
		/// </summary>
		string UpdateFound = "";
		string ProgrammPath = Application.StartupPath;
		string UpdatePath = Application.StartupPath + @"\Update";
		XmlDocument UpdateDoc = new XmlDocument();
		string _sLanguage = "";
		bool _TestUpdate = false;

		#endregion

		/// <summary>
		/// Creates the staging folder up front so later copies and downloads can write into it.
		/// TestUpdate only takes effect when the rules are loaded.
		/// </summary>
		public LiveUpdate(string Language, ResManagement RM, bool TestUpdate)
		{
			if (!Directory.Exists(ProgrammPath + @"\Update"))
			{
				Directory.CreateDirectory(ProgrammPath + @"\Update");
			}

			UpdateDoc.XmlResolver = null;
			_sLanguage = Language;
			_myRM = RM;
			_TestUpdate = TestUpdate;
		}

		/// <summary>
		/// Returns -1 when the rules cannot be loaded and 1 when OnlyTest is set and updates exist.
		/// Returns 2 when at least one copy into place failed and 0 otherwise, including when the
		/// user answers No. A path of three characters or fewer is treated as no local folder, so
		/// an existing "C:\" passes the check below but still makes LoadUpdateFileToRam use the
		/// web.
		/// </summary>
		public int BigUpdate(string LiveUpdatePath, bool OnlyTest)
		{
			bool LoadIt = false;
			FileList.Clear();

			if (!Directory.Exists(LiveUpdatePath) && LiveUpdatePath.Length > 2) return 0;

			LoadIt = LoadUpdateFileToRam(LiveUpdatePath);
			if (LoadIt == false) return -1;

			FillChecklistFromXML(this.UpdateDoc);
			KillNotNeededFromList();
			ArrayList MoveList = new ArrayList();
			// Stops after pruning, so a test shows no dialog and downloads nothing.
			if (OnlyTest)
			{
				if (FileList.Count > 0) return 1; 
				else return 0;
			}

			if (FileList.Count > 0)
			{
				string Infotext = _myRM.GetString("LiveUpdate.Info");
				string Link = _myRM.GetString("LiveUpdate.Link");
				string _sHead = _myRM.GetString("LiveUpdate.Head");
				string _sYes = _myRM.GetString("LiveUpdate.yes");
				string _sNo = _myRM.GetString("LiveUpdate.no");
				string _sPoweredBy = _myRM.GetString("LiveUpdate.poweredby");
				string _sText = _myRM.GetString("LiveUpdate.Text");
				string _sContentHead = _myRM.GetString("LiveUpdate.ContentHead");
				string _sNewOne = "";

				// Builds ten postponement choices. Index 0 uses the one-day text, and index k from
				// 1 to 9 shows k+1; for example, counter 4 shows "5". This matches the selIndex+1
				// days added below.
				for (int counter=0; counter<10; counter ++)
				{
					if (counter == 0)
					{
						_sNewOne = _myRM.GetString("LiveUpdate.MoveOneDay");
					}
					else
					{
						int iCounter = counter + 1;
						_sNewOne = _myRM.GetString("LiveUpdate.MoveLineStart") + iCounter.ToString() + _myRM.GetString("LiveUpdate.MoveLineEnd");
					}
					MoveList.Add(_sNewOne);
				}

				Question frmQuest = new Question(_sHead, _sYes, _sNo, _sPoweredBy, _sText, MoveList, FileList, _sContentHead, Infotext, Link);
				DialogResult ret = frmQuest.ShowDialog();
				// The selection is read before the form is closed and is used whatever button was
				// pressed.
				int selIndex = frmQuest.ListBoxMove.SelectedIndex;
				frmQuest.Close();
				// For example, selIndex 2 becomes 3, giving a date three days from now. It is
				// stored as a culture-dependent short date in NextLiveUpdate, and that element is
				// created under AutostartSettings if it is missing.
				if (selIndex > -1)
				{
					selIndex ++;
					System.DateTime stmNextDate = System.DateTime.Now;
					stmNextDate = stmNextDate.AddDays(selIndex);

					string inifile = Application.StartupPath + "\\SearchServer.xml";
					if (File.Exists(inifile))
					{
						StreamReader sr = File.OpenText(inifile);
						string ReadAll = sr.ReadToEnd();
						sr.Close();

						XmlDocument theini = new XmlDocument();
						theini.XmlResolver = null;
						theini.LoadXml(ReadAll);
						XmlElement theroot = theini.DocumentElement;
                        
						XmlNode node = theroot.SelectSingleNode("/ApplicationSettings/AutostartSettings/NextLiveUpdate") ;
						if (node != null)
						{
							node.InnerText = stmNextDate.ToShortDateString();
						}
						else
						{
							XmlElement TheElement = theini.CreateElement("NextLiveUpdate");
							TheElement.InnerText = stmNextDate.ToShortDateString();
							XmlNode node2 = theroot.SelectSingleNode("/ApplicationSettings/AutostartSettings");
							node2.AppendChild(TheElement);
						}
						
						theini.Save(inifile);
					}
				}
				// Any chosen postponement has already been saved at this point, even when the
				// answer is Yes; only No skips the download.
				if (ret == DialogResult.No) return 0;
				
				// The order matters: decompression only touches entries marked Downloaded, and
				// installation reads the file under Name, which decompression produces from a zip.
				DownloadNeededFiles(LiveUpdatePath);

				DecompressDownloadedFiles();
				
				bool DeleteChkFile = false;
				DeleteChkFile = InstallNewFiles();

				// The install list is written only when some copy failed, and that case is
				// reported to the caller as 2.
				if (DeleteChkFile) WriteSyriNorFile();

				if (DeleteChkFile) return 2;
				else return 0;
			}
			return 0;
		}

		/// <summary>
		/// Always loads the rules from the web, because an empty path fails the length check in
		/// LoadUpdateFileToRam. It shows no UI and returns -1, 0 or 1 as BigUpdate does in test
		/// mode.
		/// </summary>
		public int CheckForUpdates()
		{
			bool LoadIt = false;
			FileList.Clear();

			LoadIt = LoadUpdateFileToRam("");
			if (LoadIt == false) return -1;

			FillChecklistFromXML(this.UpdateDoc);
			KillNotNeededFromList();
			if (FileList.Count > 0) return 1; 
			else return 0;
		}
		
		/// <summary>
		/// A path longer than three characters is read locally and fails if UpdateRules.xml is
		/// absent there. Otherwise the primary URL is tried, then each mirror in turn; a mirror of
		/// three characters or fewer, such as the empty default, counts as a failure without a
		/// request.
		/// </summary>
		private bool LoadUpdateFileToRam(string LiveUpdatePath)
		{
			string Full;
			if (_TestUpdate)
			{
				// Only the primary URL is redirected to the test location; the mirrors are left
				// unchanged.
				UpdateURL = UpdateURL.Replace("ServerLiveUpdate", "ServerLiveUpdateTest");
			}

			if (LiveUpdatePath.Length > 3)
			{
				Full = LiveUpdatePath + @"\" + UpdateFile;
				if (File.Exists(Full)) 
				{
					UpdateDoc.Load(Full);
					return true;
				}
				else return false;
			}

			UpdateFound = UpdateURL;
			bool loadit = LoadUpdateFile(UpdateURL, UpdateFile);
			if (!loadit)
			{
				// Erste URL ist gescheitert also nehmen wir die zweite
				UpdateFound = UpdateURLMirror;
                if (UpdateURLMirror.Length > 3)
                    loadit = LoadUpdateFile(UpdateURLMirror, UpdateFile);
                else
                    loadit = false;

				if (!loadit)
				{
					// Zweite URL ist gescheitert also nehmen wir die dritte
					UpdateFound = UpdateURLMirror2;
					if (UpdateURLMirror2.Length > 3)
						loadit = LoadUpdateFile(UpdateURLMirror2, UpdateFile);
					else
						loadit = false;
				
					if (!loadit)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes each entry not marked IsInstalled, including ones that never downloaded, using
		/// the element names FillChecklistFromXML reads. UpdateType and InstallType are written as
		/// their numeric codes rather than the words the reader expects, and Size is not written.
		/// </summary>
		private void WriteSyriNorFile()
		{
			StreamWriter MyFile = new StreamWriter(this.UpdatePath + @"\G10ServerInstall.xml");

			MyFile.WriteLine("<UpdateRules>" + "\n");
			for (int i = 0; i < FileList.Count; i++)
			{
				ProgrammFiles CurrProgFile = (ProgrammFiles)FileList[i];
				if (CurrProgFile.IsInstalled == false)
				{
					MyFile.WriteLine("<Rule>" + "\n");
					MyFile.WriteLine("<UpdateType>" + CurrProgFile.UpdateType.ToString() + "</UpdateType>" + "\n");
					MyFile.WriteLine("<InstallType>" + CurrProgFile.InstallType.ToString() + "</InstallType>" + "\n");
					MyFile.WriteLine("<EventName>" + CurrProgFile.Event + "</EventName>" + "\n");
					MyFile.WriteLine("<FileName>" + CurrProgFile.Name + "</FileName>" + "\n");
					MyFile.WriteLine("<InstallPath>" + CurrProgFile.InstallPath + "</InstallPath>" + "\n");
					MyFile.WriteLine("<DUrl>" + CurrProgFile.DownloadUrl + "</DUrl>" + "\n");
					MyFile.WriteLine("<DFile>" + CurrProgFile.DFilename + "</DFile>" + "\n");
					MyFile.WriteLine("<DateTimeUTC>" + CurrProgFile.VersionDate.ToString() + "</DateTimeUTC>" + "\n");
					MyFile.WriteLine("<Infotext>" + CurrProgFile.Infotext + "</Infotext>" + "\n");
					MyFile.WriteLine("</Rule>" + "\n");
				}
			}
			MyFile.WriteLine("</UpdateRules>" + "\n");
			MyFile.Close();
		}

		/// <summary>
		/// Copies each downloaded entry from the staging folder, under its Name, to the startup
		/// path or to its InstallPath subfolder, which is created if needed. An existing target is
		/// overwritten. On success the entry is marked installed and the staged file is deleted.
		/// Any exception, such as a locked target, leaves the staged file in place and makes the
		/// method return true.
		/// </summary>
		private bool InstallNewFiles()
		{
			bool DeleteChkFile = false;

			for (int i = 0; i < FileList.Count; i++)
			{
				ProgrammFiles CurrProgFile = (ProgrammFiles)FileList[i];

				string SoruceFile = this.UpdatePath + @"\" + CurrProgFile.Name;
				string DestinationPath = "";
				if (CurrProgFile.InstallPath.Length < 1)
				{
					DestinationPath = this.ProgrammPath + @"\" + CurrProgFile.Name;
				}
				else
				{
					if (!Directory.Exists(this.ProgrammPath + @"\" + CurrProgFile.InstallPath))
					{
						Directory.CreateDirectory(this.ProgrammPath + @"\" + CurrProgFile.InstallPath);
					}
                    
					DestinationPath = this.ProgrammPath + @"\" + CurrProgFile.InstallPath + @"\" + CurrProgFile.Name;
				}

				if (CurrProgFile.Downloaded)
				{
					try
					{
						System.IO.File.Copy(SoruceFile, DestinationPath, true);
						CurrProgFile.IsInstalled = true;

						FileList[i] = CurrProgFile;
						System.IO.File.Delete(SoruceFile);

					}
					catch (Exception)
					{
						DeleteChkFile = true;
					}
				}
			}
			return DeleteChkFile;
		}

		/// <summary>
		/// The suffix is taken from the last dot and compared case-insensitively, so "Tool.DLL.ZIP"
		/// gives ".ZIP" and is unzipped. A name without a dot gets an empty suffix and is skipped.
		/// </summary>
		private void DecompressDownloadedFiles()
		{
			for (int i = 0; i < FileList.Count; i++)
			{
				ProgrammFiles CurrProgFile = (ProgrammFiles)FileList[i];

				if (CurrProgFile.Downloaded)
				{
					int iPos = CurrProgFile.DFilename.LastIndexOf(".");
					string sSuffix = iPos >= 0 ? CurrProgFile.DFilename.Substring(iPos) : "";

					if (sSuffix.ToLower() == ".zip")
					{
						string ZipFilename = UpdatePath + @"\" + CurrProgFile.DFilename;
						string OrgFilename = UpdatePath + @"\" + CurrProgFile.Name;

						bool unzp = UnzipTheFile(ZipFilename, OrgFilename);
						if (unzp)
						{
							File.Delete(ZipFilename);
							// After extraction the staged file carries Name, so DFilename is
							// updated to match.
							CurrProgFile.DFilename = CurrProgFile.Name;

							FileList[i] = CurrProgFile;
						}
					}
				}
			}
		}

		/// <summary>
		/// The loop runs on the UI thread, so DoEvents lets the message window paint between files.
		/// Only a successful copy or download sets Downloaded; failed entries stay in the list and
		/// are skipped by the later steps.
		/// </summary>
		private void DownloadNeededFiles(string LiveUpdatePath)
		{
			if (FileList.Count < 1)  return; // es gibt nix zu tun ...

			DownloadMessage DM = new DownloadMessage();
			DM.Show();
			Application.DoEvents();

			for (int i = 0; i < FileList.Count; i++)
			{
				ProgrammFiles CurrProgFile = (ProgrammFiles)FileList[i];
				DM.lblInfo.Text = "Downloading\n\n" + CurrProgFile.Infotext;
				DM.Refresh();
				Application.DoEvents();

				bool Success = false;
				if (LiveUpdatePath.Length > 3)
				{
					Success = CopyTheFile(CurrProgFile, LiveUpdatePath);
				}
				else
				{
					Success = DownLoadTheFile(CurrProgFile);
				}

				if (Success)
				{
					CurrProgFile.Downloaded = true;

					FileList[i] = CurrProgFile;
				}              
			}
			DM.Close();
		}

		/// <summary>
		/// Keeps an entry only when the installed file's last write time in UTC is earlier than
		/// VersionDate. Removing an entry does not advance the counter, because the next entry
		/// shifts into that index. For a file that does not exist, FileInfo reports a write time in
		/// 1601, so the entry is kept and the file gets installed.
		/// </summary>
		private void KillNotNeededFromList()
		{
			int counter = 0;
			while (counter < FileList.Count)
			{
				ProgrammFiles CurrProgFile = (ProgrammFiles)FileList[counter];

                FileInfo Fi;
                if (CurrProgFile.InstallPath.Length < 1)
				{
					Fi = new FileInfo(ProgrammPath + @"\" + CurrProgFile.Name);
				}
				else
				{
					Fi = new FileInfo(ProgrammPath + @"\" + CurrProgFile.InstallPath +  @"\" + CurrProgFile.Name);
				}

				if (Fi.LastWriteTimeUtc < CurrProgFile.VersionDate)
				{
					counter++;
				}
				else
				{
					FileList.RemoveAt(counter);
				}
			}
		}

		#region Unzip-RoutineS
		/// <summary>
		/// Every entry with a non-empty file name is written to the same Orgfilename through
		/// File.Create, so the result holds the last file entry. Directory entries have an empty
		/// name and are skipped. Errors are not caught here and propagate to the caller.
		/// </summary>
		private bool UnzipTheFile(string ZipFile, string Orgfilename)
		{
			ZipInputStream s = new ZipInputStream(File.OpenRead(ZipFile));

			ZipEntry theEntry;
			while ((theEntry = s.GetNextEntry()) != null)
			{
				string filename = Path.GetFileName(theEntry.Name);

				if (filename != String.Empty)
				{
					FileStream streamWriter = File.Create(Orgfilename);
					int size = 2048;
					byte[] data = new byte[2048];
					while (true)
					{
						size = s.Read(data, 0, data.Length);
						if (size > 0)
						{
							streamWriter.Write(data, 0, size);
						}
						else break;
					}
					streamWriter.Close();
				}
                
			}
			s.Close();
			return true;
		}
		#endregion

		#region XML Gedöns
		/// <summary>
		/// A value type: a copy taken from FileList must be assigned back by index for changes to
		/// stick.
		/// </summary>
		public struct ProgrammFiles
		{
			public int UpdateType;					// 0=Neue Datei, 1=Update einer Datei, 2=Event hinterher, 3=Datei löschen, -1 niemals gesetzt
			public int InstallType;					// 0=Normales Replace, 1=Neustart erforderlich, 2=Event, -1=nicht gesetzt
			public string Event;					// Name des Events, default null
			public string Name;						// Name der Programm-Datei
			public string DownloadUrl;				// Download-URL
			public string DFilename;				// Downloadname der Datei einschl. .zip-Endung ...
			public DateTime VersionDate;			// Datum & Uhrzeit der neuen Version
			public bool IsInstalled;				// Wurde diese Datei erfolgreich installiert, defalt false
			public bool Downloaded;					// Wurde diese Datei schon heruntergeladen, default false
			public string InstallPath;				// Installationpfad der Datei null=Programminstallationspfad
			public string Infotext;					// Infotext wenn es etwas zu downloaden gibt ...
			public int Size;							// Als Info des Users wieviele KB das File brauchen will

			/// <summary>
			/// Every string starts empty rather than null, so the Length checks elsewhere can run
			/// on fields a rule leaves out.
			/// </summary>
			public ProgrammFiles(int Type)
			{
				UpdateType = Type;
				InstallType = -1;
				Event = "";
				Name = "";
				DownloadUrl = "";
				DFilename = "";
				VersionDate = DateTime.MinValue;
				IsInstalled = false;
				Downloaded = false;
				InstallPath = "";
				Infotext = "";
				Size = 0;
			}
		}


		/// <summary>
		/// Each Rule element yields one entry. Only an UpdateType child replaces MyProg with a
		/// fresh struct, so a Rule without one starts from the previous rule's values. Unknown
		/// UpdateType and InstallType words map to 0. When a child element repeats, the last one
		/// wins, except Size, which is summed.
		/// </summary>
		private void FillChecklistFromXML(XmlDocument UpdateDoc)
		{
			ProgrammFiles MyProg = new ProgrammFiles(-1);

			XmlElement root = UpdateDoc.DocumentElement;
			string xpath = ("/UpdateRules/Rule");
			XmlNodeList nodes = root.SelectNodes(xpath);

			for (int i = 0; i < nodes.Count; i++)
			{
				XmlNode SingleNode = nodes.Item(i);
				string dummy;
                
                #region Update-, Installtype, Eventname

				xpath = ("UpdateType");
				XmlNodeList childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					dummy = (kid.InnerText.Trim());

					switch (dummy.ToLower())
					{
						case "new":
							MyProg = new ProgrammFiles(0);
							break;
						case "update":
							MyProg = new ProgrammFiles(1);
							break;
						case "delete":
							MyProg = new ProgrammFiles(3);
							break;
						default:
							MyProg = new ProgrammFiles(0);
							break;
					}
				}

				xpath = ("InstallType");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					dummy = (kid.InnerText.Trim());

					switch (dummy.ToLower())
					{
						case "replace":
							MyProg.InstallType = 0;
							break;
						case "restart":
							MyProg.InstallType = 1;
							break;
						case "event":
							MyProg.InstallType = 2;
							break;
						default:
							MyProg.InstallType = 0;
							break;
					}
				}

				xpath = ("EventName");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.Event = XML_Decoding(kid.InnerText);
				}
                #endregion

                #region Namen, Pfad, Urls

				xpath = ("FileName");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.Name = XML_Decoding(kid.InnerText);
				}

				xpath = ("InstallPath");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.InstallPath = XML_Decoding(kid.InnerText);
				}

				xpath = ("DUrl");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.DownloadUrl = XML_Decoding(kid.InnerText);
					// "." stands for the base URL the rules were loaded from.
					if (MyProg.DownloadUrl == ".")
					{
						MyProg.DownloadUrl = UpdateFound;
					}
				}

				xpath = ("DFile");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.DFilename = XML_Decoding(kid.InnerText);
					// An empty DFile falls back to the file name, so the download and staging
					// names match Name.
					if (MyProg.DFilename == "")
					{
						MyProg.DFilename = MyProg.Name;
					}
				}

				xpath = ("Infotext");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					MyProg.Infotext = XML_Decoding(kid.InnerText);
				}

				xpath = ("DateTimeUTC");
				childs = SingleNode.SelectNodes(xpath);
				for (int child = 0; child < childs.Count; child++)
				{
					XmlNode kid = childs.Item(child);
					dummy = XML_Decoding(kid.InnerText);
					try
					{
						// An unparseable date falls back to the current time, which makes the
						// entry newer than almost any installed file.
						MyProg.VersionDate = System.Convert.ToDateTime(dummy);
					}
					catch
					{
						MyProg.VersionDate = System.DateTime.Now;
						MyProg.VersionDate.ToUniversalTime();
					}
				}

				// A non-numeric Size ends the summing but keeps what was already added.
				try
				{
					xpath = ("Size");
					childs = SingleNode.SelectNodes(xpath);
					for (int child = 0; child < childs.Count; child++)
					{
						XmlNode kid = childs.Item(child);
						MyProg.Size = MyProg.Size + System.Convert.ToInt32(kid.InnerText);
					}
				}
				catch
				{
				}
                #endregion

				FileList.Add(MyProg);
			}
		}
        #endregion

		#region FTP Down/Upload
		/// <summary>
		/// The response is decoded as UTF-8. Anything shorter than 10 characters is rejected, and
		/// any failure, including invalid XML, returns false so the caller can try the next mirror.
		/// </summary>
		private bool LoadUpdateFile(string URL, string UpdateFile)
		{
			WebClient Client = new WebClient();
			string url = URL + "/" + UpdateFile;
			try
			{
				Byte[] UpDaten = Client.DownloadData(url);
				string DateiString = System.Text.Encoding.UTF8.GetString(UpDaten);
				if (DateiString.Length < 10) return false;
				UpdateDoc.LoadXml(DateiString);
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// The whole file is held in memory. An existing staged file is deleted first because
		/// OpenWrite does not truncate, so a shorter download would otherwise keep the old trailing
		/// bytes.
		/// </summary>
		private bool DownLoadTheFile(ProgrammFiles TheProg)
		{
			WebClient Client = new WebClient();
			string url = TheProg.DownloadUrl + "/" + TheProg.DFilename;
			string RemoteFile = this.UpdatePath + @"\" + TheProg.DFilename;
			try
			{
				Byte[] UpDaten = Client.DownloadData(url);
				if (System.IO.File.Exists(RemoteFile)) System.IO.File.Delete(RemoteFile);
				System.IO.Stream strm = System.IO.File.OpenWrite(RemoteFile);
				strm.Write(UpDaten, 0, UpDaten.Length);
				strm.Close();
				return true;
			}
			catch (Exception) 
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true when the source is absent, so that entry is still marked as downloaded.
		/// </summary>
		private bool CopyTheFile(ProgrammFiles TheProg, string LiveUpdatePath)
		{
			string source = LiveUpdatePath + @"\" + TheProg.DFilename;
			string LocalFile = this.UpdatePath + @"\" + TheProg.DFilename;

			try
			{
				if (System.IO.File.Exists(source)) System.IO.File.Copy(source, LocalFile, true);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region XML-en & -dekodieren
		/// <summary>
		/// Replacements run in a fixed order, and &amp;raquo; and &amp;middot; are removed. Because
		/// &amp;amp; is replaced early, "&amp;amp;lt;" becomes "&amp;lt;" and then "&lt;".
		/// InnerText has already resolved the standard XML escapes, so element text
		/// "&amp;amp;auml;" arrives here as "&amp;auml;" and ends as "ä".
		/// </summary>
		public string XML_Decoding(string OrgData)
		{
			string ret = OrgData;
			ret = ret.Replace("&nbsp;", " ");
			ret = ret.Replace("&amp;", "&");
			ret = ret.Replace("&apos;", "'");
			ret = ret.Replace("&quot;", "\"");
			ret = ret.Replace("&auml;", "ä");
			ret = ret.Replace("&uuml;", "ü");
			ret = ret.Replace("&ouml;", "ö");
			ret = ret.Replace("&Auml;", "Ä");
			ret = ret.Replace("&Uuml;", "Ü");
			ret = ret.Replace("&Ouml;", "Ö");
			ret = ret.Replace("&szlig;", "ß");
			ret = ret.Replace("&euro;", "€");
			ret = ret.Replace("&copy;", "©");
			ret = ret.Replace("&raquo;", "");
			ret = ret.Replace("&middot;", "");
			ret = ret.Replace("&lt;", "<");
			ret = ret.Replace("&gt;", ">");

			return ret;
		}
		#endregion
	}
}
