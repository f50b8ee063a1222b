/*
 * Builds the live update question dialog in code from the strings and lists the caller passes.
 * Each FileList entry becomes one line with name, size in KB and info text. MoveList fills
 * ListBoxMove, which is public so the caller can read the chosen entry after ShowDialog. With the
 * control box hidden, the dialog is left through Yes or No, or through Enter and Escape.
 */
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.ZalreVel
{
	// The live update question: the files to update, the postpone choices and Yes/No.
	public class Question : Form
	{
		public ListBox ListBoxMove = new ListBox();

		public Question(string Head, string Yes, string No, string PoweredBy, string Text, ArrayList MoveList, ArrayList FileList, string ContentHead, string Info, string Link)
		{
			// this. is needed because the parameter Text hides the form's Text property; the bare
			// Text further down is the parameter.
			this.Text = Head;
			ClientSize = new Size(480, 400);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ListBox lbFiles = new ListBox { Bounds = new Rectangle(10, 70, 460, 110) };
			// Every item must be a LiveUpdate.ProgrammFiles, or the cast in the foreach throws.
			foreach (LiveUpdate.ProgrammFiles file in FileList)
				lbFiles.Items.Add(file.Name + " (" + file.Size + " KB) " + file.Infotext);
			ListBoxMove.Bounds = new Rectangle(10, 190, 460, 110);
			// The entries keep their order; an empty MoveList gives an empty box.
			ListBoxMove.Items.AddRange(MoveList.ToArray());
			LinkLabel lnkLink = new LinkLabel { Text = Link, Bounds = new Rectangle(10, 330, 460, 20) };
			// The page opens with the program's browser; one that cannot be started leaves the dialog as it is.
			lnkLink.LinkClicked += (s, e) => { try { Process.Start("iexplore.exe", Link); } catch { } };
			// The DialogResult closes the modal dialog and becomes the value ShowDialog returns.
			Button btnYes = new Button { Text = Yes, DialogResult = DialogResult.Yes, Bounds = new Rectangle(290, 365, 85, 25) };
			Button btnNo = new Button { Text = No, DialogResult = DialogResult.No, Bounds = new Rectangle(385, 365, 85, 25) };
			Controls.AddRange(new Control[] { new Label { Text = Text, Bounds = new Rectangle(10, 10, 460, 35) },
				new Label { Text = ContentHead, Bounds = new Rectangle(10, 50, 460, 18) }, lbFiles, ListBoxMove,
				new Label { Text = Info, Bounds = new Rectangle(10, 310, 460, 18) }, lnkLink,
				new Label { Text = PoweredBy, Bounds = new Rectangle(10, 370, 270, 18) }, btnYes, btnNo });
			// Enter answers Yes and Escape answers No.
			AcceptButton = btnYes;
			CancelButton = btnNo;
		}
	}
}
