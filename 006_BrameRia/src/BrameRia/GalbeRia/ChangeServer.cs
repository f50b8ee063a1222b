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
		public bool ok = false;
		public string serverAddress;
		public int serverPort;
		private Label lbAddress = new Label();
		private Label lbPort = new Label();
		private TextBox txtAddress = new TextBox();
		private TextBox txtPort = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public ChangeServer(string serverAddress, int serverPort, ResManagement myRM)
		{
			lbAddress.SetBounds(12, 15, 180, 16);
			txtAddress.SetBounds(12, 35, 180, 20);
			lbPort.SetBounds(202, 15, 80, 16);
			txtPort.SetBounds(202, 35, 80, 20);
			btnOK.SetBounds(112, 70, 80, 23);
			btnCancel.SetBounds(202, 70, 80, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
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
			serverAddress = txtAddress.Text;
			serverPort = Convert.ToInt32(txtPort.Text);
			ok = true;
			this.Close();
		}
	}
}
