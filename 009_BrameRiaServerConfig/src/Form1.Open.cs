/*
 * Part of a wizard dialog that loads a server configuration XML file into its controls, keeps
 * dependent controls enabled or disabled to match their checkboxes, edits two string lists, and
 * sets localized captions. btnOpenFile_Click lets the user pick a path and then runs
 * btnOpen_Click. btnOpen_Click reads each setting by tag name into one control, using a fixed
 * default when the tag is absent. It keeps the parsed document in the shared xdoc field. Partway
 * through it enables btnNext and may click it to leave the first page. Assigning Checked during
 * loading raises CheckedChanged only when the value actually changes, so enablement follows the
 * loaded values only through any handlers attached to those events.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Xml;


namespace BrameRia.ServerConfig
{
	/// <summary>
	/// Der Haupt-Dialog der Anwendung.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Enables the labels and inputs for the number length range only while number import is
        /// checked, so the range cannot be edited when numbers are not imported.
        /// </summary>
        private void cboxUseNumbers_CheckedChanged(object sender, System.EventArgs e)
        {
            lbMinLengthNumbers.Enabled = cboxUseNumbers.Checked;
            txtMinLengthNumbers.Enabled = cboxUseNumbers.Checked;
            lbMaxLengthNumbers.Enabled = cboxUseNumbers.Checked;
            txtMaxLengthNumbers.Enabled = cboxUseNumbers.Checked;
        }

        /// <summary>
        /// Makes two groups mutually exclusive: the AD refresh field and its label are enabled only
        /// when the external ACL is off, and the wait checkbox only when it is on.
        /// </summary>
        private void cboxExternAcl_CheckedChanged(object sender, System.EventArgs e)
        {
            txtADRefresh.Enabled = !cboxExternAcl.Checked;
            lbADRefresh.Enabled = !cboxExternAcl.Checked;
            cboxWaitForExtAcl.Enabled = cboxExternAcl.Checked;
        }

        /// <summary>
        /// Only an OK result changes anything; on cancel the filename box and all controls keep
        /// their values.
        /// </summary>
        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilename.Text = openFileDialog1.FileName;
                // Passing null for sender and e works because btnOpen_Click reads neither; it
                // takes the path from txtFilename.
                btnOpen_Click(null, null);
            }
        }

        /// <summary>
        /// Loads the file named in txtFilename. For each setting, the first element with that tag
        /// name at any depth supplies the value, and a missing tag sets the control's default. Any
        /// exception ends the load at that point and shows only its message. This includes a
        /// missing file, malformed XML, a boolean text other than true or false, a number that does
        /// not parse, or a value a control rejects. Controls set before the failure keep their new
        /// values, and later ones keep their old ones.
        /// </summary>
        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            // xdoc is replaced before the try, so after a failed load it holds a new document
            // rather than the previously loaded one.
            xdoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as a referenced DTD or
            // external entities.
            xdoc.XmlResolver = null;
            try
            {
                xdoc.Load(txtFilename.Text);
                // GetElementsByTagName matches the exact, case-sensitive name anywhere in the
                // tree, and only the first match is used, so duplicate tags after the first are
                // ignored.
                XmlNodeList myList = xdoc.GetElementsByTagName("SystemWWWDefaultPort");
                if (myList.Count > 0)
                    txtWWWPort.Text = myList[0].InnerText;
                else
                    txtWWWPort.Text = "80";
                myList = xdoc.GetElementsByTagName("SystemFTPDefaultPort");
                if (myList.Count > 0)
                    txtFTPPort.Text = myList[0].InnerText;
                else
                    txtFTPPort.Text = "21";
                // Convert.ToBoolean accepts only "true" or "false" in any letter case, with
                // surrounding whitespace allowed; text such as "1" or "yes" throws and aborts the
                // rest of the load.
                myList = xdoc.GetElementsByTagName("UseSystemAcl");
                if (myList.Count > 0)
                    cboxUseAcl.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseAcl.Checked = false;
                myList = xdoc.GetElementsByTagName("AclDomain");
                if (myList.Count > 0)
                    txtDomain.Text = myList[0].InnerText;
                else
                    txtDomain.Text = Environment.UserDomainName;
                // An empty or one-character domain is treated as unset; for example, an empty
                // <AclDomain/> gives length 0 and is replaced by the current user's domain name.
                if (txtDomain.Text.Length < 2)
                    txtDomain.Text = Environment.UserDomainName;
                myList = xdoc.GetElementsByTagName("AllowedLogin");
                if (myList.Count > 0)
                {
                    // The value maps 1 to domain only and 2 to local only. Any other integer, such
                    // as 0 or 3, maps to all users, while non-numeric text throws.
                    int tmpAllowed = Convert.ToInt32(myList[0].InnerText);
                    if (tmpAllowed == 1)
                        rbtnDomainOnly.Checked = true;
                    else if (tmpAllowed == 2)
                        rbtnLocalOnly.Checked = true;
                    else
                        rbtnAllUser.Checked = true;
                }
                else
                    rbtnAllUser.Checked = true;
                myList = xdoc.GetElementsByTagName("ADRefresh");
                if (myList.Count > 0)
                {
                    // The exact string "-1" and a missing tag both show the disabled text; any
                    // other content, including "-1" with spaces, is shown unchanged.
                    if (myList[0].InnerText == "-1")
                        txtADRefresh.Text = "deaktiviert";
                    else
                        txtADRefresh.Text = myList[0].InnerText;
                }
                else
                    txtADRefresh.Text = "deaktiviert";
                // Defaults to true when absent, unlike the other ACL flag above, which defaults to
                // false.
                myList = xdoc.GetElementsByTagName("UseExternUserACL"); 
                if (myList.Count > 0)
                    cboxExternAcl.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxExternAcl.Checked = true;
                myList = xdoc.GetElementsByTagName("WaitForExternACL");
                if (myList.Count > 0)
                    cboxWaitForExtAcl.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxWaitForExtAcl.Checked = true;

                myList = xdoc.GetElementsByTagName("IndexFileProperties");
                if (myList.Count > 0)
                    cboxUseFileInfos.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseFileInfos.Checked = false;
                myList = xdoc.GetElementsByTagName("ImportStopWords");
                if (myList.Count > 0)
                    cboxUseStopWords.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseStopWords.Checked = false;
                // Convert.ToDecimal parses using the current culture, so the file's number text is
                // read with the machine's separators.
                myList = xdoc.GetElementsByTagName("MinLengthForWords");
                if (myList.Count > 0)
                    txtMinLength.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMinLength.Value = 3;
                myList = xdoc.GetElementsByTagName("MaxLengthForWords");
                if (myList.Count > 0)
                    txtMaxLength.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMaxLength.Value = 25;
                // The import flag is set before its min and max values; their enabled state
                // depends on this checkbox, not on the order of loading.
                myList = xdoc.GetElementsByTagName("ImportNumbers");
                if (myList.Count > 0)
                    cboxUseNumbers.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseNumbers.Checked = false;
                myList = xdoc.GetElementsByTagName("MinLengthForNumbers");
                if (myList.Count > 0)
                    txtMinLengthNumbers.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMinLengthNumbers.Value = 5;
                myList = xdoc.GetElementsByTagName("MaxLengthForNumbers");
                if (myList.Count > 0)
                    txtMaxLengthNumbers.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMaxLengthNumbers.Value = 15;
                // The defaults below are 1000000 for the raw text size and 30000 for the process
                // timeout.
                myList = xdoc.GetElementsByTagName("MaxAllowedRawTextSize");
                if (myList.Count > 0)
                    txtMaxChars.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMaxChars.Value = 1000000;
                myList = xdoc.GetElementsByTagName("ProcessTimeout");
                if (myList.Count > 0)
                    txtProcessTimeout.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtProcessTimeout.Value = 30000;
                myList = xdoc.GetElementsByTagName("MSGWithStellent");
                if (myList.Count > 0)
                    cboxMsgWithStellent.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxMsgWithStellent.Checked = false;
                // The separators are stored as one pipe-delimited string. For example, "32|;|9"
                // becomes the items "ASCII(dec):32", ";" and "ASCII(dec):9". An empty piece, as in
                // "a||b", becomes an empty item. A pipe can never be an item, because it is the
                // delimiter.
                myList = xdoc.GetElementsByTagName("WordSeperators");
                if (myList.Count > 0)
                {
                    // The list is cleared first so reopening a file replaces the separators rather
                    // than appending to them.
                    chkListBoxWordSeperator.Items.Clear();
                    string s = myList[0].InnerText;
                    char[] splitter = { '|' };
                    string[] tmp = s.Split(splitter);
                    foreach (string t in tmp)
                    {
                        try
                        {
                            // The converted value is discarded; the call only tests whether the
                            // piece is an integer. A FormatException or OverflowException, for
                            // example for "99999999999", sends the piece to the catch, which adds
                            // it literally.
                            Convert.ToInt32(t);
                            chkListBoxWordSeperator.Items.Add("ASCII(dec):" + t);
                        }
                        catch { chkListBoxWordSeperator.Items.Add(t); }
                    }

                }
                else
                    chkListBoxWordSeperator.Items.Clear();
                // The mixed, special character, e-mail and one-digit-word filters all default to
                // on when their tags are missing.
                myList = xdoc.GetElementsByTagName("UseMixedFilter");
                if (myList.Count > 0)
                    cboxUseMixedFilter.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseMixedFilter.Checked = true;
                myList = xdoc.GetElementsByTagName("MixedFilterDigit");
                if (myList.Count > 0)
                    txtMixedFilterDigit.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMixedFilterDigit.Value = 1;
                myList = xdoc.GetElementsByTagName("MixedFilterChar");
                if (myList.Count > 0)
                    txtMixedFilterChar.Value = Convert.ToDecimal(myList[0].InnerText);
                else
                    txtMixedFilterChar.Value = 1;
                myList = xdoc.GetElementsByTagName("UseSpecialCharFilter");
                if (myList.Count > 0)
                    cboxUseSpecialCharFilter.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseSpecialCharFilter.Checked = true;
                myList = xdoc.GetElementsByTagName("UseEmailCleaner");
                if (myList.Count > 0)
                    cboxUseEmailCleaner.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseEmailCleaner.Checked = true;
                myList = xdoc.GetElementsByTagName("UseOneDigitWordFilter");
                if (myList.Count > 0)
                    cboxUseOneDigitWordFilter.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseOneDigitWordFilter.Checked = true;

                myList = xdoc.GetElementsByTagName("WriteErrorToFile");
                if (myList.Count > 0)
                    cboxWriteErrorToFile.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxWriteErrorToFile.Checked = false;
                myList = xdoc.GetElementsByTagName("ProtocolLogOnOff");
                if (myList.Count > 0)
                    cboxProtocolLogOnOff.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxProtocolLogOnOff.Checked = false;
                myList = xdoc.GetElementsByTagName("WriteBridgeParameter");
                if (myList.Count > 0)
                    cboxWriteBridgeParameter.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxWriteBridgeParameter.Checked = false;
                myList = xdoc.GetElementsByTagName("WriteBridgeOutput");
                if (myList.Count > 0)
                    cboxWriteBridgeOutput.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxWriteBridgeOutput.Checked = false;
                // Both indexer log options default to on, while the four log and bridge output
                // options above default to off.
                myList = xdoc.GetElementsByTagName("BuildIndexerProtocol");
                if (myList.Count > 0)
                    cboxBuildIndexerProtocol.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxBuildIndexerProtocol.Checked = true;
                myList = xdoc.GetElementsByTagName("IndexerProtocolOnlyError");
                if (myList.Count > 0)
                    cboxIndexerProtocolOnlyError.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxIndexerProtocolOnlyError.Checked = true;
                
                // Only the children of the first MailService element are read, and each one is
                // matched by name. If the element is missing, only the checkbox is reset, so the
                // four text fields keep whatever they showed before.
                myList = xdoc.GetElementsByTagName("MailService");
                if (myList.Count > 0)
                {
                    // myList is rebound to the child nodes here; it is assigned a fresh result
                    // again before its next use.
                    myList = myList[0].ChildNodes;
                    foreach (XmlNode tmp in myList)
                    {
                        // string.IsInterned returns the interned instance or null. The case labels
                        // are literals and so are interned, which means a matching name still
                        // selects its case. Unknown names, and nodes such as comments, select none
                        // and are skipped.
                        switch (string.IsInterned(tmp.Name))
                        {
                            case "UseMailService":
                                cboxUseMailService.Checked = Convert.ToBoolean(tmp.InnerText);
                                break;
                            case "SmtpMailserver":
                                txtMailServiceSMTPServer.Text = tmp.InnerText;
                                break;
                            case "SmtpMailFrom":
                                txtMailServiceFromMail.Text = tmp.InnerText;
                                break;
                            // The Indexer child fills the target address field and PreText fills
                            // the subject field.
                            case "Indexer":
                                txtMailServiceTargetMail.Text = tmp.InnerText;
                                break;
                            case "PreText":
                                txtMailServiceSubject.Text = tmp.InnerText;
                                break;
                        }
                    }
                }
                else
                    cboxUseMailService.Checked = false;
                myList = xdoc.GetElementsByTagName("UseDiskWatcherName");
                if (myList.Count > 0)
                    cboxUseDiskWatcher.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseDiskWatcher.Checked = false;
                myList = xdoc.GetElementsByTagName("UseBigIndexMode");
                if (myList.Count > 0)
                    cboxUseBigIndexMode.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    cboxUseBigIndexMode.Checked = false;

                // Next must be enabled first, because PerformClick has no effect on a disabled
                // button.
                btnNext.Enabled = true;

                // The click advances the wizard after loading whenever visiblePages is empty or
                // contains 1. The Exchange and customizing settings below are loaded after that
                // page change.
                if ((visiblePages.Count == 0) || (visiblePages.Contains(1)))
                    btnNext.PerformClick();

                // The Exchange settings default to unchecked with empty address and account text.
                myList = xdoc.GetElementsByTagName("ServerExchange");
                if (myList.Count > 0)
                    chkExchangeModul.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    chkExchangeModul.Checked = false;
                myList = xdoc.GetElementsByTagName("RemoteMailServerName");
                if (myList.Count > 0)
                    txtExchangeAddress.Text = myList[0].InnerText;
                else
                    txtExchangeAddress.Text = "";
                myList = xdoc.GetElementsByTagName("RemoteMailUserName");
                if (myList.Count > 0)
                    txtExchangeAccount.Text = myList[0].InnerText;
                else
                    txtExchangeAccount.Text = "";
                // The exact-name match means RemoteMailServerName and RemoteMailUserName are not
                // picked up by this lookup.
                myList = xdoc.GetElementsByTagName("RemoteMail");

                if (myList.Count > 0)
                {
                    txtSharedMailboxes.Items.Clear();
                    // Every child node's InnerText becomes one mailbox entry, in document order.
                    // This includes non-element children such as comments, not only elements.
                    foreach (XmlNode tmp in myList[0].ChildNodes)
                    {
                        txtSharedMailboxes.Items.Add(tmp.InnerText);
                    }
                }
                else
                    txtSharedMailboxes.Items.Clear();
                
                myList = xdoc.GetElementsByTagName("UseCustomerFilter");
                if (myList.Count > 0)
                    chkCustomerFilter.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    chkCustomerFilter.Checked = false;
                myList = xdoc.GetElementsByTagName("UseCustomerPreSplit");
                if (myList.Count > 0)
                    chkPresplit.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    chkPresplit.Checked = false;
                // This tag drives chkPostsplit, while UseCustomerPreSplit above drives
                // chkPresplit.
                myList = xdoc.GetElementsByTagName("UseCustomerPreTransorm");
                if (myList.Count > 0)
                    chkPostsplit.Checked = Convert.ToBoolean(myList[0].InnerText);
                else
                    chkPostsplit.Checked = false;

            }
            catch (Exception ex)
            {
                // Only the message is shown, and nothing is rolled back, so the form can hold a
                // mix of new and old values.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes every checked separator. Checked items are copied out first because removing
        /// entries while enumerating CheckedItems would invalidate that enumeration.
        /// </summary>
        private void btnDeleteWordSeperator_Click(object sender, System.EventArgs e)
        {
            ArrayList aList = new ArrayList(); 
            foreach (string tmp in chkListBoxWordSeperator.CheckedItems)
            {
                aList.Add(tmp);
            }
            foreach (string tmp in aList)
            {
                // Remove deletes the first equal entry. For example, with items "x", "y", "x" and
                // only the second "x" checked, the first "x" is removed and the checked one stays.
                chkListBoxWordSeperator.Items.Remove(tmp);
            }
        }

        private void btnAddWordSeperator_Click(object sender, System.EventArgs e)
        {
            // The entry goes to the top of the list exactly as typed. Empty text is also added,
            // and a typed number gets no "ASCII(dec):" prefix, unlike numbers read by
            // btnOpen_Click.
            chkListBoxWordSeperator.Items.Insert(0, txtAddWordSeperator.Text);
            txtAddWordSeperator.Text = "";
        }

        /// <summary>
        /// Enables the four mail service labels and text fields together, only while the mail
        /// service checkbox is checked.
        /// </summary>
        private void cboxUseMailService_CheckedChanged(object sender, System.EventArgs e)
        {
            lbMailServiceFromMail.Enabled = cboxUseMailService.Checked;
            lbMailServiceSMTPServer.Enabled = cboxUseMailService.Checked;
            lbMailServiceSubject.Enabled = cboxUseMailService.Checked;
            lbMailServiceTargetMail.Enabled = cboxUseMailService.Checked;
            txtMailServiceFromMail.Enabled = cboxUseMailService.Checked;
            txtMailServiceSMTPServer.Enabled = cboxUseMailService.Checked;
            txtMailServiceSubject.Enabled = cboxUseMailService.Checked;
            txtMailServiceTargetMail.Enabled = cboxUseMailService.Checked;
        }
        /// <summary>
        /// Sets each caption from myRM using keys of the form "Header.name" or "StepN.name".
        /// ResourceManager.GetString returns null for a missing key, and a null Text leaves that
        /// control's caption empty.
        /// </summary>
        private void localizeForm()
        {
            lbHeading.Text = myRM.GetString("Header.lbHeading");
            lbSubHeading.Text = myRM.GetString("Header.lbSubHeading");
            btnCancel.Text = myRM.GetString("Header.btnCancel");
            btnNext.Text = myRM.GetString("Header.btnNext");
            btnPrevious.Text = myRM.GetString("Header.btnPrevious");
            btnOk.Text = myRM.GetString("Header.btnOk");
            titleBarStep1.Text = myRM.GetString("Step1.titleBarStep1");
            lbStep1Text1.Text = myRM.GetString("Step1.lbStep1Text1");
            btnOpen.Text = myRM.GetString("Step1.btnOpen");
            btnOpenFile.Text = myRM.GetString("Step1.btnOpenFile");
            titleBarStep2.Text = myRM.GetString("Step2.titleBarStep2");
            lbWebPort.Text = myRM.GetString("Step2.lbWebPort");
            lbFTPPort.Text = myRM.GetString("Step2.lbFTPPort");
            titleBarStep3.Text = myRM.GetString("Step3.titleBarStep3");
            cboxUseAcl.Text = myRM.GetString("Step3.cboxUseAcl");
            lbAllowedLogins.Text = myRM.GetString("Step3.lbAllowedLogins");
            lbADRefresh.Text = myRM.GetString("Step3.lbADRefresh");
            cboxExternAcl.Text = myRM.GetString("Step3.cboxExternAcl");
            cboxWaitForExtAcl.Text = myRM.GetString("Step3.cboxWaitForExtAcl");
            lbStep3Domain.Text = myRM.GetString("Step3.lbStep3Domain");
            rbtnAllUser.Text = myRM.GetString("Step3.rbtnAllUser");
            rbtnDomainOnly.Text = myRM.GetString("Step3.rbtnDomainOnly");
            rbtnLocalOnly.Text = myRM.GetString("Step3.rbtnLocalOnly");
            titleBarStep4.Text = myRM.GetString("Step4.titleBarStep4");
            cboxUseFileInfos.Text = myRM.GetString("Step4.cboxUseFileInfos");
            cboxUseStopWords.Text = myRM.GetString("Step4.cboxUseStopWords");
            lbMaxChars.Text = myRM.GetString("Step4.lbMaxChars");
            lbMinLengthWords.Text = myRM.GetString("Step4.lbMinLengthWords");
            lbMaxLengthWords.Text = myRM.GetString("Step4.lbMaxLengthWords");
            lbProcessTimeout.Text = myRM.GetString("Step4.lbProcessTimeout");
            cboxUseNumbers.Text = myRM.GetString("Step4.cboxUseNumbers");
            lbMinLengthNumbers.Text = myRM.GetString("Step4.lbMinLengthNumbers");
            lbMaxLengthNumbers.Text = myRM.GetString("Step4.lbMaxLengthNumbers");
            titleBarStep5.Text = myRM.GetString("Step5.titleBarStep5");
            lbMsgWithStellent.Text = myRM.GetString("Step5.lbMsgWithStellent");
            cboxMsgWithStellent.Text = myRM.GetString("Step5.cboxMsgWithStellent");
            lbWordSeperators.Text = myRM.GetString("Step5.lbWordSeperators");
            btnDeleteWordSeperator.Text = myRM.GetString("Step5.btnDeleteWordSeperator");
            lbWordSeperatorsDescr.Text = myRM.GetString("Step5.lbWordSeperatorsDescr");
            btnAddWordSeperator.Text = myRM.GetString("Step5.btnAddWordSeperator");
            titleBarStep6.Text = myRM.GetString("Step6.titleBarStep6");
            cboxUseMixedFilter.Text = myRM.GetString("Step6.cboxUseMixedFilter");
            lbMixedFilterDescr.Text = myRM.GetString("Step6.lbMixedFilterDescr");
            lbMixedFilterDigit.Text = myRM.GetString("Step6.lbMixedFilterDigit");
            lbMixedFilterChar.Text = myRM.GetString("Step6.lbMixedFilterChar");
            cboxUseSpecialCharFilter.Text = myRM.GetString("Step6.cboxUseSpecialCharFilter");
            lbUseSpecialCharFilter.Text = myRM.GetString("Step6.lbUseSpecialCharFilter");
            cboxUseEmailCleaner.Text = myRM.GetString("Step6.cboxUseEmailCleaner");
            lbUseEmailCleaner.Text = myRM.GetString("Step6.lbUseEmailCleaner");
            cboxUseOneDigitWordFilter.Text = myRM.GetString("Step6.cboxUseOneDigitWordFilter");
            lbUseOneDigitWordFilter.Text = myRM.GetString("Step6.lbUseOneDigitWordFilter");
            titleBarStep7.Text = myRM.GetString("Step7.titleBarStep7");
            cboxWriteErrorToFile.Text = myRM.GetString("Step7.cboxWriteErrorToFile");
            cboxProtocolLogOnOff.Text = myRM.GetString("Step7.cboxProtocolLogOnOff");
            cboxWriteBridgeParameter.Text = myRM.GetString("Step7.cboxWriteBridgeParameter");
            cboxWriteBridgeOutput.Text = myRM.GetString("Step7.cboxWriteBridgeOutput");
            cboxBuildIndexerProtocol.Text = myRM.GetString("Step7.cboxBuildIndexerProtocol");
            cboxIndexerProtocolOnlyError.Text = myRM.GetString("Step7.cboxIndexerProtocolOnlyError");
            titleBarStep8.Text = myRM.GetString("Step8.titleBarStep8");
            cboxUseMailService.Text = myRM.GetString("Step8.cboxUseMailService");
            lbMailServiceSMTPServer.Text = myRM.GetString("Step8.lbMailServiceSMTPServer");
            lbMailServiceTargetMail.Text = myRM.GetString("Step8.lbMailServiceTargetMail");
            lbMailServiceFromMail.Text = myRM.GetString("Step8.lbMailServiceFromMail");
            lbMailServiceSubject.Text = myRM.GetString("Step8.lbMailServiceSubject");
            titleBarStep9.Text = myRM.GetString("Step9.titleBarStep9");
            cboxUseDiskWatcher.Text = myRM.GetString("Step9.cboxUseDiskWatcher");
            lbUseDiskWatcher.Text = myRM.GetString("Step9.lbUseDiskWatcher");
            cboxUseBigIndexMode.Text = myRM.GetString("Step9.cboxUseBigIndexMode");
            lbUseBigIndexMode.Text = myRM.GetString("Step9.lbUseBigIndexMode");
            titleBarStep10.Text = myRM.GetString("Step10.titleBarStep10");
            chkExchangeModul.Text = myRM.GetString("Step10.chkExchangeModul");
            lbExchangeAddress.Text = myRM.GetString("Step10.lbExchangeAddress");
            lbExchangeAccount.Text = myRM.GetString("Step10.lbExchangeAccount");
            lbSharedMailboxes.Text = myRM.GetString("Step10.lbSharedMailboxes");
            lbSharedMailboxDescr.Text = myRM.GetString("Step10.lbSharedMailboxDescr");
            btnAddSharedMailbox.Text = myRM.GetString("Step10.btnAddSharedMailbox");
            btnDeleteSharedMailbox.Text = myRM.GetString("Step10.btnDeleteSharedMailbox");
            titleBarStep11.Text = myRM.GetString("Step11.titleBarStep11");
            lbCustomizingDescr.Text = myRM.GetString("Step11.lbCustomizingDescr");
            chkCustomerFilter.Text = myRM.GetString("Step11.chkCustomerFilter");
            chkPresplit.Text = myRM.GetString("Step11.chkPresplit");
            chkPostsplit.Text = myRM.GetString("Step11.chkPostsplit");
            lbCustomerFilter.Text = myRM.GetString("Step11.lbCustomerFilter");
            lbPresplit.Text = myRM.GetString("Step11.lbPresplit");
            lbPostsplit.Text = myRM.GetString("Step11.lbPostsplit");
        }

        /// <summary>
        /// Enables all Exchange address, account and shared mailbox controls only while the
        /// Exchange module checkbox is checked.
        /// </summary>
        private void chkExchangeModul_CheckedChanged(object sender, System.EventArgs e)
        {
            lbExchangeAddress.Enabled = chkExchangeModul.Checked;
            txtExchangeAddress.Enabled = chkExchangeModul.Checked;
            lbExchangeAccount.Enabled = chkExchangeModul.Checked;
            txtExchangeAccount.Enabled = chkExchangeModul.Checked;
            lbSharedMailboxes.Enabled = chkExchangeModul.Checked;
            txtSharedMailboxes.Enabled = chkExchangeModul.Checked;
            btnDeleteSharedMailbox.Enabled = chkExchangeModul.Checked;
            btnAddSharedMailbox.Enabled = chkExchangeModul.Checked;
            txtAddSharedMailbox.Enabled = chkExchangeModul.Checked;
            lbSharedMailboxDescr.Enabled = chkExchangeModul.Checked;
        }

        /// <summary>
        /// Removes every checked shared mailbox, copying the checked items first for the same
        /// reason as the separator delete. Equal duplicates are removed first-match first.
        /// </summary>
        private void btnDeleteSharedMailbox_Click(object sender, System.EventArgs e)
        {
            ArrayList aList = new ArrayList();
            foreach (string tmp in txtSharedMailboxes.CheckedItems)
            {
                aList.Add(tmp);
            }
            foreach (string tmp in aList)
            {
                txtSharedMailboxes.Items.Remove(tmp);
            }

        }

        /// <summary>
        /// Inserts the typed mailbox at the top without any check, so an empty or duplicate entry
        /// can be added, and then clears the input.
        /// </summary>
        private void btnAddSharedMailbox_Click(object sender, System.EventArgs e)
        {
            txtSharedMailboxes.Items.Insert(0, txtAddSharedMailbox.Text);
            txtAddSharedMailbox.Text = "";

        }

        /// <summary>
        /// Enables the digit and character count inputs of the mixed filter, with their labels,
        /// only while that filter is checked.
        /// </summary>
        private void cboxUseMixedFilter_CheckedChanged(object sender, System.EventArgs e)
        {
            lbMixedFilterChar.Enabled = cboxUseMixedFilter.Checked;
            txtMixedFilterChar.Enabled = cboxUseMixedFilter.Checked;
            lbMixedFilterDigit.Enabled = cboxUseMixedFilter.Checked;
            txtMixedFilterDigit.Enabled = cboxUseMixedFilter.Checked;
        }
	}
}
