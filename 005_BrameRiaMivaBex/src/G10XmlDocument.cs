/*
 * An XmlDocument that reads files protected by CypherXML without the caller noticing: local files
 * and XML strings pass through DecodeString with no password check, while http and https addresses
 * load directly. LoadXml ignores decode errors and parses the string as given.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace BrameRia.MivaBex
{
	public class G10XmlDocument : XmlDocument
	{
		public override void Load(string filename)
		{
			if (filename.ToLower().StartsWith("http://") || filename.ToLower().StartsWith("https://"))
			{
				base.Load(filename);
			}
			else
			{
				StreamReader SR = File.OpenText(filename);
				string XMLFile = SR.ReadToEnd();
				SR.Close();

				XMLFile = CypherXML.DecodeString(XMLFile, null);

				base.LoadXml(XMLFile);
			}
		}

        public override void LoadXml(string xml)
        {
            try
            {
                xml = CypherXML.DecodeString(xml, null);
            }
            catch (Exception)
            {
            }
            

            base.LoadXml(xml);
        }

        public override void Save(string filename)
        {
            // The password is read before base.Save overwrites the file with plain XML, because
            // after that no password could be recovered to protect it again.
            string password = CypherXML.ExtractPassword(filename);
            base.Save(filename);
            if (password != null)
                CypherXML.EncodeFile(filename, password);
        }
	}
}
