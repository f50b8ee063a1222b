/*
 * Applies a staged update as soon as the form loads, then restarts the main program and exits.
 * LoadInstallerFile reads the rules file in the Update folder into FileList. StartInstallation
 * then waits until no process with the main program's name is running, and InstallNewFiles copies
 * each listed file from the Update folder into the program folder. Zip archives in the Language,
 * exst and Icons folders are unpacked in place by ExtractZipArchiv, which uses IsInsideFolder to
 * keep every entry under the archive's folder. The language returned by GetLanguageFromSettings
 * decides which link rebuilder executable starts before the main program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
namespace BrameRia.SyriNor
{
	public class frmSyriNor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds boxed ProgrammFiles values, one per rule and in file order. LoadInstallerFile
		/// fills it, and InstallNewFiles updates the entries in place.
		/// </summary>
		public System.Collections.ArrayList FileList = new System.Collections.ArrayList();
		
		private string UpdateFile = "UpdateRules.xml";
		/// <summary>
		/// Its value replaces any rule's DUrl that is a single dot.
		/// </summary>
		private string UpdateFound = "";
		private string ProgrammPath = System.Windows.Forms.Application.StartupPath;
		/// <summary>
		/// Staging folder: the rules file and the new files are read from here.
		/// </summary>
		private string UpdatePath = System.Windows.Forms.Application.StartupPath + "\\Update";
		private System.Windows.Forms.Timer SleepTimer;
		private System.Xml.XmlDocument UpdateDoc = new System.Xml.XmlDocument();
		private System.Windows.Forms.Label lblInfo;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Process name to wait for; it is replaced by OldProgrammName when the older settings file
		/// exists beside the installer.
		/// </summary>
		private string ProgrammName = "elvavio";
		private string OldProgrammName = "zalrevel";
		/// <summary>
		/// One parsed rule. Because it is a struct stored in an ArrayList, each read yields a copy,
		/// so a change must be written back to the list to last.
		/// </summary>
		public struct ProgrammFiles
		{
			public int UpdateType;
			public int InstallType;
			public string Event;
			public string Name;
			public string DownloadUrl;
			public string DFilename;
			public System.DateTime VersionDate;
			public bool IsInstalled;
			public bool Downloaded;
			public string InstallPath;
			public string Infotext;


			/// <summary>
			/// Sets every string to empty and the date to its minimum, so a rule with missing
			/// elements still has defined values; InstallType -1 marks it as unset.
			/// </summary>
			public ProgrammFiles(int Type)
			{
				UpdateType=Type;
				InstallType=-1;
				Event="";
				Name="";
				DownloadUrl="";
				DFilename="";
				VersionDate=System.DateTime.MinValue;
				IsInstalled=false;
				Downloaded=false;
				InstallPath="";
				Infotext="";
			}
		}
		
		public frmSyriNor()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Runs the update in a fixed order. The rules must be loaded before the copy, and the copy
		/// must follow the wait so the running program no longer holds its files.
		/// </summary>
		private void StartInstallation()
		{
			this.lblInfo.Text = "Loading Update File";
			this.lblInfo.Refresh();
			// Returns false when the rules file is absent; FileList then stays empty and the copy
			// step does nothing.
			this.LoadInstallerFile();
			System.Diagnostics.Process[] ProcessList;
			int i=0;
			this.lblInfo.Text = "Waiting for EVVAREL Desktop Search to stop ";
			this.lblInfo.Refresh();
			// The older settings file marks the older install, so the wait targets its process
			// name instead.
			if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\ZalreVel.xml"))
			{
				ProgrammName = OldProgrammName;
			}
			ProcessList = System.Diagnostics.Process.GetProcessesByName(ProgrammName);
			// Polls every half second until no process of that name is left, with no time limit;
			// DoEvents keeps the form responsive meanwhile.
			while (ProcessList.Length>0)
			{
				i++;
				this.lblInfo.Text = "Waiting for ELVAVIO Desktop Search hit to stop ";
				this.lblInfo.Refresh();
				ProcessList = System.Diagnostics.Process.GetProcessesByName(ProgrammName);
				System.Threading.Thread.Sleep(500);
				System.Windows.Forms.Application.DoEvents();
			}
			this.lblInfo.Text = "Installing new files";
			this.lblInfo.Refresh();
			bool InstallError=false;
			// True means at least one file failed to copy.
			InstallError = this.InstallNewFiles();
			// The rules file is deleted only when every copy succeeded, so a failed run keeps it
			// for another attempt.
			if (!InstallError)
			{
				string UpdateRulePath = UpdatePath + "\\G10Install.xml";
				System.IO.File.Delete(UpdateRulePath);
			}
			//Install .zip in den Verzeichnissen Language, exst und Icons
			string DirPath = System.Windows.Forms.Application.StartupPath + "\\Language";
			// Directory.GetFiles throws if the folder does not exist, and nothing in this method
			// catches it.
			string[] n = System.IO.Directory.GetFiles(DirPath,"*.zip");
			foreach (string filename in n)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(filename);
				string ReadPath = fi.DirectoryName;
				// Each archive is unpacked into its own folder, and the archive itself stays where
				// it is.
				this.ExtractZipArchiv(filename,ReadPath);
			}
			DirPath = System.Windows.Forms.Application.StartupPath + "\\exst";
			string[] k = System.IO.Directory.GetFiles(DirPath,"*.zip");
			foreach (string filename in k)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(filename);
				string ReadPath = fi.DirectoryName;
				this.ExtractZipArchiv(filename,ReadPath);
			}
			DirPath = System.Windows.Forms.Application.StartupPath + "\\Icons";
			string[] l = System.IO.Directory.GetFiles(DirPath,"*.zip");
			foreach (string filename in l)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(filename);
				string ReadPath = fi.DirectoryName;
				this.ExtractZipArchiv(filename,ReadPath);
			}
			
			//Starte LinkHandler
			string inpath = System.Windows.Forms.Application.StartupPath + "\\Elvavio.xml";
			// Falls back to the older settings file when the newer one is missing.
			if (!System.IO.File.Exists(inpath))
			{
				inpath = System.Windows.Forms.Application.StartupPath + "\\ZalreVel.xml";
			}
			string Language = frmSyriNor.GetLanguageFromSettings(inpath);
			// A failure to start the rebuilder is ignored, so the main program is still launched.
			try
			{
				if (Language.ToLower()=="de")
				{
					Process.Start(System.Windows.Forms.Application.StartupPath + "\\ElvavioLinkRebuilderDe.exe","/S");
				}
				else
				{
					Process.Start(System.Windows.Forms.Application.StartupPath + "\\ElvavioLinkRebuilderEn.exe","/S");
				}
			}
			catch(Exception)
			{
			}
			
			this.lblInfo.Text = "Loading ELVAVIO Desktop Search";
			this.lblInfo.Refresh();
			// When the installer runs from an en subfolder, the last three characters are cut,
			// e.g. C:\App\en becomes C:\App, so the main executable starts from the parent folder.
			string absPathZalrevel = System.Windows.Forms.Application.StartupPath;
			//if slected language = en then the Elvavio.exe must be in the parent directory
			if ( absPathZalrevel.ToLower().EndsWith("\\en"))
			{
				//cut "\\EN" and load from the parent Directory
				absPathZalrevel= absPathZalrevel.Substring (0,absPathZalrevel.Length-3);
			}
			try
			{
				Process.Start(Path.Combine(absPathZalrevel, "Elvavio.exe"),"/NoLiveCheck");
			}
			catch (Exception zalrevelX)
			{
				MessageBox.Show("Can't start the Programm in Path:"+absPathZalrevel+"\n"+zalrevelX.Message,"Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

			this.lblInfo.Text = "Closing the Installer(1)";
			this.lblInfo.Refresh();
		}

		/// <summary>
		/// Returns true when any copy failed, not on success. A rule with an empty InstallPath goes
		/// straight into the program folder; otherwise the subfolder is created first. Example:
		/// Name a.dll with InstallPath Language copies Update\a.dll to the program folder's
		/// Language\a.dll.
		/// </summary>
		private bool InstallNewFiles()
		{
			bool HadFailed=false;
			for (int i=0;i<FileList.Count; i++)
			{
				ProgrammFiles FWork = (ProgrammFiles)FileList[i];
				string SourceFullName = UpdatePath + "\\" + FWork.Name;
				string DestFullName="";
				if (FWork.InstallPath.Length<1)
				{
					DestFullName = ProgrammPath + "\\" + FWork.Name;
				}
				else
				{
					if (!System.IO.Directory.Exists(ProgrammPath + "\\" + FWork.InstallPath))
					{
						System.IO.Directory.CreateDirectory(ProgrammPath + "\\" + FWork.InstallPath);
					}
					DestFullName = ProgrammPath + "\\" + FWork.InstallPath + "\\" + FWork.Name;
				}
				try
				{
					// Overwrites any existing file. The staged file is deleted only after a
					// successful copy, so a failed copy leaves it in Update.
					System.IO.File.Copy(SourceFullName,DestFullName,true);
					FWork.IsInstalled=true;
					// Writes the changed struct back; without this line, IsInstalled would stay
					// false in the list.
					FileList[i] = FWork;
					System.IO.File.Delete(SourceFullName);
				}
				catch(Exception)
				{
					HadFailed=true;	
				}
			}
			
			return HadFailed;
		}
		
		/// <summary>
		/// Reads every entry of the archive in turn and writes the files under SPath, keeping the
		/// folder layout of the entries. Returns false when reading the archive throws; an error on
		/// a single entry is only written to the console.
		/// </summary>
		private bool ExtractZipArchiv(string Archiv,string SPath)
		{
			System.IO.FileStream fs = File.OpenRead(Archiv);
			string ExtractSourcePath = SPath;
			ZipInputStream s=new ZipInputStream(fs);

			ZipEntry theEntry;
			string DestFileName="";
			string FileName="";
			string FullDestFileName="";

			try
			{
				while ((theEntry = s.GetNextEntry()) != null)
				{
					try
					{
						if (theEntry.IsDirectory)
						{
							System.Console.WriteLine("Dir: "+theEntry.Name);
							// Entry names use forward slashes, which are turned into backslashes
							// before they are joined to the base folder.
							SPath = ExtractSourcePath + "\\" + theEntry.Name.Replace("/","\\");
							// A directory that resolves outside the base folder is skipped.
							if (!IsInsideFolder(ExtractSourcePath, SPath))
							{
								continue;
							}
							System.IO.Directory.CreateDirectory(SPath);
							continue;
						}
						
						string directoryName = Path.GetDirectoryName(Archiv);
	
						DestFileName = Path.GetFileName(theEntry.Name);
						FileName = theEntry.Name;
						FullDestFileName = ExtractSourcePath + "\\" + FileName.Replace("/","\\");
						// Clearing DestFileName makes the write step below skip this entry.
						if (!IsInsideFolder(ExtractSourcePath, FullDestFileName))
						{
							DestFileName = "";
						}
					}
					catch (Exception ex)
					{
						System.Console.WriteLine("Exception ist : "+ex.Message);
					}
					// create file
					if (DestFileName != String.Empty)
					{
						FileStream streamWriter = File.Create(FullDestFileName);
					
						// Copies the entry in 2048-byte chunks; Read returns 0 at the end of the
						// current entry, not at the end of the archive.
						int size = 2048;
						byte[] data = new byte[2048];
						while(true)
						{
							size = s.Read(data, 0, data.Length);
							if (size > 0)
							{
								streamWriter.Write(data, 0, size);
							}
							else
							{
								break;
							}
						}


						((IDisposable)streamWriter).Dispose();
	
						System.Windows.Forms.Application.DoEvents();
					}
					
				}
			}
			catch(Exception fileEx)
			{
				Console.WriteLine("Exception: " + fileEx.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resolves both paths and checks that the candidate starts with the base folder plus one
		/// separator, ignoring case. The added separator keeps C:\App\LanguageX from matching
		/// C:\App\Language. Example: C:\App\Language joined with ..\x.dll resolves to C:\App\x.dll
		/// and yields false.
		/// </summary>
		private static bool IsInsideFolder(string BaseFolder, string CandidatePath)
		{
			string root = Path.GetFullPath(BaseFolder).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(CandidatePath);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Builds one ProgrammFiles per Rule element and appends it to FileList. Every child
		/// element is optional, and when an element repeats, the last one wins. Returns false only
		/// when the rules file is missing.
		/// </summary>
		private bool LoadInstallerFile()
		{
			ProgrammFiles FTmp = new ProgrammFiles(-1);
			//load the install rules into the xml document object
			string InstallerFileName = UpdatePath + "\\G10Install.xml";
			if (!System.IO.File.Exists(InstallerFileName))
			{
				return false;
			}
			// Load throws on malformed XML, and the exception is not caught here.
			this.UpdateDoc.Load(InstallerFileName);
			XmlElement xRoot = UpdateDoc.DocumentElement;
			//execute the XPath
			string xPath = "/UpdateRules/Rule";

			XmlNodeList elemList = xRoot.SelectNodes(xPath);

			for (int i=0; i < elemList.Count; i++) 
			{
				XmlNode theElem = elemList.Item(i);
				xPath = "UpdateType";
				XmlNodeList itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					int Type;
					// Convert.ToInt32 throws on non-numeric text, and the exception leaves this
					// method.
					Type = System.Convert.ToInt32(item.InnerText.Trim());
					// Only an UpdateType element starts a fresh entry; a rule without one carries
					// over the previous rule's values.
					FTmp = new ProgrammFiles(Type);
				}
				
				xPath = "InstallType";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					int Type;
					Type = System.Convert.ToInt32(item.InnerText.Trim());
					FTmp.InstallType = Type;
				}
				
				xPath = "EventName";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.Event = XML_Decoding(item.InnerText);
				}
				
				xPath = "FileName";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.Name = XML_Decoding(item.InnerText);
				}
				
				xPath = "InstallPath";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.InstallPath = XML_Decoding(item.InnerText);
				}

				xPath = "DUrl";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.DownloadUrl = XML_Decoding(item.InnerText);
					if (FTmp.DownloadUrl == ".") //Platzhalter für dynmaische URLs
					{
						//Aus dem Updatefile...
						FTmp.DownloadUrl = UpdateFound;
					}
				}
				
				xPath = "DFile";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.DFilename = XML_Decoding(item.InnerText);
					// An empty DFile falls back to the FileName already parsed above for this
					// rule.
					if (FTmp.DFilename=="")
					{
						FTmp.DFilename = FTmp.Name;
					}
				}
				
				xPath = "Infotext";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					FTmp.Infotext = XML_Decoding(item.InnerText);
				}
				
				xPath = "DateTimeUTC";
				itemList = theElem.SelectNodes(xPath);
				for (int n=0; n<itemList.Count;n ++)
				{
					XmlNode item = itemList.Item(n);
					string timestring=XML_Decoding(item.InnerText);
					try
					{
						// Unparsable text leaves the current local time as the version date.
						FTmp.VersionDate = System.Convert.ToDateTime(timestring);
					}
					catch
					{
						FTmp.VersionDate=System.DateTime.Now;
						FTmp.VersionDate.ToUniversalTime();
					}
				}
				
				// Adds a boxed copy, so later changes to FTmp do not touch entries already in the
				// list.
				FileList.Add(FTmp);
			}
			
			return true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSyriNor));
			this.SleepTimer = new System.Windows.Forms.Timer(this.components);
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(24, 48);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(472, 24);
			this.lblInfo.TabIndex = 0;
			// 
			// frmSyriNor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 174);
			this.Controls.Add(this.lblInfo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSyriNor";
			this.Text = "Update Installer";
			this.Load += new System.EventHandler(this.frmSyriNor_Load);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the form; all the work starts from its Load event.
			Application.Run(new frmSyriNor());
		}
		/// <summary>
		/// Replaces a fixed set of entity names with their characters, one pass each in this order.
		/// Because &amp;amp; is handled before &amp;lt; and &amp;gt;, a double-encoded &amp;amp;lt;
		/// ends up as &lt;.
		/// </summary>
		public string XML_Decoding(string OrgData)
		{
			string result;
			result=OrgData;
			result = result.Replace("&nbsp;"," ");
			result = result.Replace("&amp;","&");
			result = result.Replace("&apos;","'");
			result = result.Replace("&quot;","\"");
			result = result.Replace("&auml;","ä");
			result = result.Replace("&uuml;","ü");
			result = result.Replace("&ouml;","ö");
			result = result.Replace("&Auml;","Ä");
			result = result.Replace("&Uuml;","Ü");
			result = result.Replace("&Ouml;","Ö");
			result = result.Replace("&szlig;","ß");
			result = result.Replace("&euro;","€");
			result = result.Replace("&copy;","©");
			result = result.Replace("&raquo;","”");
			result = result.Replace("&middot;","·");
			result = result.Replace("&lt;","<");
			result = result.Replace("&gt;",">");
			return result;
		}

		/// <summary>
		/// The whole update runs inside Load, before the form is first shown, and the application
		/// exits as soon as it ends.
		/// </summary>
		private void frmSyriNor_Load(object sender, System.EventArgs e)
		{
			this.StartInstallation();
			this.lblInfo.Text = "Closing the Installer(2)";
			this.lblInfo.Refresh();
			Application.Exit();
		}


		/// <summary>
		/// Reads the data folder from the given settings file, deletes a .dbg file in its Settings
		/// subfolder, and returns a language code. Lookup order: an AutostartSettings/Language
		/// element in this file, then Settings/Language in Settings.xml under the data folder, then
		/// de. Any exception, such as a missing or malformed file, also yields de.
		/// </summary>
		public static string GetLanguageFromSettings(string Filename)
		{
			string DataDir="";
			string DBPath="";
			string Language="";
			try
			{
				System.Xml.XmlDocument UpdateDoc = new System.Xml.XmlDocument();
				UpdateDoc.Load(Filename);
				System.Xml.XmlElement xRoot = UpdateDoc.DocumentElement;
//				execute the XPath
				string xPath = "/ApplicationSettings/System/SystemDataDir";

				System.Xml.XmlNodeList elemList = xRoot.SelectNodes(xPath);

				// When several SystemDataDir elements exist, the last one decides.
				for (int i=0; i < elemList.Count; i++) 
				{
					System.Xml.XmlNode theElem = elemList.Item(i);

					// The placeholder is matched without regard to case and mapped to a subfolder
					// of the local application data folder.
					if (theElem.InnerText.ToLower()=="%%userpath%%")
					{
						DataDir=System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),@"BrameRia\ELVAVIO_Data\");
					}
					else
					{
						DataDir=theElem.InnerText;
					}
						
					
				}
				// DataDir is used as it is, so it must end in a backslash for the Settings path to
				// form correctly.
				DBPath = DataDir + @"Settings\";
				if (System.IO.File.Exists(DBPath + @"Elvavio.dbg"))
				{
					try
					{
						System.IO.File.Delete(DBPath + @"Elvavio.dbg");
					}
					catch
					{
					}
				
				}
				xPath = "/AutostartSettings/Language";
				elemList = xRoot.SelectNodes(xPath);
				int e =0;
				// Returns at the first match, lowercased, so the loop body runs at most once.
				while (e < elemList.Count)
				{
					System.Xml.XmlNode theElem = elemList.Item(e);
					Language=theElem.InnerText;
					return Language.ToLower();
				}

				if (System.IO.File.Exists(DBPath + @"Settings.xml"))
				{
					UpdateDoc.Load(DBPath + @"Settings.xml");
					xPath = "/Settings/Language";
					xRoot = UpdateDoc.DocumentElement;
					System.Xml.XmlNode LangNode;
					LangNode = xRoot.SelectSingleNode(xPath);
					if (LangNode!=null)
					{
						// This value is returned without lowercasing; StartInstallation lowercases
						// it before comparing.
						return LangNode.InnerText;
					}
					else
					{
						return "de"; //Standardsprache
					}
				}

				
				if (Language.Length>0)
				{
					return Language;	
				}
				else
				{
					return "de"; //Standardsprache
				}
				
			}
			catch
			{
				return "de"; //Standardsprache
			}
		}
	}
}
