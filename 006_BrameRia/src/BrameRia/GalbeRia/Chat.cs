using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BrameRia.MivaBex;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// The chat with one contact, in the Conference window. It talks to the contact over the socket it
	/// is given, one line per message (SvizzShare.getCryptBytes): USER#name (who calls, sent first by
	/// the side that knows whom it calls), MESSAGE#text, NEWSTATUS#status (asks for the other's status
	/// in reply) and CHANGESTATUS#status, CONACK# (a routed connection is ready), FILEREQUEST#path,
	/// RELEASE#wwwport#ftpport#password#sessionid and RELEASESTOP# (the right to search the sender's
	/// shares given and taken back) and LOGOUT#.
	/// </summary>
	public class Chat : global::GalbeRia.Conference
	{
		public class StatusChangedEventArgs : EventArgs
		{
			public string status;
			public bool reply;

			public StatusChangedEventArgs(string status, bool reply)
			{
				this.status = status;
				this.reply = reply;
			}
		}

		public delegate void ReleaseActivatedHandler(object sender, SvizzShare.ReleaseEventArgs e);
		public delegate void ReleaseStoppedHandler(object sender, SvizzShare.ReleaseEventArgs e);
		public delegate void QueryReceivedHandler(object sender, SvizzShare.QueryEventArgs e);
		public delegate void QueryStopReceivedHandler(object sender, SvizzShare.QueryEventArgs e);
		public delegate void LogoutReceivedHandler(object sender, EventArgs e);
		public delegate void StatusChangedHandler(object sender, StatusChangedEventArgs e);
		public event ReleaseActivatedHandler ReleaseActivated;
		public event ReleaseStoppedHandler ReleaseStopped;
		public event QueryReceivedHandler QueryReceived;
		public event QueryStopReceivedHandler QueryStopReceived;
		public event LogoutReceivedHandler LogoutReceived;
		public event StatusChangedHandler StatusChanged;

		public ExRichTextBox txtChat = new ExRichTextBox();
		public CheckBox chkRelease = new CheckBox();
		public bool _bHasSearchRight = false;
		public string contactname;
		public Socket connection;
		public NetworkStream stream;
		private TextBox txtInput = new TextBox();
		private StreamReader reader;
		private TreeControl tcPath;
		private ResManagement myRM;
		private string me, ip, wwwPort, ftpPort, sessionID, password;
		private SvizzShare.QueryEventArgs query;

		/// <summary>A connection from a caller not known yet: its first line names it.</summary>
		public Chat(Socket connection, string me, TreeControl tcPath, ResManagement myRM, string wwwPort, string ftpPort, string sessionID)
			: this(connection, null, me, tcPath, myRM, wwwPort, ftpPort, sessionID)
		{
		}

		public Chat(Socket connection, string contactname, string me, TreeControl tcPath, ResManagement myRM, string wwwPort, string ftpPort, string sessionID)
		{
			this.connection = connection;
			this.me = me;
			this.tcPath = tcPath;
			this.myRM = myRM;
			this.wwwPort = wwwPort;
			this.ftpPort = ftpPort;
			this.sessionID = sessionID;
			stream = new NetworkStream(connection);
			reader = new StreamReader(stream, System.Text.Encoding.UTF8);
			if (contactname == null)
				contactname = reader.ReadLine().Substring(5);
			else
				Send("USER#" + me);
			this.contactname = contactname;
			ip = ((IPEndPoint)connection.RemoteEndPoint).Address.ToString();

			Text = C("lbHeadline").Text = contactname;
			txtChat.ReadOnly = true;
			txtChat.Dock = DockStyle.Fill;
			C("panChatProgress").Controls.Add(txtChat);
			txtInput.Multiline = true;
			txtInput.Dock = DockStyle.Fill;
			C("panChatInputBottomFill").Controls.Add(txtInput);
			chkRelease.Dock = DockStyle.Top;
			chkRelease.Height = 40;
			C("panRight").Controls.Add(chkRelease);
			chkRelease.BringToFront();
			AcceptButton = btnSend;
			btnSend.Text = myRM.GetString("Chat.btnSend");
			C("btnSendFile").Text = myRM.GetString("Chat.btnSendFile");
			C("btnClose").Text = myRM.GetString("Chat.btnClose");
			chkRelease.Text = myRM.GetString("Chat.chkRelease");

			btnSend.Click += new EventHandler(btnSend_Click);
			C("btnSendFile").Click += new EventHandler(btnSendFile_Click);
			C("btnSmileyInfo").Click += delegate { new SmileyInfo().Show(); };
			C("btnClose").Click += delegate { Hide(); };
			chkRelease.CheckedChanged += new EventHandler(chkRelease_CheckedChanged);
			// the smiley buttons write their code; the pictures are those of the smiley legend
			string[] codes = { ":-)", ",-)", ";-)", ":-(", ";-(", "/vi", "/ru" };
			string[] pictures = { "imgSmileyHappy0", "imgSmileyHappy1", "imgSmileyHappy2", "imgSmileySad1", "imgSmileySad0", "imgSmileyRude1", "imgSmileyRude0" };
			System.Resources.ResourceManager smileys = new System.Resources.ResourceManager(typeof(SmileyInfo));
			for (int i = 0; i < codes.Length; i++)
			{
				string code = codes[i];
				((Button)C("btnSmiley" + (i + 1))).Image = (Image)smileys.GetObject(pictures[i]);
				C("btnSmiley" + (i + 1)).Click += delegate { txtInput.AppendText(code); };
			}

			// the lines read come in on a thread of their own and are handled in the window's thread
			CreateHandle();
			Thread receiver = new Thread(new ThreadStart(Receive));
			receiver.IsBackground = true;
			receiver.Start();
		}

		private Control C(string name)
		{
			return Controls.Find(name, true)[0];
		}

		private void Send(string line)
		{
			try
			{
				byte[] wbytes = SvizzShare.getCryptBytes(line);
				stream.Write(wbytes, 0, wbytes.Length);
			}
			catch
			{
			}
		}

		private void Receive()
		{
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string received = SvizzShare.getCryptString(line);
					BeginInvoke(new MethodInvoker(delegate { Received(received); }));
				}
			}
			catch
			{
			}
		}

		private void Received(string line)
		{
			string command = line.Substring(0, line.IndexOf("#") + 1);
			string[] args = line.Substring(command.Length).Split('#');
			switch (command)
			{
				case "MESSAGE#":
					txtChat.AppendText("\n" + contactname + ": " + args[0]);
					Show();
					break;
				case "NEWSTATUS#":
				case "CHANGESTATUS#":
					if (StatusChanged != null)
						StatusChanged(this, new StatusChangedEventArgs(args[0], command == "NEWSTATUS#"));
					break;
				case "CONACK#":
					btnSend.Enabled = true;
					break;
				case "FILEREQUEST#":
					txtChat.AppendText("\n" + contactname + myRM.GetString("Chat.FileRequest") + args[0] + "\n");
					Show();
					break;
				case "RELEASE#":
					_bHasSearchRight = true;
					query = new SvizzShare.QueryEventArgs(contactname, ip, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), args[2], args[3]);
					if (QueryReceived != null)
						QueryReceived(this, query);
					break;
				case "RELEASESTOP#":
					_bHasSearchRight = false;
					if (QueryStopReceived != null)
						QueryStopReceived(this, query);
					break;
				case "LOGOUT#":
					if (LogoutReceived != null)
						LogoutReceived(this, EventArgs.Empty);
					break;
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			foreach (string line in txtInput.Lines)
				Send("MESSAGE#" + line);
			txtChat.AppendText("\n" + me + ": " + txtInput.Text);
			txtInput.Clear();
		}

		private void btnSendFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				Send("FILEREQUEST#" + dialog.FileName);
				txtChat.AppendText("\n" + myRM.GetString("Chat.FileSendStart") + "\n");
			}
		}

		/// <summary>
		/// Checked gives the contact the right to search the checked folders of tcPath through the local
		/// web and FTP server, with a password of its own; unchecked takes it back.
		/// </summary>
		private void chkRelease_CheckedChanged(object sender, EventArgs e)
		{
			if (chkRelease.Checked)
			{
				password = Guid.NewGuid().ToString("N");
				Send("RELEASE#" + wwwPort + "#" + ftpPort + "#" + password + "#" + sessionID);
				if (ReleaseActivated != null)
					ReleaseActivated(this, new SvizzShare.ReleaseEventArgs(contactname, ip, tcPath, Convert.ToInt32(wwwPort), Convert.ToInt32(ftpPort), password, sessionID));
			}
			else
			{
				Send("RELEASESTOP#");
				if (ReleaseStopped != null)
					ReleaseStopped(this, new SvizzShare.ReleaseEventArgs(contactname, ip, tcPath, Convert.ToInt32(wwwPort), Convert.ToInt32(ftpPort), password, sessionID));
			}
		}

		/// <summary>Closing the window only hides it while the connection is open.</summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (connection.Connected)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Adds to the list the paths of the checked nodes of the tree: a node's Tag "1:server\share"
		/// gives \\server\share, "2:C:\dir" gives file://C:/dir (loadSettings reads them back).
		/// </summary>
		public static void BuildCheckedPaths(ref SortedList list, TreeControl tc)
		{
			foreach (Node node in tc.Nodes)
				AddCheckedPaths(list, node);
		}

		private static void AddCheckedPaths(SortedList list, Node node)
		{
			string tag = node.Tag as string;
			if (node.Checked && tag != null)
				list[tag.StartsWith("1:") ? @"\\" + tag.Substring(2) : "file://" + tag.Substring(2).Replace(@"\", "/")] = node;
			foreach (Node child in node.Nodes)
				AddCheckedPaths(list, child);
		}
	}
}
