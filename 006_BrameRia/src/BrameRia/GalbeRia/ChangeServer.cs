/*
 * Lets the user edit the logon server's address and port in a small fixed dialog whose texts come
 * from myRM. The constructor shows the current values in the text boxes. btnOK_Click checks the
 * port first and only then copies both boxes into the public fields and closes. Callers should
 * read serverAddress and serverPort only when ok is true, since the constructor never assigns
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameRia.MivaBex;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// Shows the logon server's address and port to change them; OK sets ok, serverAddress and
	/// serverPort.
	/// </summary>
	public class ChangeServer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read by the caller after closing; false after Cancel or a closed window.
		/// </summary>
		public bool ok = false;
		/// <summary>
		/// Set only by OK; the constructor's arguments go into the text boxes, not here.
		/// </summary>
		public string serverAddress;
		public int serverPort;
		private Label lbAddress = new Label();
		private Label lbPort = new Label();
		private TextBox txtAddress = new TextBox();
		private TextBox txtPort = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		private ResManagement myRM;

		public ChangeServer(string serverAddress, int serverPort, ResManagement myRM)
		{
			this.myRM = myRM;
			lbAddress.SetBounds(12, 15, 180, 16);
			txtAddress.SetBounds(12, 35, 180, 20);
			lbPort.SetBounds(202, 15, 80, 16);
			txtPort.SetBounds(202, 35, 80, 20);
			btnOK.SetBounds(112, 70, 80, 23);
			btnCancel.SetBounds(202, 70, 80, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			// Cancel closes through DialogResult and leaves the public fields untouched.
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lbAddress, txtAddress, lbPort, txtPort, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(294, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			txtAddress.Text = serverAddress;
			txtPort.Text = serverPort.ToString();
			Text = myRM.GetString("ChangeServer.title");
			lbAddress.Text = myRM.GetString("ChangeServer.lbAddress");
			lbPort.Text = myRM.GetString("ChangeServer.lbPort");
			btnOK.Text = myRM.GetString("ChangeServer.btnOK");
			btnCancel.Text = myRM.GetString("ChangeServer.btnCancel");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A port that is no number is shown as an error, and the dialog stays open.
			int port;
			// TryParse rejects empty text, letters and values outside the int range; the address
			// box is not checked.
			if (!int.TryParse(txtPort.Text, out port))
			{
				MessageBox.Show(myRM.GetString("ChangeServer.errorPort"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The address is taken as typed, as text.
			serverAddress = txtAddress.Text;
			serverPort = port;
			ok = true;
			this.Close();
		}
	}
}
