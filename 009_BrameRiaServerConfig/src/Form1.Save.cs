/*
 * Copies the settings entered on this multi-page form into the XML configuration document held in
 * the form's xdoc field, saves that document to the path typed in txtFilename, and closes the
 * form. Each setting is found by element name anywhere in the document. An existing element has
 * its text overwritten. A missing one is created and appended under the System,
 * ImportDefaultParameter, AutostartSettings or ApplicationSettings element. The Next and Previous
 * handlers move a 1-based step counter through the tab pages and switch the navigation buttons so
 * that OK is enabled only on the last step. A checkbox handler ties the domain input to the ACL
 * option.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace BrameRia.ServerConfig
{
	public partial class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs one lookup-then-write block per setting, in a fixed order, and only then saves.
        /// Nothing reaches disk until every block has run, so an exception in any block leaves the
        /// file untouched. GetElementsByTagName searches the whole document, so only the first
        /// element with a given name is updated, whatever its parent is. The create branch takes
        /// item [0] of the parent section's list and appends to it, so it relies on that section
        /// already being in the document.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Update-or-create pattern, repeated for the settings below: if an element with this
            // name exists, replace its text with the control's current value; otherwise build the
            // element and add it to its section.
            XmlNodeList xNodeList = xdoc.GetElementsByTagName("SystemWWWDefaultPort");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtWWWPort.Text;
            }
            else
            {
                // New elements go at the end of the first System element's child list, after any
                // children already there.
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "SystemWWWDefaultPort", "");
                xNode.InnerText = txtWWWPort.Text;
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("SystemFTPDefaultPort");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtFTPPort.Text;
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "SystemFTPDefaultPort", "");
                xNode.InnerText = txtFTPPort.Text;
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseSystemAcl");
            if (xNodeList.Count > 0)
            {
                // Checkbox states are stored with bool.ToString, so the element text becomes
                // "True" or "False".
                xNodeList[0].InnerText = cboxUseAcl.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseSystemAcl", "");
                xNode.InnerText = cboxUseAcl.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("AclDomain");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtDomain.Text;
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "AclDomain", "");
                xNode.InnerText = txtDomain.Text;
                xNode2.AppendChild(xNode);
            }

            // The login mode radio buttons are stored as a number: 0 when rbtnAllUser is checked,
            // 1 when rbtnDomainOnly is checked, and 2 otherwise. No third button is read; 2 covers
            // every case where neither of the first two is checked.
            xNodeList = xdoc.GetElementsByTagName("AllowedLogin");
            if (xNodeList.Count > 0)
            {
                if (rbtnAllUser.Checked == true)
                {
                    xNodeList[0].InnerText = "0";
                }
                else
                {
                    if (rbtnDomainOnly.Checked == true)
                    {
                        xNodeList[0].InnerText = "1";
                    }
                    else
                    {
                        xNodeList[0].InnerText = "2";
                    }
                }
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "AllowedLogin", "");
                if (rbtnAllUser.Checked == true)
                {
                    xNode.InnerText = "0";
                }
                else
                {
                    if (rbtnDomainOnly.Checked == true)
                    {
                        xNode.InnerText = "1";
                    }
                    else
                    {
                        xNode.InnerText = "2";
                    }
                }
                xNode2.AppendChild(xNode);
            }

            // The literal text "deaktiviert" in the refresh box is stored as "-1". Any other text,
            // including an empty box, is written as typed, with no check that it is a number.
            xNodeList = xdoc.GetElementsByTagName("ADRefresh");
            if (xNodeList.Count > 0)
            {
                if (txtADRefresh.Text == "deaktiviert")
                {
                    xNodeList[0].InnerText = "-1";
                }
                else
                {
                    xNodeList[0].InnerText = txtADRefresh.Text;
                }
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ADRefresh", "");
                if (txtADRefresh.Text == "deaktiviert")
                {
                    xNode.InnerText = "-1";
                }
                else
                {
                    xNode.InnerText = txtADRefresh.Text;
                }
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseExternUserACL");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxExternAcl.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseExternUserACL", "");
                xNode.InnerText = cboxExternAcl.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("WaitForExternACL");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxWaitForExtAcl.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "WaitForExternACL", "");
                xNode.InnerText = cboxWaitForExtAcl.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            // From this setting on, missing elements are created under the first
            // ImportDefaultParameter element rather than under System. Creating one therefore
            // requires that section to exist.
            xNodeList = xdoc.GetElementsByTagName("IndexFileProperties");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseFileInfos.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "IndexFileProperties", "");
                xNode.InnerText = cboxUseFileInfos.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("ImportStopWords");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseStopWords.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ImportStopWords", "");
                xNode.InnerText = cboxUseStopWords.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MinLengthForWords");
            if (xNodeList.Count > 0)
            {
                // The numeric controls write their Value through ToString, so the element holds
                // that number's text form rather than the raw text of the control.
                xNodeList[0].InnerText = txtMinLength.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MinLengthForWords", "");
                xNode.InnerText = txtMinLength.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MaxLengthForWords");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMaxLength.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MaxLengthForWords", "");
                xNode.InnerText = txtMaxLength.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("ImportNumbers");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseNumbers.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ImportNumbers", "");
                xNode.InnerText = cboxUseNumbers.Checked.ToString();
                xNode2.AppendChild(xNode);
            }
			
            xNodeList = xdoc.GetElementsByTagName("MinLengthForNumbers");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMinLengthNumbers.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MinLengthForNumbers", "");
                xNode.InnerText = txtMinLengthNumbers.Value.ToString();
                xNode2.AppendChild(xNode);
            }
			
            xNodeList = xdoc.GetElementsByTagName("MaxLengthForNumbers");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMaxLengthNumbers.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MaxLengthForNumbers", "");
                xNode.InnerText = txtMaxLengthNumbers.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MaxAllowedRawTextSize");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMaxChars.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MaxAllowedRawTextSize", "");
                xNode.InnerText = txtMaxChars.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("ProcessTimeout");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtProcessTimeout.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ProcessTimeout", "");
                xNode.InnerText = txtProcessTimeout.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MSGWithStellent");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxMsgWithStellent.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MSGWithStellent", "");
                xNode.InnerText = cboxMsgWithStellent.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            // Builds one pipe-separated string from every item in the separator list. Each item is
            // cast to string. Items are written whether or not they are checked.
            xNodeList = xdoc.GetElementsByTagName("WordSeperators");
            if (xNodeList.Count > 0)
            {
                // Clears the old value first, because the loop below appends to InnerText and
                // would otherwise extend the previous list.
                xNodeList[0].InnerText = "";
                for (int iCount = 0; iCount < chkListBoxWordSeperator.Items.Count; ++iCount)
                {
                    // Items that begin with "ASCII" contribute only the text after their first
                    // colon. All other items are copied whole.
                    if (((string)chkListBoxWordSeperator.Items[iCount]).StartsWith("ASCII"))
                    {
                        // If an "ASCII" item has no colon, IndexOf returns -1 and Substring(0)
                        // keeps the whole item. For example, "ASCII:ab" contributes "ab" and a
                        // plain ";" contributes ";", so the list gives "ab|;|" before trimming.
                        xNodeList[0].InnerText = xNodeList[0].InnerText + ((string)chkListBoxWordSeperator.Items[iCount]).Substring(((string)chkListBoxWordSeperator.Items[iCount]).IndexOf(":") + 1) + "|";
                    }
                    else
                    {
                        xNodeList[0].InnerText = xNodeList[0].InnerText + ((string)chkListBoxWordSeperator.Items[iCount]) + "|";
                    }
                }
                // TrimEnd removes every trailing pipe, not just the last one. With the example
                // above the stored value is "ab|;". An empty list stores an empty string.
                xNodeList[0].InnerText = xNodeList[0].InnerText.TrimEnd(new Char[] { '|' });
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "WordSeperators", "");
                // Same joining rules as the existing-element branch. A freshly created node starts
                // with empty text, so no reset is needed before the loop.
                for (int iCount = 0; iCount < chkListBoxWordSeperator.Items.Count; ++iCount)
                {
                    if (((string)chkListBoxWordSeperator.Items[iCount]).StartsWith("ASCII"))
                    {
                        xNode.InnerText = xNode.InnerText + ((string)chkListBoxWordSeperator.Items[iCount]).Substring(((string)chkListBoxWordSeperator.Items[iCount]).IndexOf(":") + 1) + "|";
                    }
                    else
                    {
                        xNode.InnerText = xNode.InnerText + ((string)chkListBoxWordSeperator.Items[iCount]) + "|";
                    }
                }
                xNode.InnerText = xNode.InnerText.TrimEnd(new Char[] { '|' });
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseMixedFilter");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseMixedFilter.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseMixedFilter", "");
                xNode.InnerText = cboxUseMixedFilter.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MixedFilterDigit");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMixedFilterDigit.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MixedFilterDigit", "");
                xNode.InnerText = txtMixedFilterDigit.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("MixedFilterChar");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtMixedFilterChar.Value.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MixedFilterChar", "");
                xNode.InnerText = txtMixedFilterChar.Value.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseSpecialCharFilter");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseSpecialCharFilter.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseSpecialCharFilter", "");
                xNode.InnerText = cboxUseSpecialCharFilter.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseEmailCleaner");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseEmailCleaner.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseEmailCleaner", "");
                xNode.InnerText = cboxUseEmailCleaner.Checked.ToString();
                xNode2.AppendChild(xNode);
            }
			
            xNodeList = xdoc.GetElementsByTagName("UseOneDigitWordFilter");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseOneDigitWordFilter.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseOneDigitWordFilter", "");
                xNode.InnerText = cboxUseOneDigitWordFilter.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("WriteErrorToFile");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxWriteErrorToFile.Checked.ToString();
            }
            else
            {
                // This setting is the only one whose missing element is created under the first
                // AutostartSettings element.
                XmlNode xNode2 = xdoc.GetElementsByTagName("AutostartSettings")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "WriteErrorToFile", "");
                xNode.InnerText = cboxWriteErrorToFile.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("ProtocolLogOnOff");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxProtocolLogOnOff.Checked.ToString();
            }
            else
            {
                // The logging and bridge settings here go back to creating missing elements under
                // System.
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ProtocolLogOnOff", "");
                xNode.InnerText = cboxProtocolLogOnOff.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("WriteBridgeParameter");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxWriteBridgeParameter.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "WriteBridgeParameter", "");
                xNode.InnerText = cboxWriteBridgeParameter.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("WriteBridgeOutput");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxWriteBridgeOutput.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "WriteBridgeOutput", "");
                xNode.InnerText = cboxWriteBridgeOutput.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("BuildIndexerProtocol");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxBuildIndexerProtocol.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "BuildIndexerProtocol", "");
                xNode.InnerText = cboxBuildIndexerProtocol.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("IndexerProtocolOnlyError");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxIndexerProtocolOnlyError.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "IndexerProtocolOnlyError", "");
                xNode.InnerText = cboxIndexerProtocolOnlyError.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            // The mail settings are a group. When the MailService element exists, its direct
            // children are updated by name. When it does not, the whole group is built from
            // scratch.
            xNodeList = xdoc.GetElementsByTagName("MailService");
            if (xNodeList.Count > 0)
            {
                // xNodeList is reused to hold the children of the first MailService element. The
                // later blocks reassign it before use.
                xNodeList = xNodeList[0].ChildNodes;
                for (int iCount = 0; iCount < xNodeList.Count; ++iCount)
                {
                    // Only children already present are updated. A child named in the cases below
                    // that is missing from the file is not added in this branch.
                    switch (xNodeList[iCount].Name)
                    {
                        case "UseMailService":
                            xNodeList[iCount].InnerText = cboxUseMailService.Checked.ToString();
                            break;
                        case "SmtpMailserver":
                            xNodeList[iCount].InnerText = txtMailServiceSMTPServer.Text;
                            break;
                        case "SmtpMailFrom":
                            xNodeList[iCount].InnerText = txtMailServiceFromMail.Text;
                            break;
                        // These six children all receive the same recipient text from
                        // txtMailServiceTargetMail.
                        case "Stop":
                        case "Start":
                        case "Backup":
                        case "UserLimit":
                        case "Default":
                        case "Indexer":
                            xNodeList[iCount].InnerText = txtMailServiceTargetMail.Text;
                            break;
                        case "PreText":
                            xNodeList[iCount].InnerText = txtMailServiceSubject.Text;
                            break;
                        // Children with any other name are left as they are.
                        default:
                            break;
                    }
                }
            }
            else
            {
                // The new group is attached under the first ApplicationSettings element. It always
                // gets all nine children in this order, with the six recipient elements sharing
                // one value.
                XmlNode xNode2 = xdoc.GetElementsByTagName("ApplicationSettings")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "MailService", "");
                XmlNode xNode3 = xdoc.CreateNode(XmlNodeType.Element, "UseMailService", "");
                xNode3.InnerText = cboxUseMailService.Checked.ToString();
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "SmtpMailserver", "");
                xNode3.InnerText = txtMailServiceSMTPServer.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "SmtpMailFrom", "");
                xNode3.InnerText = txtMailServiceFromMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Stop", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Start", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Backup", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "UserLimit", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Default", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Indexer", "");
                xNode3.InnerText = txtMailServiceTargetMail.Text;
                xNode.AppendChild(xNode3);
                xNode3 = xdoc.CreateNode(XmlNodeType.Element, "PreText", "");
                xNode3.InnerText = txtMailServiceSubject.Text;
                xNode.AppendChild(xNode3);
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseDiskWatcherName");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseDiskWatcher.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseDiskWatcherName", "");
                xNode.InnerText = cboxUseDiskWatcher.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseBigIndexMode");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = cboxUseBigIndexMode.Checked.ToString();
            }
            else
            {
                // UseBigIndexMode and the Exchange-related settings that follow create their
                // missing elements under System again.
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseBigIndexMode", "");
                xNode.InnerText = cboxUseBigIndexMode.Checked.ToString();
                xNode2.AppendChild(xNode);
            }
			
            // ExchangeModul
            xNodeList = xdoc.GetElementsByTagName("ServerExchange");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = chkExchangeModul.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "ServerExchange", "");
                xNode.InnerText = chkExchangeModul.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("RemoteMailServerName");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtExchangeAddress.Text;
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "RemoteMailServerName", "");
                xNode.InnerText = txtExchangeAddress.Text;
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("RemoteMailUserName");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = txtExchangeAccount.Text;
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "RemoteMailUserName", "");
                xNode.InnerText = txtExchangeAccount.Text;
                xNode2.AppendChild(xNode);
            }

            // The shared mailbox list is stored as repeated Shared child elements, not as a single
            // text value.
            xNodeList = xdoc.GetElementsByTagName("RemoteMail");
            if (xNodeList.Count > 0)
            {
                // On an element, RemoveAll drops all existing children and attributes, so the
                // saved list matches the list box exactly. An empty list box leaves RemoteMail
                // empty.
                xNodeList[0].RemoveAll();
                // The foreach casts each list box item to string, so every item must be a string.
                foreach (string Shared in txtSharedMailboxes.Items)
                {
                    XmlNode xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Shared", "");
                    xNode3.InnerText = Shared;
                    xNodeList[0].AppendChild(xNode3);
                }
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("System")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "RemoteMail", "");
                // Builds the same Shared children on a new RemoteMail element before attaching it,
                // so the element enters the document already filled.
                foreach(string Shared in txtSharedMailboxes.Items) {
                    XmlNode xNode3 = xdoc.CreateNode(XmlNodeType.Element, "Shared", "");
                    xNode3.InnerText = Shared;
                    xNode.AppendChild(xNode3);
                }
                xNode2.AppendChild(xNode);
            }


            xNodeList = xdoc.GetElementsByTagName("UseCustomerFilter");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = chkCustomerFilter.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseCustomerFilter", "");
                xNode.InnerText = chkCustomerFilter.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            xNodeList = xdoc.GetElementsByTagName("UseCustomerPreSplit");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = chkPresplit.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseCustomerPreSplit", "");
                xNode.InnerText = chkPresplit.Checked.ToString();
                xNode2.AppendChild(xNode);
            }

            // The element UseCustomerPreTransorm is written from the state of chkPostsplit.
            xNodeList = xdoc.GetElementsByTagName("UseCustomerPreTransorm");
            if (xNodeList.Count > 0)
            {
                xNodeList[0].InnerText = chkPostsplit.Checked.ToString();
            }
            else
            {
                XmlNode xNode2 = xdoc.GetElementsByTagName("ImportDefaultParameter")[0];
                XmlNode xNode = xdoc.CreateNode(XmlNodeType.Element, "UseCustomerPreTransorm", "");
                xNode.InnerText = chkPostsplit.Checked.ToString();
                xNode2.AppendChild(xNode);
            }


            // Only the save is guarded. The XML edits above are made in memory and are kept in
            // xdoc whether or not the write succeeds.
            try
            {
                // Writes the whole document to the file named in the txtFilename box. On success,
                // a confirmation text looked up under the key "SaveOK" is shown.
                xdoc.Save(txtFilename.Text);
                MessageBox.Show(myRM.GetString("SaveOK"), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // On failure, only the exception message is shown. The method then goes on and
                // closes the form anyway.
                MessageBox.Show(ex.Message);
            }
            // Reached after both success and failure, so OK always ends the dialog. Unsaved
            // changes are lost if the write failed.
            this.Close();
        }

		/// <summary>
		/// Moves forward one wizard step. _iActStepPos is 1-based and runs from 1 to _STEP_COUNT;
		/// the tab index is one less. For example, with three steps, going from step 2 to step 3
		/// selects tab 2, disables Next and enables OK.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// At the last step nothing moves, but the counter label below is still refreshed.
			if ( _iActStepPos < _STEP_COUNT ) 
			{
				_iActStepPos++;
				tabControl.SelectedIndex = _iActStepPos - 1;
				// The new page is also brought to the front in z-order, besides being selected in
				// the tab control.
				tabControl.TabPages[_iActStepPos - 1].BringToFront();
				if ( _iActStepPos == _STEP_COUNT )
				{
					btnPrevious.Enabled = true;
					btnNext.Enabled = false;
					btnOk.Enabled = true;
				}
				// Any forward move leaves at least one earlier step, so Previous is enabled on
				// every branch.
				btnPrevious.Enabled = true;
			}

			// Shows progress as "current / total", for example "2 / 3".
			lbSteps.Text = _iActStepPos.ToString() + " / " + _STEP_COUNT.ToString();		
		}

		/// <summary>
		/// Moves back one step and mirrors btnNext_Click. Leaving the last step re-enables Next and
		/// disables OK, and reaching step 1 also disables Previous.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// At step 1 the counter does not change. Only the label is rewritten.
			if ( _iActStepPos > 1 ) 
			{
				_iActStepPos--;
				tabControl.SelectedIndex = _iActStepPos - 1;
				tabControl.TabPages[_iActStepPos - 1].BringToFront();
				// After any move back, the position is below _STEP_COUNT, so this block runs on
				// every move and OK is turned off.
				if ( _iActStepPos < _STEP_COUNT  )
				{
					btnPrevious.Enabled = true;
					btnNext.Enabled = true;
					btnOk.Enabled = false;
				}
				// Checked after the block above, so on the first step these settings win and
				// Previous ends up disabled.
				if ( _iActStepPos == 1)
				{
					btnPrevious.Enabled = false;
					btnNext.Enabled = true;
					btnOk.Enabled = false;
				}
			}
			lbSteps.Text = _iActStepPos.ToString() + " / " + _STEP_COUNT.ToString();		
		}

		/// <summary>
		/// Keeps the domain label and text box enabled only while the ACL checkbox is checked. The
		/// domain text is still saved when the box is disabled.
		/// </summary>
		private void cboxUseAcl_CheckedChanged(object sender, System.EventArgs e)
		{
			lbStep3Domain.Enabled = cboxUseAcl.Checked;
			txtDomain.Enabled = cboxUseAcl.Checked;
		}

	}
}
