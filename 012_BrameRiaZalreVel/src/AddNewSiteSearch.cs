/*
 * Edits one site list as an XmlDocument behind three text boxes. The constructor loads the given
 * file or, with no file, a template with empty Titel, Description and Sites, then fills the boxes.
 * Node looks up a child of the root and appends it when it is absent, so files lacking one still
 * work. OK writes the boxes back into the same document, picks a file name for a new list and
 * saves it. Cancel saves nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BrameRia.MivaBex;

namespace BrameRia.ZalreVel
{
	/// <summary>
	/// Creates a site list (.wss) in a folder, or edits the given list file: its title, description
	/// and sites (one a line). The list's other elements (Id, timeutc, ...) are kept.
	/// </summary>
	public class AddNewSiteSearch : Form
	{
		private string _Folder;
		/// <summary>
		/// Null means a new list. btnOK_Click then sets it, so a second OK saves to that same file.
		/// </summary>
		private string _File;
		private XmlDocument xDoc = new XmlDocument();
		private TextBox txtTitel = new TextBox();
		private TextBox txtDescription = new TextBox();
		private TextBox txtSites = new TextBox();

		/// <summary>
		/// Chains with a null file, which the main constructor takes as a new list.
		/// </summary>
		public AddNewSiteSearch(string Folder, ResManagement RM) : this(Folder, null, RM)
		{
		}

		public AddNewSiteSearch(string Folder, string File, ResManagement RM)
		{
			_Folder = Folder;
			_File = File;
			Text = RM.GetString("AddNewSiteSearch.Text");
			ClientSize = new System.Drawing.Size(320, 300);
			AddRow(RM.GetString("AddNewSiteSearch.lbTitel"), txtTitel, 8, 20);
			AddRow(RM.GetString("AddNewSiteSearch.lbDescription"), txtDescription, 52, 20);
			AddRow(RM.GetString("AddNewSiteSearch.lbSites"), txtSites, 96, 160);
			txtSites.Multiline = true;
			txtSites.ScrollBars = ScrollBars.Vertical;
			Button btnOK = new Button();
			btnOK.Text = RM.GetString("AddNewSiteSearch.btnOK");
			btnOK.Location = new System.Drawing.Point(152, 268);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = RM.GetString("AddNewSiteSearch.btnCancel");
			btnCancel.Location = new System.Drawing.Point(236, 268);
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { btnOK, btnCancel });
			CancelButton = btnCancel;

			if (_File == null)
			{
				xDoc.LoadXml("<Sitelist><Titel/><Description/><Sites/></Sitelist>");
			}
			else
			{
				// This is not caught, so a missing or malformed file makes the constructor throw.
				xDoc.Load(_File);
			}
			txtTitel.Text = Node("Titel").InnerText;
			txtDescription.Text = Node("Description").InnerText;
			foreach (XmlNode site in Node("Sites").SelectNodes("Site"))
			{
				// Each Site element becomes one line, ending with a line break.
				txtSites.AppendText(site.InnerText + Environment.NewLine);
			}
		}

		private void AddRow(string label, TextBox box, int top, int height)
		{
			Label lb = new Label();
			lb.Text = label;
			lb.SetBounds(8, top, 304, 16);
			// Each box starts 18 pixels below its label, which is 16 high.
			box.SetBounds(8, top + 18, 304, height);
			Controls.AddRange(new Control[] { lb, box });
		}

		private XmlNode Node(string name)
		{
			XmlNode node = xDoc.DocumentElement.SelectSingleNode(name);
			if (node == null)
			{
				node = xDoc.DocumentElement.AppendChild(xDoc.CreateElement(name));
			}
			return node;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Node("Titel").InnerText = txtTitel.Text;
			Node("Description").InnerText = txtDescription.Text;
			XmlNode sites = Node("Sites");
			// RemoveAll drops every child and attribute of Sites. Each non-blank line, trimmed,
			// then becomes one Site; blank lines are left out.
			sites.RemoveAll();
			foreach (string line in txtSites.Lines)
			{
				if (line.Trim().Length > 0)
				{
					sites.AppendChild(xDoc.CreateElement("Site")).InnerText = line.Trim();
				}
			}
			if (_File == null)
			{
				// Named like a saved sample list: the lowercased title, with _1, _2 ... when taken.
				string name = txtTitel.Text.ToLower();
				foreach (char c in Path.GetInvalidFileNameChars())
				{
					name = name.Replace(c.ToString(), "");
				}
				_File = Path.Combine(_Folder, name + ".wss");
				for (int cnt = 1; File.Exists(_File); cnt++)
				{
					_File = Path.Combine(_Folder, name + "_" + cnt + ".wss");
				}
			}
			xDoc.Save(_File);
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}
}
