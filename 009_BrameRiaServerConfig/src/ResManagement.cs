/*
 * Loads a table of interface strings from a language XML file under the application's Language
 * folder and serves them by tag name. The constructor fills slTexte once from the children of the
 * LanguageFile root. GetString falls back to the English file, which it loads lazily into ENXmlDoc
 * on first need. Gaps it finds are written back into both files as #####MISSING##### entries.
 */
namespace BrameRia.ServerConfig
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public class ResManagement
    {
        private string EnFilename;
        private XmlDocument ENXmlDoc = null;
        private string filename;
        private XmlDocument XMLDoc;
        public Hashtable slTexte = new Hashtable();
        public string TheLanguage;

        /// <summary>
        /// If the requested language file cannot be opened, the English file is read instead; a
        /// failure there is not caught and escapes the constructor. If the XML fails to load, the
        /// error goes to the console and slTexte keeps whatever was added before the failure.
        /// </summary>
        public ResManagement(string language)
        {
            this.TheLanguage = language;
            string str = Application.StartupPath;
            // Removes a trailing "\en" (three characters) so both file paths resolve against the
            // parent folder.
            if (str.ToLower().EndsWith(@"\en"))
            {
                str = str.Substring(0, str.Length - 3);
            }
            // For example, "de" gives "...\Language\DEConfigStrings.xml".
            this.filename = str + @"\Language\" + language.ToUpper() + "ConfigStrings.xml";
            this.EnFilename = str + @"\Language\ENConfigStrings.xml";
            this.XMLDoc = new XmlDocument();
            this.XMLDoc.XmlResolver = null;
            StreamReader reader = null;
            try
            {
                reader = File.OpenText(this.filename);
            }
            catch (Exception)
            {
                reader = File.OpenText(this.EnFilename);
            }
            string xml = reader.ReadToEnd();
            reader.Close();
            try
            {
                this.XMLDoc.LoadXml(xml);
                XmlElement documentElement = this.XMLDoc.DocumentElement;
                XmlNodeList list = documentElement.SelectNodes("/LanguageFile");
                if (list.Count > 0)
                {
                    XmlNodeList childNodes = list[0].ChildNodes;
                    for (int i = 0; i < childNodes.Count; i++)
                    {
                        XmlNode node = childNodes.Item(i);
                        string str2 = node.Name;
                        string str3 = node.InnerText;
                        // Comment nodes are skipped so they never become keys.
                        if (str2 != "#comment")
                        {
                            try
                            {
                                // Hashtable.Add throws on a repeated tag name, and the empty catch
                                // drops it, so the first occurrence wins.
                                this.slTexte.Add(str2, str3);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Returns the localized text, else the English text, else an empty string; every exception
        /// is swallowed.
        /// </summary>
        public string GetString(string tagname)
        {
            string str = "";
            try
            {
                try
                {
                    str = (string)this.slTexte[tagname];
                    // A key that is not in the table yields null, and the StartsWith call on it
                    // throws, so unknown keys also reach the fallback below.
                    if (str.StartsWith("#####MISSING#####"))
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    // str2 keeps the original local value so the code below can tell whether this
                    // key was already flagged.
                    string str2 = str;
                    if (str2 == null)
                    {
                        str2 = "";
                    }
                    if (this.ENXmlDoc == null)
                    {
                        this.ENXmlDoc = new XmlDocument();
                        this.ENXmlDoc.XmlResolver = null;
                        StreamReader reader = File.OpenText(this.EnFilename);
                        string xml = reader.ReadToEnd();
                        reader.Close();
                        this.ENXmlDoc.LoadXml(xml);
                    }
                    try
                    {
                        // An absent tag makes the indexer yield null, and reading InnerText then
                        // throws into the catch below.
                        str = this.ENXmlDoc.GetElementsByTagName(tagname)[0].InnerText;
                        if (str.StartsWith("#####MISSING#####"))
                        {
                            str = "";
                        }
                    }
                    catch (Exception)
                    {
                        str = "";
                        // A marker element is added to the English file, so later lookups of this
                        // key find it there and return an empty string.
                        XmlNode newChild = this.ENXmlDoc.CreateNode(XmlNodeType.Element, tagname, "");
                        newChild.InnerText = "#####MISSING#####";
                        this.ENXmlDoc.GetElementsByTagName("LanguageFile")[0].AppendChild(newChild);
                        this.ENXmlDoc.Save(this.EnFilename);
                    }
                    try
                    {
                        // Example: a key that is absent locally and has the English text "Server"
                        // is saved as "#####MISSING#####Server". A second call sees that prefix in
                        // str2 and writes nothing more, but still returns the English text.
                        if (!str2.StartsWith("#####MISSING#####"))
                        {
                            XmlNode node2 = this.XMLDoc.CreateNode(XmlNodeType.Element, tagname, "");
                            node2.InnerText = "#####MISSING#####" + str;
                            this.XMLDoc.GetElementsByTagName("LanguageFile")[0].AppendChild(node2);
                            // slTexte keeps the marker, so later calls for the key do not append
                            // it again.
                            this.slTexte[tagname] = node2.InnerText;
                            this.XMLDoc.Save(this.filename);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return str;
        }
    }
}
