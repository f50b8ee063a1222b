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
	/// Shows a contact's details as far as the contact lets the user see them: GETUSERDATA#contact#user
	/// answers like the user's own details in Userdetails, with an empty value for each one hidden.
	/// </summary>
	public class ForeignDetails : System.Windows.Forms.Form
	{
		private Label lbDetails = new Label();

		public ForeignDetails(string serverAddress, string contact, string me, int serverPort, ResManagement myRM)
		{
			lbDetails.Dock = DockStyle.Fill;
			lbDetails.Padding = new Padding(12);
			Controls.Add(lbDetails);
			ClientSize = new Size(294, 110);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			Text = contact;
			try
			{
				Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket.Connect(new IPEndPoint(IPAddress.Parse(serverAddress), serverPort));
				NetworkStream ns = new NetworkStream(socket);
				StreamReader reader = new StreamReader(ns, System.Text.Encoding.UTF8);
				byte[] wbytes = SvizzShare.getCryptBytes("GETUSERDATA#" + contact + "#" + me);
				ns.Write(wbytes, 0, wbytes.Length);
				string reply = SvizzShare.getCryptString(reader.ReadLine());
				if (reply.StartsWith("USERDATA"))
				{
					// value, All, Con for first name, last name, email and phone
					string[] fields = reply.Substring(8).Split('#');
					string[] labels = { "CreateContact.lbVorname", "CreateContact.lbNachname", "ForeignDetails.lbEmail", "CreateContact.lbPhone" };
					for (int i = 0; i < labels.Length; i++)
						lbDetails.Text += myRM.GetString(labels[i]) + " " + fields[3 * i] + "\n";
				}
				else
				{
					lbDetails.Text = reply.Substring(5);
				}
				wbytes = SvizzShare.getCryptBytes("STOP#");
				ns.Write(wbytes, 0, wbytes.Length);
				socket.Close();
			}
			catch
			{
				lbDetails.Text = myRM.GetString("AddContact.errorOffline");
			}
		}
	}
}
