/*
 * Loads one language's string table from an XML file in the Language folder under the startup
 * path, keyed by the name of each child element of LanguageFile. GetString falls back to the
 * English file, which is loaded lazily once. It records gaps by appending elements whose text
 * starts with #####MISSING##### and saving the files, so missing entries show up in both files.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
namespace BrameRia.MivaBex
{
	public class ResManagement
	{
		public Hashtable slTexte = new Hashtable();
		private string EnFilename;
		private XmlDocument XMLDoc;
		private XmlDocument ENXmlDoc = null;
		private string filename;
		public string TheLanguage;

		public ResManagement(string language, string module)
		{
			TheLanguage = language;
			string path = System.Windows.Forms.Application.StartupPath;
			// A startup folder ending in \en is replaced by its parent; 3 is the length of \en.
			if(path.ToLower().EndsWith("\\en"))
				path = path.Substring(0, path.Length - 3);
			// For language "de" and module "Main" this gives Language\DEmainStrings.xml.
			filename = path + "\\Language\\" + language.ToUpper () + module.ToLower () + "Strings.xml";
			EnFilename = path + "\\Language\\EN" + module.ToLower () + "Strings.xml";
            			
			// Read Xml
			XMLDoc = new XmlDocument ();
			XMLDoc.XmlResolver = null;
			StreamReader sr;
			try
			{
				sr = File.OpenText (filename);
			}
			catch(Exception)
			{
				// If the language file cannot be opened, the English file is read instead; a
				// failure there leaves the constructor through an exception.
				sr = File.OpenText (EnFilename);
			}
			string xmlFile = sr.ReadToEnd ();
			sr.Close ();
			
			try
			{
				XMLDoc.LoadXml (xmlFile);
				XmlElement root = XMLDoc.DocumentElement;
				
				XmlNodeList MenuNode = root.SelectNodes ("/LanguageFile");
				if(MenuNode.Count > 0)
				{
					XmlNodeList nl = MenuNode [0].ChildNodes;
					for(int i = 0; i < nl.Count; i++)
					{
						XmlNode no = nl.Item (i);
						string key = no.Name;
						string value = no.InnerText;
						if(key != "#comment")
						{
							try
							{
								// Duplicate element names make Add throw, and the first value is
								// kept.
								slTexte.Add (key, value);
							}
							catch(Exception)
							{
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine ("Exception: " + ex.Message);
			}
		}
		
		public string GetString (string tagname)
		{
			string result = "";
			try
			{
				try
				{
					result = (string) slTexte[tagname];
					// An unknown key yields null, and the NullReferenceException thrown here sends
					// it into the fallback, as does an entry that is already marked.
					if(result.StartsWith("#####MISSING#####"))
						throw new Exception ();
				}
				catch (Exception)
				{
					string oldresult = result;
					if(oldresult == null)
						oldresult = "";
					if(ENXmlDoc == null)
					{
						ENXmlDoc = new XmlDocument ();
						ENXmlDoc.XmlResolver = null;
						StreamReader sr = File.OpenText (EnFilename);
						string xmlFile = sr.ReadToEnd ();
						sr.Close ();
						ENXmlDoc.LoadXml (xmlFile);
					}

					try
					{
						result = ENXmlDoc.GetElementsByTagName (tagname) [0].InnerText;
						if(result.StartsWith("#####MISSING#####"))
							result="";
					}
					catch (Exception)
					{
						result = "";
						XmlNode nd = ENXmlDoc.CreateNode (XmlNodeType.Element, tagname, "");
						nd.InnerText = "#####MISSING#####";
						ENXmlDoc.GetElementsByTagName ("LanguageFile")[0].AppendChild (nd);
						ENXmlDoc.Save (EnFilename);
					}

					try
					{
						// An entry that is already marked is not appended again. Because slTexte
						// receives the marked text, later calls for the same key skip this write.
						if(!oldresult.StartsWith ("#####MISSING#####"))
						{
							XmlNode nd = XMLDoc.CreateNode (XmlNodeType.Element, tagname, "");
							nd.InnerText = "#####MISSING#####" + result;
							XMLDoc.GetElementsByTagName ("LanguageFile")[0].AppendChild (nd);
							slTexte[tagname] = nd.InnerText;
							XMLDoc.Save (filename);
						}
					}
					catch
					{
					}
				}
			}
			catch {}
			
			return result;
		}
	}
}
