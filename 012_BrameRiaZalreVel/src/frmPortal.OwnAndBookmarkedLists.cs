/*
 * Backs two owner-drawn list views of saved site lists: the user's own lists (lbTable, drawn from
 * ListDataML, with paths in _FileML) and remembered lists read from SettingsPathRemList
 * (lbGemTable, drawn from gemListData, with the parallel _gemTitel, _gemDescription and _gemFile).
 * The draw handlers read caption and text from the DataTable row at the item's index, and the
 * button handlers turn the selected index into a file path through the matching list. Those
 * handlers load a list's Site entries into lbSitelistMain, rename a file to ".del" to delete it,
 * copy it to StartUp.wss as the start list, or attach it to an Outlook mail. The rest downloads
 * files or text, hashes a file with MD5, and builds or clears the portal link strings that
 * StartPortalLink opens with the proxy switched on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Crownwood.DotNetMagic.Common;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Resources;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace BrameRia.ZalreVel
{
	public partial class frmPortal : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reserves each row's height before it is drawn. The height is the top margin, plus the
		/// height of the "n." number in nfont, plus distance, plus the wrapped height of the Text
		/// column in tfont, plus 16 px of padding. Text wraps to the list's client width less
		/// leftMargines, the number width and an 8 px gap, which is the width lbTable_DrawItem
		/// wraps into, so the drawn text fits the reserved height. For example, with topMargines 5,
		/// a 13 px number, distance 4 and text wrapping to 26 px, the row is 5 + 13 + 4 + 26 + 16 =
		/// 64 px.
		/// </summary>
		private void lbTable_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			Graphics graphics = e.Graphics;
			int itemNr = e.Index + 1;
			string _Caption = ListDataML.Rows[e.Index]["Caption"].ToString();
			string _Text = ListDataML.Rows[e.Index]["Text"].ToString();

			SizeF sizeCount = graphics.MeasureString(itemNr.ToString()+".", nfont);

			Rectangle rectCount = new Rectangle(leftMargines + (int) sizeCount.Width + 8, topMargines + (int) sizeCount.Height + distance, lbTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, e.ItemHeight);

			StringFormat stringFormatCount = new StringFormat();
			stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

			// This uses the same StringFormat flags as the drawing call, so line breaks fall in
			// the same places in both.
			SizeF sizeDescription = graphics.MeasureString(_Text, tfont, rectCount.Width, stringFormatCount);

			e.ItemHeight = topMargines + (int) sizeCount.Height + distance + (int) sizeDescription.Height + 8 + 8;
		}

		/// <summary>
		/// Paints one row of lbTable: the 1-based number "n." in black, the Caption in steel blue 8
		/// px to its right, and the Text wrapped beneath both in the width lbTable_MeasureItem
		/// used. A selected row gets a light steel blue box with a thin outline inset 4 px. Any
		/// other row gets a white background and a 1 px steel blue rule 8 px above its bottom,
		/// which separates it from the next row. Index -1 paints nothing, not even the focus
		/// outline.
		/// </summary>
		private void lbTable_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{

			int itemNr = e.Index + 1;

			if (e.Index == -1)
			{
				return;
			}

			string _Caption = ListDataML.Rows[e.Index]["Caption"].ToString();
			string _Text = ListDataML.Rows[e.Index]["Text"].ToString();

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				Graphics graphics = e.Graphics;
				Pen myPen = new Pen(Brushes.SteelBlue,0.4f);
				graphics.DrawRectangle(myPen,e.Bounds.X + 4 ,e.Bounds.Y + 4 ,e.Bounds.Width - 8,e.Bounds.Height -8);
				graphics.FillRectangle(Brushes.LightSteelBlue,e.Bounds.X + 5 ,e.Bounds.Y + 5 ,e.Bounds.Width - 9,e.Bounds.Height -9);

				graphics.DrawString(itemNr.ToString() + ".", nfont, Brushes.Black, e.Bounds.X + leftMargines, e.Bounds.Y + topMargines);

				SizeF sizeCount = graphics.MeasureString(itemNr.ToString() + ".", nfont);
				graphics.DrawString(_Caption, nfont, Brushes.SteelBlue, e.Bounds.X + leftMargines + sizeCount.Width + 8, e.Bounds.Y + topMargines);

				// The text box's height is the form's client height rather than the row's, so the
				// box does not limit the text; how much of it fits is set by the row height from
				// MeasureItem.
				Rectangle rectCount = new Rectangle(e.Bounds.X + leftMargines + (int) sizeCount.Width + 8, e.Bounds.Y + topMargines + (int) sizeCount.Height + distance, lbTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, this.ClientSize.Height);

				StringFormat stringFormatCount = new StringFormat();
				stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

				graphics.DrawString(_Text, tfont, Brushes.Black, rectCount, stringFormatCount);

			}
			else
			{
				Graphics graphics = e.Graphics;
				graphics.FillRectangle(Brushes.White,e.Bounds.X + 4 ,e.Bounds.Y + 4 ,e.Bounds.Width - 7,e.Bounds.Height - 7);
				graphics.FillRectangle(Brushes.SteelBlue,e.Bounds.X + 4 ,e.Bounds.Y + e.Bounds.Height - 8 ,e.Bounds.Width - 8, 1);


				graphics.DrawString(itemNr.ToString() + ".", nfont, Brushes.Black, e.Bounds.X + leftMargines, e.Bounds.Y + topMargines);
				SizeF sizeCount = graphics.MeasureString(itemNr.ToString() + ".", nfont);
				graphics.DrawString(_Caption, nfont, Brushes.SteelBlue, e.Bounds.X + leftMargines + sizeCount.Width + 8, e.Bounds.Y + topMargines);

				Rectangle rectCount = new Rectangle(e.Bounds.X + leftMargines + (int) sizeCount.Width + 8, e.Bounds.Y + topMargines + (int) sizeCount.Height + distance, lbTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, this.ClientSize.Height);

				StringFormat stringFormatCount = new StringFormat();
				stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

				graphics.DrawString(_Text, tfont, Brushes.Black, rectCount, stringFormatCount);

			}
			e.DrawFocusRectangle();

		}

		/// <summary>
		/// Replaces the contents of lbSitelistMain with the text of every /Sitelist/Sites/Site node
		/// in the selected list's file, each added checked. It needs a selected row in lbTable,
		/// because that index goes straight into _FileML. A missing file leaves lbSitelistMain
		/// empty.
		/// </summary>
		private void btnMyListsAddEntries_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			lbSitelistMain.Items.Clear();
			string l_FILE  = (string) _FileML[lbTable.SelectedIndex];
			if (File.Exists(l_FILE))
			{
				XmlDocument XmlDoc = new XmlDocument();
				// With no resolver, the loader fetches no external DTDs or entities that the file
				// refers to.
				XmlDoc.XmlResolver = null;
				XmlDoc.Load(l_FILE);
				XmlElement root = XmlDoc.DocumentElement;
				string xpath = "";
				xpath = "/Sitelist/Sites/Site";
				XmlNodeList nodes = root.SelectNodes(xpath);
				for (int i = 0; i < nodes.Count; i++)
				{
					XmlNode node = nodes.Item(i);
					object _NodeText = node.InnerText;
					lbSitelistMain.Items.Add(_NodeText, true);
				}
				XmlDoc = null;
			}
		}

		/// <summary>
		/// Opens the new-list dialog on SettingsPathMyList. Only an OK result hides both "empty"
		/// panels and reloads the own lists through RefreshMylist.
		/// </summary>
		private void btnMyListsCreateList_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			AddNewSiteSearch frmNewSiteSearch = new AddNewSiteSearch(SettingsPathMyList, _myRM);
			frmNewSiteSearch.ShowDialog();
			DialogResult theResult = frmNewSiteSearch.DialogResult;
			if (theResult == DialogResult.OK)
			{
				panRememberEmpty.Visible = false;
				panMyListsEmpty.Visible = false;
				panMyListsEmpty.Visible = false;
				panRememberEmpty.Visible = false;
				RefreshMylist();
			}
		}

		/// <summary>
		/// Deletes the selected own list by renaming its file with a ".del" suffix, then reloads
		/// the list. File.Move throws if that ".del" name already exists.
		/// </summary>
		private void btnMyListsDeleteList_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string fname = (string) _FileML[lbTable.SelectedIndex];
			if (File.Exists(fname))
			{
				File.Move(fname, fname + ".del");
			}
			RefreshMylist();
			// The last two checks set the same panels again, so the final result is that
			// panMyListsEmpty shows only when lbTable is empty, and panRememberEmpty shows only
			// when lbGemTable is empty.
			if  (lbTable.Items.Count > 0)
			{
				panRememberEmpty.Visible = true;
			}
			else
			{
				panRememberEmpty.Visible = false;
			}
			if  (lbGemTable.Items.Count > 0)
			{
				panMyListsEmpty.Visible = true;
			}
			else
			{
				panMyListsEmpty.Visible = false;
			}
			if  (lbTable.Items.Count == 0)
			{
				panMyListsEmpty.Visible = true;
			}
			else
			{
				panMyListsEmpty.Visible = false;

			}
			if  (lbGemTable.Items.Count == 0)
			{
				panRememberEmpty.Visible = true;
			}
			else
			{
				panRememberEmpty.Visible = false;
			}
		}

		/// <summary>
		/// Makes the selected own list the start list by copying its file to StartUp.wss under
		/// SettingsPath. The old copy is deleted first, because File.Copy without the overwrite
		/// flag throws when the target exists. The message box then confirms the change.
		/// </summary>
		private void btnMyListsStartList_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string fname = (string) _FileML[lbTable.SelectedIndex];
			if (File.Exists(SettingsPath + "StartUp.wss"))
			{
				File.Delete(SettingsPath + "StartUp.wss");
			}
			File.Copy(fname, SettingsPath + "StartUp.wss");
			MessageBox.Show ("Die ausgewählte Liste wurde zu ihrer Startliste gemacht!", "StartUp", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Opens an Outlook mail with no recipient, a subject ending in the list's file name, and
		/// the file attached under that name. Any failure, such as Outlook not being available or
		/// no row being selected, ends the handler silently.
		/// </summary>
		private void btnMyListsSendList_Click(object sender, System.EventArgs e)
		{
			try
			{
				string fname = (string) _FileML[lbTable.SelectedIndex];
				string _filename = Path.GetFileName(fname);

				Outlook.MailItem olMailItem = null;
				Outlook.Application olApplication = new Outlook.Application();
				Outlook._NameSpace olNameSpace = olApplication.GetNamespace("MAPI");
				olMailItem = (Outlook.MailItem)olApplication.CreateItem(Outlook.OlItemType.olMailItem);
				olMailItem.To = "";
				olMailItem.Subject = "Elvavio Site Search Liste: " + _filename;
				int att = 1;
				olMailItem.Attachments.Add(fname, att, 1,  _filename);
				// Display(false) shows the mail window without blocking, so the form stays usable.
				olMailItem.Display(false);
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Opens the dialog on the selected list's file under SettingsPath to add an entry; on OK,
		/// the own lists reload.
		/// </summary>
		private void btnMyListsAddEntry_Click(object sender, System.EventArgs e)
		{
			string fname = (string) _FileML[lbTable.SelectedIndex];
			AddNewSiteSearch frmNewSiteSearch = new AddNewSiteSearch(SettingsPath, fname, _myRM);
			frmNewSiteSearch.ShowDialog();
			DialogResult theResult = frmNewSiteSearch.DialogResult;
			if (theResult == DialogResult.OK)
			{
				RefreshMylist();
			}
		}

		/// <summary>
		/// Renames the file named by the selected row's _TitelML entry plus FileExtension in
		/// SettingsPathMyList to end in ".del". The list box is not reloaded here.
		/// </summary>
		private void btnMyListsDeleteEntry_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string fname = (string) _TitelML[lbTable.SelectedIndex] + FileExtension;
			if (File.Exists(SettingsPathMyList + fname))
			{
				File.Move(SettingsPathMyList + fname, SettingsPathMyList + fname + ".del");
			}
		}

		/// <summary>
		/// Enables all six own-list toolbar buttons together; MyListListDeAktivateToolbar disables
		/// the same six.
		/// </summary>
		private void MyListListAktivateToolbar()
		{
			this.btnMyListsAddEntries.Enabled = true;
			this.btnMyListsEdit.Enabled = true;
			this.btnMyListsDeleteEntry.Enabled = true;
			this.btnMyListsDeleteList.Enabled = true;
			this.btnMyListsSendList.Enabled = true;
			this.btnMyListsStartList.Enabled = true;
		}

		private void MyListListDeAktivateToolbar()
		{
			this.btnMyListsAddEntries.Enabled = false;
			this.btnMyListsEdit.Enabled = false;
			this.btnMyListsDeleteEntry.Enabled = false;
			this.btnMyListsDeleteList.Enabled = false;
			this.btnMyListsSendList.Enabled = false;
			this.btnMyListsStartList.Enabled = false;
		}

		/// <summary>
		/// Rebuilds the remembered lists from disk. It clears the list box and the three parallel
		/// lists, rereads the files, rebuilds gemListData and the list items, clears the site list
		/// and disables the toolbar, since the rebuilt list has no selection. Errors are written to
		/// the console, and the view stays as far as the rebuild got.
		/// </summary>
		private void RefreshRemlist()
		{
			try
			{
				lbGemTable.Items.Clear();
				_gemTitel.Clear();
				_gemDescription.Clear();
				// _gemFile is cleared only here, because ReloadRemList does not clear it; without
				// this step it would keep old paths and fall out of step with the titles.
				_gemFile.Clear();
				this.lbGemTable.Enabled = false;
				ReloadRemList();
				FillLRemList();
				lbGemUrl.Items.Clear();
				RememberListDeAktivateToolbar();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Lists every file in SettingsPathRemList that matches Extension and reads each one's
		/// first Description and Titel. A file that fails to load or parse jumps to the catch, so
		/// that file and every file after it are left out, with no message.
		/// </summary>
		private void ReloadRemList()
		{
			try
			{
				this.lbGemTable.Enabled = false;
				string[] TheListFiles;
				TheListFiles	= Directory.GetFiles(SettingsPathRemList, Extension);
				lbGemTable.Items.Clear();
				_gemTitel.Clear();
				_gemDescription.Clear();
				// Indices in _gemTitel, _gemDescription and _gemFile line up per file: each file
				// gives its first Titel and Description, or an empty one when it has none.
				for (int i = 0; i < TheListFiles.Length; i++)
				{
					XmlDocument XmlDoc = new XmlDocument();
					XmlDoc.XmlResolver = null;
					XmlDoc.Load(TheListFiles[i]);
					XmlElement root = XmlDoc.DocumentElement;
					string xpath = "";
					xpath = "/Sitelist/Description";
					XmlNodeList nodes = root.SelectNodes(xpath);
					if (nodes.Count == 0) _gemDescription.Add("");
					for (int ix = 0; ix < nodes.Count && ix < 1; ix++)
					{
						XmlNode node = nodes.Item(ix);
						_gemDescription.Add(node.InnerText);
					}
					xpath = "/Sitelist/Titel";
					nodes = root.SelectNodes(xpath);
					if (nodes.Count == 0) _gemTitel.Add("");
					for (int ix = 0; ix < nodes.Count && ix < 1; ix++)
					{
						XmlNode node = nodes.Item(ix);
						_gemTitel.Add(node.InnerText);
					}
					XmlDoc = null;

					// The path is added last, once both text lists have an entry for this file, so
					// index i in all three lists refers to the same file.
					_gemFile.Add(TheListFiles[i]);
				}
			}
			catch
			{
				return;
			}

		}

		/// <summary>
		/// Replaces gemListData with a new table holding one row per title, pairing _gemTitel[i]
		/// with _gemDescription[i], so _gemDescription must be at least as long as _gemTitel. The
		/// owner-draw handlers read these rows by index.
		/// </summary>
		private void FillDataTableRem()
		{
			this.gemListData = new DataTable("gemList");
			gemListData.Columns.Add(new DataColumn("gemCaption", typeof(System.String)));
			gemListData.Columns.Add(new DataColumn("gemText", typeof(System.String)));
			for (int i = 0; i < _gemTitel.Count; i++)
			{
				gemListData.Rows.Add(new object[]{_gemTitel[i], _gemDescription[i]});
			}
		}

		/// <summary>
		/// Fills lbGemTable with the numbers 0 to rows-1. The items carry no text, because the draw
		/// handlers fetch caption and text from gemListData at the item's index; with three files,
		/// the items are 0, 1 and 2. The box stays disabled when there are no rows.
		/// </summary>
		private void FillLRemList()
		{
			this.FillDataTableRem();
			this.lbGemTable.Enabled = false;
			lbGemTable.Items.Clear();
			for (int i = 0; i <= gemListData.Rows.Count-1; i++)
			{
				lbGemTable.Items.Add(i);
			}
			if (this.gemListData.Rows.Count == 0)
			{
				this.lbGemTable.Enabled = false;
			}
			else
			{
				this.lbGemTable.Enabled = true;
			}

		}

		/// <summary>
		/// A valid selection loads that file's sites into lbGemUrl and enables the toolbar; -1
		/// clears lbGemUrl and disables the toolbar. Errors from reading the file are swallowed.
		/// </summary>
		private void lbGemTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lbGemTable.SelectedIndex > -1)
				{
					lbGemUrl.Items.Clear();
					FillRemSiteList((string) _gemFile[lbGemTable.SelectedIndex]);
					RememberListAktivateToolbar();
				}
				else
				{
					RememberListDeAktivateToolbar();
					lbGemUrl.Items.Clear();
				}
			}
			catch
			{
				return;
			}

		}

		/// <summary>
		/// Replaces lbGemUrl's items with the text of every /Sitelist/Sites/Site node in the file,
		/// in document order. A missing file leaves the list empty.
		/// </summary>
		private void FillRemSiteList(string Filename)
		{
			lbGemUrl.Items.Clear();
			if (File.Exists(Filename))
			{
				XmlDocument XmlDoc = new XmlDocument();
				XmlDoc.XmlResolver = null;
				XmlDoc.Load(Filename);
				XmlElement root = XmlDoc.DocumentElement;
				string xpath = "";
				xpath = "/Sitelist/Sites/Site";
				XmlNodeList nodes = root.SelectNodes(xpath);
				for (int i = 0; i < nodes.Count; i++)
				{
					XmlNode node = nodes.Item(i);
					lbGemUrl.Items.AddRange(new object[] {node.InnerText});
				}
				XmlDoc = null;
			}
		}

		/// <summary>
		/// Uses the same height rule as lbTable_MeasureItem, reading gemListData's gemText column
		/// and wrapping to lbGemTable's width. Negative indexes are skipped.
		/// </summary>
		private void lbGemTable_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			Graphics graphics = e.Graphics;
			if (e.Index < 0)
			{
				return;
			}
			int itemNr = e.Index + 1;
			string _Caption = gemListData.Rows[e.Index]["gemCaption"].ToString();
			string _Text = gemListData.Rows[e.Index]["gemText"].ToString();

			SizeF sizeCount = graphics.MeasureString(itemNr.ToString()+".", nfont);

			Rectangle rectCount = new Rectangle(leftMargines + (int) sizeCount.Width + 8, topMargines + (int) sizeCount.Height + distance, lbGemTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, e.ItemHeight);

			StringFormat stringFormatCount = new StringFormat();
			stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

			SizeF sizeDescription = graphics.MeasureString(_Text, tfont, rectCount.Width, stringFormatCount);

			e.ItemHeight = topMargines + (int) sizeCount.Height + distance + (int) sizeDescription.Height + 8 + 8;
		}

		/// <summary>
		/// Paints lbGemTable rows the same way lbTable_DrawItem does, using gemListData's
		/// gemCaption and gemText. Its text width and flags must stay in step with
		/// lbGemTable_MeasureItem.
		/// </summary>
		private void lbGemTable_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{

			int itemNr = e.Index + 1;
			if (e.Index < 0)
			{
				return;
			}
			string _Caption = gemListData.Rows[e.Index]["gemCaption"].ToString();
			string _Text = gemListData.Rows[e.Index]["gemText"].ToString();

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				Graphics graphics = e.Graphics;
				Pen myPen = new Pen(Brushes.SteelBlue,0.4f);
				graphics.DrawRectangle(myPen,e.Bounds.X + 4 ,e.Bounds.Y + 4 ,e.Bounds.Width - 8,e.Bounds.Height -8);
				graphics.FillRectangle(Brushes.LightSteelBlue,e.Bounds.X + 5 ,e.Bounds.Y + 5 ,e.Bounds.Width - 9,e.Bounds.Height -9);

				graphics.DrawString(itemNr.ToString() + ".", nfont, Brushes.Black, e.Bounds.X + leftMargines, e.Bounds.Y + topMargines);

				SizeF sizeCount = graphics.MeasureString(itemNr.ToString() + ".", nfont);
				graphics.DrawString(_Caption, nfont, Brushes.SteelBlue, e.Bounds.X + leftMargines + sizeCount.Width + 8, e.Bounds.Y + topMargines);

				Rectangle rectCount = new Rectangle(e.Bounds.X + leftMargines + (int) sizeCount.Width + 8, e.Bounds.Y + topMargines + (int) sizeCount.Height + distance, lbGemTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, this.ClientSize.Height);

				StringFormat stringFormatCount = new StringFormat();
				stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

				graphics.DrawString(_Text, tfont, Brushes.Black, rectCount, stringFormatCount);

			}
			else
			{
				Graphics graphics = e.Graphics;
				graphics.FillRectangle(Brushes.White,e.Bounds.X + 4 ,e.Bounds.Y + 4 ,e.Bounds.Width - 7,e.Bounds.Height - 7);
				graphics.FillRectangle(Brushes.SteelBlue,e.Bounds.X + 4 ,e.Bounds.Y + e.Bounds.Height - 8 ,e.Bounds.Width - 8, 1);

				graphics.DrawString(itemNr.ToString() + ".", nfont, Brushes.Black, e.Bounds.X + leftMargines, e.Bounds.Y + topMargines);

				SizeF sizeCount = graphics.MeasureString(itemNr.ToString() + ".", nfont);
				graphics.DrawString(_Caption, nfont, Brushes.SteelBlue, e.Bounds.X + leftMargines + sizeCount.Width + 8, e.Bounds.Y + topMargines);

				Rectangle rectCount = new Rectangle(e.Bounds.X + leftMargines + (int) sizeCount.Width + 8, e.Bounds.Y + topMargines + (int) sizeCount.Height + distance, lbGemTable.ClientSize.Width - leftMargines - (int) sizeCount.Width - 8, this.ClientSize.Height);

				StringFormat stringFormatCount = new StringFormat();
				stringFormatCount.FormatFlags = StringFormatFlags.FitBlackBox;

				graphics.DrawString(_Text, tfont, Brushes.Black, rectCount, stringFormatCount);

			}
			e.DrawFocusRectangle();

		}

		/// <summary>
		/// Deletes the selected remembered list by renaming its file to end in ".del", then
		/// reloads. The panel checks end as in btnMyListsDeleteList_Click, with each "empty" panel
		/// showing only when its own list box is empty.
		/// </summary>
		private void btnRememberListDeleteList_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string fname = (string) _gemFile[lbGemTable.SelectedIndex];
			if (File.Exists(fname))
			{
				File.Move(fname, fname + ".del");
			}
			RefreshRemlist();
			if  (lbTable.Items.Count > 0)
			{
				panRememberEmpty.Visible = true;
			}
			else
			{
				panRememberEmpty.Visible = false;
			}
			if  (lbGemTable.Items.Count > 0)
			{
				panMyListsEmpty.Visible = true;
			}
			else
			{
				panMyListsEmpty.Visible = false;
			}
			if  (lbTable.Items.Count == 0)
			{
				panMyListsEmpty.Visible = true;
			}
			else
			{
				panMyListsEmpty.Visible = false;

			}
			if  (lbGemTable.Items.Count == 0)
			{
				panRememberEmpty.Visible = true;
			}
			else
			{
				panRememberEmpty.Visible = false;
			}
		}

		/// <summary>
		/// Works like btnMyListsAddEntries_Click, but takes the path from _gemFile for the selected
		/// row of lbGemTable.
		/// </summary>
		private void btnRememberListAddEntries_Click(object sender, System.EventArgs e)
		{
			lbSitelistMain.Items.Clear();
			string l_FILE  = (string) _gemFile[lbGemTable.SelectedIndex];
			if (File.Exists(l_FILE))
			{
				XmlDocument XmlDoc = new XmlDocument();
				XmlDoc.XmlResolver = null;
				XmlDoc.Load(l_FILE);
				XmlElement root = XmlDoc.DocumentElement;
				string xpath = "";
				xpath = "/Sitelist/Sites/Site";
				XmlNodeList nodes = root.SelectNodes(xpath);
				for (int i = 0; i < nodes.Count; i++)
				{
					XmlNode node = nodes.Item(i);
					object _NodeText = node.InnerText;
					lbSitelistMain.Items.Add(_NodeText, true);
				}
				XmlDoc = null;
			}
		}

		/// <summary>
		/// Enables the three remembered-list buttons; lbGemTable_SelectedIndexChanged and
		/// RefreshRemlist switch between this method and RememberListDeAktivateToolbar.
		/// </summary>
		private void RememberListAktivateToolbar()
		{
			this.btnRememberListAddEntries.Enabled = true;
			this.btnRememberListDeleteList.Enabled = true;
			this.btnRememberlistSetStart.Enabled = true;
		}

		private void RememberListDeAktivateToolbar()
		{
			this.btnRememberListAddEntries.Enabled = false;
			this.btnRememberListDeleteList.Enabled = false;
			this.btnRememberlistSetStart.Enabled = false;
		}

		/// <summary>
		/// Works like btnMyListsStartList_Click, for the selected remembered list.
		/// </summary>
		private void btnRememberlistSetStart_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("ww");
			string fname = (string) _gemFile[lbGemTable.SelectedIndex];
			if (File.Exists(SettingsPath + "StartUp.wss"))
			{
				File.Delete(SettingsPath + "StartUp.wss");
			}
			File.Copy(fname, SettingsPath + "StartUp.wss");
			MessageBox.Show ("Die ausgewählte Liste wurde zu ihrer Startliste gemacht!", "StartUp", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Downloads URL to SaveToFile and returns true on success or false on any exception.
		/// Unlike DownloadFileAsString, it does not switch the proxy on.
		/// </summary>
		private bool DownloadFile(string URL, string SaveToFile)
		{
			System.Net.WebClient Client = new System.Net.WebClient ();
			string DownloadURL = URL;
			try
			{
				Client.DownloadFile(DownloadURL, SaveToFile);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the file's MD5 hash as 32 uppercase hex digits, or an empty string if the file
		/// cannot be opened or read; an empty result means failure.
		/// </summary>
		public string GetChecksum(string Filemane)
		{
			string Checksum = "";
			try
			{
				// open file (as read-only)
				FileStream fs = new FileStream(Filemane, FileMode.Open, FileAccess.Read, FileShare.Read, 8192);

				// Get a fingerprint of the fs file on the disk
				MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();
				// ComputeHash reads the stream to its end and also stores the result in csp.Hash,
				// which is read after the stream is closed.
				csp.ComputeHash(fs);
				fs.Close();
				byte[] hash = csp.Hash;
				// Write out the byte array as a string
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (byte b in hash)
				{
					// "X2" writes two hex digits per byte, so 0x0A becomes "0A": 32 digits in all.
					sb.Append(string.Format("{0:X2}", b));
				}
				Checksum = sb.ToString();
			}
			catch
			{
			}
			return Checksum;
		}

		/// <summary>
		/// Fetches URL's body as UTF-8 text with the proxy switched on. The proxy is switched off
		/// on both the success path and the error path. Any failure is logged and returns an empty
		/// string.
		/// </summary>
		private string DownloadFileAsString(string URL)
		{
			SiteSearch.ProxyOn(proxyInfo);
			System.Net.WebClient Client = new System.Net.WebClient ();
			try
			{
				byte[] data = Client.DownloadData(URL);
				string decodedString = System.Text.Encoding.UTF8.GetString(data);
				SiteSearch.ProxyOff();
				return decodedString;
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception: " + e.Message);
				SiteSearch.ProxyOff();
				return "";
			}
		}

		/// <summary>
		/// Sets the four links that are shown without a login, each carrying the current language.
		/// _Lang2 starts with "?" because its base address has no query yet, while the others
		/// append with "&amp;"; with language "de", the start page ends in "index.php?lang=de".
		/// </summary>
		private void InitPortalLinksFree()
		{
			string _Lang = "&lang=" + _myRM.TheLanguage;
			string _Lang2 = "?lang=" + _myRM.TheLanguage;
			PortalCommunity =
				"http://www.siteportal.example/portal/index.php?option=com_content&task=view&id=8&Itemid=3" + _Lang;
			PortalStartseite =
				"http://www.siteportal.example/portal/index.php" + _Lang2;
			PortalRegistrieren =
				"http://www.siteportal.example/portal/index.php?option=com_registration&task=register" + _Lang;
			PortalWieSitesearch =
				"http://www.siteportal.example/portal/index.php?option=com_content&task=view&id=7&Itemid=2" + _Lang;
		}

		/// <summary>
		/// Sets the ten portal-login links, each with its own uri code and the language, and
		/// enables the label that opens each one. The inbox link carries no uri code.
		/// DeInitPortalLinks undoes both steps.
		/// </summary>
		private void InitPortalLinks()
		{
			string _Lang = "&lang=" + _myRM.TheLanguage;
			PortalLinkUebersicht =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=ove"
					+ _Lang;
			this.lblPortalUebersicht.Enabled = true;
			PortalSuchen =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=sea"
					+ _Lang;
			this.lblProtalSuchen.Enabled = true;
			PortalSitemap =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=sit"
					+ _Lang;
			this.lblPortalSitemap.Enabled = true;
			PortalProfil =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=mpf"
					+ _Lang;
			this.lblPortalProfil.Enabled = true;
			PortalGemerkteBenutzer =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=gmu"
					+ _Lang;
			this.lblPortalGemerkteBenutzer.Enabled = true;
			PortalVonAnderenGemerkt =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=agm"
					+ _Lang;
			this.lblPortalVonAnderenGemerkt.Enabled = true;
			PortalMeineListen =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=mli"
					+ _Lang;
			this.lblPortalMeineListen.Enabled = true;
			PortalGemerkteListen =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=gml"
					+ _Lang;
			this.lblPortalGemerkteListen.Enabled = true;
			PortalGesendete =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin&uri=aus"
					+ _Lang;
			this.lblPortalGesendete.Enabled = true;
			PortalPosteingang =
				"http://www.siteportal.example/portal/index.php?option=com_sitesearch&act=sviapi&task=portallogin"
					+ _Lang;
			this.lblPortalPosteingang.Enabled = true;
		}

		/// <summary>
		/// Empties all ten links and disables their labels. StartPortalLink ignores strings of two
		/// characters or fewer, so an emptied link opens nothing.
		/// </summary>
		private void DeInitPortalLinks()
		{
			PortalLinkUebersicht = "";
			this.lblPortalUebersicht.Enabled = false;
			PortalSuchen = "";
			this.lblProtalSuchen.Enabled = false;
			PortalSitemap = "";
			this.lblPortalSitemap.Enabled = false;
			PortalProfil = "";
			this.lblPortalProfil.Enabled = false;
			PortalGemerkteBenutzer = "";
			this.lblPortalGemerkteBenutzer.Enabled = false;
			PortalVonAnderenGemerkt = "";
			this.lblPortalVonAnderenGemerkt.Enabled = false;
			PortalMeineListen = "";
			this.lblPortalMeineListen.Enabled = false;
			PortalGemerkteListen = "";
			this.lblPortalGemerkteListen.Enabled = false;
			PortalGesendete = "";
			this.lblPortalGesendete.Enabled = false;
			PortalPosteingang = "";
			this.lblPortalPosteingang.Enabled = false;
		}

		/// <summary>
		/// Opens TheLink only when it has more than two characters, so the empty strings set by
		/// DeInitPortalLinks are skipped.
		/// </summary>
		private void StartPortalLink(string TheLink)
		{
			if (TheLink.Length >2)
			{
				SiteSearch.ProxyOn(proxyInfo);
				// The page opens with the browser the rest of the program uses; one that cannot be
				// started leaves the window as it is. The proxy is set only around that call.
				try
				{
					System.Diagnostics.Process.Start("iexplore.exe", TheLink);
				}
				catch
				{
				}
				SiteSearch.ProxyOff();
			}
		}

		/// <summary>
		/// Each link label passes its field's current value to StartPortalLink, so what opens
		/// depends on that value at click time.
		/// </summary>
		private void lblPortalUebersicht_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalLinkUebersicht);
		}

		private void lblProtalSuchen_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalSuchen);
		}

		private void lblPortalProfil_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartPortalLink(PortalProfil);
		}


	}
}
