/*
 * Adds a contact by asking the logon server about a typed name. The constructor lays out a fixed
 * dialog and takes all its texts from myRM. Each OK click opens a fresh TCP connection to
 * serverAddress:serverPort, sends encrypted lines and reads one encrypted reply line, then decides
 * whether the dialog closes. The caller reads ok, contactname and contactEP once the dialog has
 * closed; a refused name or a failed connection leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BrameRia.MivaBex;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// Asks for the name of a new contact. OK asks the logon server for the contact's address
	/// (GETADDRESS; ERROR3 is an unknown name, any other error an offline contact) and puts it on the
	/// user's contact list (CONTACTACK#contact#user). Then ok and contactname are set, and contactEP
	/// when the contact is online.
	/// </summary>
	public class AddContact : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read by the caller after the dialog closes; Cancel never touches it, so it stays false
		/// then.
		/// </summary>
		public bool ok = false;
		public string contactname;
		/// <summary>
		/// Stays null when the server's reply starts with ERROR (other than ERROR3), that is for an
		/// offline contact that is still added.
		/// </summary>
		public IPEndPoint contactEP = null;
		/// <summary>
		/// The user's own name, sent as the last field of CONTACTACK.
		/// </summary>
		private string me;
		private string serverAddress;
		private int serverPort;
		private ResManagement myRM;
		private Label lbName = new Label();
		private TextBox txtName = new TextBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public AddContact(string me, string serverAddress, int serverPort, ResManagement myRM)
		{
			this.me = me;
			this.serverAddress = serverAddress;
			this.serverPort = serverPort;
			this.myRM = myRM;
			lbName.SetBounds(12, 15, 270, 16);
			txtName.SetBounds(12, 35, 270, 20);
			btnOK.SetBounds(112, 70, 80, 23);
			btnCancel.SetBounds(202, 70, 80, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			// Cancel closes the modal dialog through its DialogResult without running btnOK_Click.
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lbName, txtName, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(294, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = myRM.GetString("AddContact.title");
			lbName.Text = myRM.GetString("AddContact.lbName");
			btnOK.Text = myRM.GetString("AddContact.btnOK");
			btnCancel.Text = myRM.GetString("AddContact.btnCancel");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A new connection for every click, so a failed attempt can simply be repeated.
				Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket.Connect(new IPEndPoint(IPAddress.Parse(serverAddress), serverPort));
				NetworkStream ns = new NetworkStream(socket);
				StreamReader reader = new StreamReader(ns, System.Text.Encoding.UTF8);
				byte[] wbytes = SvizzShare.getCryptBytes("GETADDRESS#" + txtName.Text);
				ns.Write(wbytes, 0, wbytes.Length);
				string reply = SvizzShare.getCryptString(reader.ReadLine());
				// For ERROR3 no CONTACTACK is sent and ok stays false, so the dialog stays open
				// for another name.
				if (reply == "ERROR3")
				{
					MessageBox.Show(myRM.GetString("Server.error3"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The acknowledgement is sent for offline contacts too; only contactEP depends
					// on the reply.
					wbytes = SvizzShare.getCryptBytes("CONTACTACK#" + txtName.Text + "#" + me);
					ns.Write(wbytes, 0, wbytes.Length);
					contactname = txtName.Text;
					// reply "X#ip#port" for a contact online
					if (!reply.StartsWith("ERROR"))
					{
						string[] fields = reply.Split('#');
						// A reply such as "X#<ip>#4711" gives an endpoint at that address with
						// port 4711.
						contactEP = new IPEndPoint(IPAddress.Parse(fields[1]), Convert.ToInt32(fields[2]));
					}
					ok = true;
				}
				// STOP# ends the session in both branches before the socket is closed.
				wbytes = SvizzShare.getCryptBytes("STOP#");
				ns.Write(wbytes, 0, wbytes.Length);
				socket.Close();
				// Only a successful add closes the window; after ERROR3 the user can type another
				// name.
				if (ok)
				{
					this.Close();
				}
			}
			catch
			{
				// Any failure, from connecting to parsing the reply, lands here with the offline
				// message, and the dialog stays open.
				MessageBox.Show(myRM.GetString("AddContact.errorOffline"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
