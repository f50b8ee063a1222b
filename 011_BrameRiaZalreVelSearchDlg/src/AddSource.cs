/*
 * Edits a list of the user's own ticker sources in a dialog whose controls are all built in code.
 * The constructor works on a clone of the caller's list. The list box shows one "tag  link" row
 * per entry, at the same index as in CustomTickerChannels. Add and Delete change both of them
 * together. Cancel closes with update still false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BrameRia.MivaBex;

namespace BrameRia.ZalreVel.SearchDlg
{
	/// <summary>
	/// Dialog for the user's own ticker sources (name, link, description). It works on a copy of
	/// the list; after OK, update is true and CustomTickerChannels holds the new list.
	/// </summary>
	public class AddSource : System.Windows.Forms.Form
	{
		public bool update;
		public ArrayList CustomTickerChannels;
		private ListBox lstSources;
		private TextBox txtTag;
		private TextBox txtLink;
		private TextBox txtDescr;

		public AddSource(ArrayList customFeeds, ResManagement RM)
		{
			// ArrayList.Clone is shallow: the list is new, but the Feeds objects in it are the
			// caller's own.
			CustomTickerChannels = (ArrayList)customFeeds.Clone();
			lstSources = new ListBox();
			lstSources.Bounds = new Rectangle(8, 8, 376, 108);
			foreach (Feeds f in CustomTickerChannels)
			{
				lstSources.Items.Add(f.tag + "  " + f.link);
			}
			txtTag = new TextBox();
			txtLink = new TextBox();
			txtDescr = new TextBox();
			Controls.Add(lstSources);
			// Rows sit at y 156, 180 and 204. Each label starts at x 8 and is 104 wide; its box
			// starts at x 112 and is 272 wide, so it ends at 384, like the list box (8 + 376).
			AddField(RM.GetString("AddSource.lbTag"), txtTag, 156);
			AddField(RM.GetString("AddSource.lbLink"), txtLink, 180);
			AddField(RM.GetString("AddSource.lbDescr"), txtDescr, 204);
			AddButton(RM.GetString("AddSource.btnDelete"), 280, 124, new EventHandler(btnDelete_Click));
			AddButton(RM.GetString("AddSource.btnAdd"), 280, 232, new EventHandler(btnAdd_Click));
			AddButton(RM.GetString("TickerPanel.btnOK"), 280, 272, new EventHandler(btnOK_Click));
			// This button has no click handler. Its DialogResult closes the dialog and leaves
			// update false.
			CancelButton = AddButton(RM.GetString("TickerPanel.btnCancel"), 168, 272, null);
			((Button)CancelButton).DialogResult = DialogResult.Cancel;

			ClientSize = new Size(392, 304);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			Text = RM.GetString("TickerPanel.btnAddSource");
		}

		private void AddField(string text, TextBox txt, int y)
		{
			Label lb = new Label();
			lb.Text = text;
			lb.Bounds = new Rectangle(8, y, 104, 20);
			txt.Bounds = new Rectangle(112, y, 272, 20);
			Controls.Add(lb);
			Controls.Add(txt);
		}

		private Button AddButton(string text, int x, int y, EventHandler click)
		{
			Button btn = new Button();
			btn.Text = text;
			btn.Bounds = new Rectangle(x, y, 104, 23);
			if (click != null)
			{
				btn.Click += click;
			}
			Controls.Add(btn);
			return btn;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// An empty link adds nothing, but the tag and the description may be empty.
			if (txtLink.Text != "")
			{
				Feeds f = new Feeds(txtLink.Text, true, txtTag.Text);
				f.descr = txtDescr.Text;
				CustomTickerChannels.Add(f);
				lstSources.Items.Add(f.tag + "  " + f.link);
				// Clearing the boxes readies them for the next entry; the dialog stays open.
				txtTag.Text = txtLink.Text = txtDescr.Text = "";
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (lstSources.SelectedIndex >= 0)
			{
				// The ArrayList entry goes first, while SelectedIndex still points at the row,
				// because removing the list box item can change the selection. Both share one
				// index because they were filled in the same order.
				CustomTickerChannels.RemoveAt(lstSources.SelectedIndex);
				lstSources.Items.RemoveAt(lstSources.SelectedIndex);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			update = true;
			Close();
		}
	}
}
