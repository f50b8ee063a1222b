/*
 * Shows a login dialog, sends the typed user name and password to a TCP server, and on success
 * loads the user's contacts, online contacts with their endpoints, and a router list into public
 * fields that the caller reads after the dialog closes. Each request is built as '#'-separated
 * text, encrypted with SvizzShare.getCryptBytes, and each reply line is decrypted with
 * getCryptString and split on '#'. The ok flag turns true only after the whole exchange has
 * finished and STOP has been sent. If autologin was passed in, Load runs the login handler at
 * once, and Register opens CreateContact to prefill new credentials.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using BrameRia.MivaBex;


namespace BrameRia.GalbeRia
{
	/// <summary>
	/// Summary description for Login.
	/// </summary>
	public class Login : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox		txtUser;
		private System.Windows.Forms.TextBox		txtPassword;
		private System.Windows.Forms.Label			lbPassword;
		private System.Windows.Forms.Label			lbUser;
		private System.Windows.Forms.Button			btnRegister;
		private System.Windows.Forms.Button			btnLogin;
		public System.Windows.Forms.CheckBox		chkAutologin;
		private System.Windows.Forms.Panel			panel1;
		private System.Windows.Forms.Panel			panLine;
		private System.Windows.Forms.Label			lbHeadline;
		private System.Windows.Forms.Label			lbDes;
		private System.Windows.Forms.Button			btnCancel;
		private System.ComponentModel.Container		components = null;
		/// <summary>
		/// Router entries from the GETROUTER reply, kept in reply order for the caller.
		/// </summary>
		public	ArrayList							router = new ArrayList();
		/// <summary>
		/// Read by the caller after the dialog closes; it becomes true only at the end of a fully
		/// successful login exchange.
		/// </summary>
		public	bool								ok = false;
		private bool								autologin = false;
		private int									serverPort;
		private string								serverAddress;
		private Socket								client;
		private ResManagement						myRM;
		public	string								user;
		public	string								pwd;
		/// <summary>
		/// Contact names from the GETCONTACTS reply.
		/// </summary>
		public	ArrayList							contacts = new ArrayList();
		/// <summary>
		/// Online contacts as contact structs, each holding a name and the endpoint parsed from its
		/// GETADDRESS reply.
		/// </summary>
		public	ArrayList							online = new ArrayList();
		
		/// <summary>
		/// The passed credentials prefill the text boxes. LocalizeForm runs after
		/// InitializeComponent because it replaces the designer's texts.
		/// </summary>
		public Login(string serverAddress, int serverPort, ResManagement myRM, string user, string pwd, bool autologin)
		{
			InitializeComponent();
			this.serverAddress = serverAddress;
			this.serverPort = serverPort;
			this.autologin = autologin;
			this.myRM =myRM;
			this.user = user;
			this.pwd = pwd;
			this.txtUser.Text = user;
			this.txtPassword.Text = pwd;
			this.LocalizeForm();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Login));
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.lbUser = new System.Windows.Forms.Label();
			this.btnLogin = new System.Windows.Forms.Button();
			this.btnRegister = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbDes = new System.Windows.Forms.Label();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.panLine = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkAutologin = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(80, 88);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(216, 20);
			this.txtUser.TabIndex = 0;
			this.txtUser.Text = "";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(80, 120);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(216, 20);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.Text = "";
			// 
			// lbPassword
			// 
			this.lbPassword.Location = new System.Drawing.Point(8, 122);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new System.Drawing.Size(64, 23);
			this.lbPassword.TabIndex = 3;
			this.lbPassword.Text = "Passwort:";
			// 
			// lbUser
			// 
			this.lbUser.Location = new System.Drawing.Point(8, 90);
			this.lbUser.Name = "lbUser";
			this.lbUser.Size = new System.Drawing.Size(64, 23);
			this.lbUser.TabIndex = 4;
			this.lbUser.Text = "Username:";
			// 
			// btnLogin
			// 
			this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnLogin.Location = new System.Drawing.Point(224, 192);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.TabIndex = 5;
			this.btnLogin.Text = "Anmelden";
			this.btnLogin.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnRegister
			// 
			this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRegister.Location = new System.Drawing.Point(144, 192);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.TabIndex = 10;
			this.btnRegister.Text = "Registrieren";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.lbDes);
			this.panel1.Controls.Add(this.lbHeadline);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 72);
			this.panel1.TabIndex = 7;
			// 
			// lbDes
			// 
			this.lbDes.BackColor = System.Drawing.Color.White;
			this.lbDes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbDes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.lbDes.ForeColor = System.Drawing.Color.Black;
			this.lbDes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbDes.Location = new System.Drawing.Point(24, 40);
			this.lbDes.Name = "lbDes";
			this.lbDes.Size = new System.Drawing.Size(680, 24);
			this.lbDes.TabIndex = 2;
			this.lbDes.Text = "Noch keinen Account, bitte registrienen ";
			// 
			// lbHeadline
			// 
			this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbHeadline.ForeColor = System.Drawing.Color.Black;
			this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbHeadline.Location = new System.Drawing.Point(8, 8);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(720, 25);
			this.lbHeadline.TabIndex = 1;
			this.lbHeadline.Text = "Anmelden als ...";
			// 
			// panLine
			// 
			this.panLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panLine.Location = new System.Drawing.Point(0, 184);
			this.panLine.Name = "panLine";
			this.panLine.Size = new System.Drawing.Size(312, 1);
			this.panLine.TabIndex = 11;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(8, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkAutologin
			// 
			this.chkAutologin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAutologin.Location = new System.Drawing.Point(8, 152);
			this.chkAutologin.Name = "chkAutologin";
			this.chkAutologin.Size = new System.Drawing.Size(280, 24);
			this.chkAutologin.TabIndex = 13;
			this.chkAutologin.Text = "Beim Start von Elvavio automatisch einloggen";
			// 
			// Login
			// 
			this.AcceptButton = this.btnLogin;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 224);
			this.Controls.Add(this.chkAutologin);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.panLine);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.lbUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Login";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Anmelden";
			this.Closing += new CancelEventHandler(login_Closing);
			this.Load += new System.EventHandler(Login_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// If CreateContact reports ok, its user and password are copied into the fields, so a
		/// following login uses the new account.
		/// </summary>
		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			CreateContact frmAddContact = new CreateContact(serverAddress, serverPort, myRM);
			frmAddContact.ShowDialog();
			if(frmAddContact.ok)
			{
				txtUser.Text = frmAddContact.user;
				txtPassword.Text = frmAddContact.password;
			}
			btnLogin.Focus();
		}

		/// <summary>
		/// Login and data fetch all run over one connection in a fixed order: LOGIN, GETCONTACTS,
		/// GETONLINE, GETADDRESS for each online name, GETROUTER, then STOP.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			String command;
			byte[] bytes;
			string input;
			try
			{
				IPEndPoint endpoint = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
				client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
				// With send and receive limits of 5000 ms, a stalled server makes a call throw,
				// and the catch below handles it.
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
				client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 5000);
				client.Connect(endpoint);
				NetworkStream ns = new NetworkStream(client);
				StreamReader sr = new StreamReader(ns, System.Text.Encoding.UTF8);
				// The local address sent in LOGIN is the first address in the host's DNS entry.
				IPHostEntry IPHost = Dns.Resolve(Dns.GetHostName());
				string myIP = IPHost.AddressList[0].ToString();
				// Message form is LOGIN#user#password#false#ip. The retry below sends the same
				// message with the flag set to true.
				bytes = SvizzShare.getCryptBytes("LOGIN#" + txtUser.Text + "#" + txtPassword.Text + "#false#" + myIP);
				ns.Write(bytes, 0, bytes.Length);
				input = sr.ReadLine();
				input = SvizzShare.getCryptString(input);
				// For the reply "ERROR2", the user is asked whether to continue. Yes resends LOGIN
				// with the true flag, and that reply still goes through the ERROR check below. No
				// sends STOP and returns with ok false.
				if(input=="ERROR2")
				{
					DialogResult result;
					result = MessageBox.Show(
						myRM.GetString("Login.alreadyOn"),
						"Share login error.",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);

					if(result == DialogResult.Yes)
					{
						bytes = SvizzShare.getCryptBytes("LOGIN#" + txtUser.Text + "#" + txtPassword.Text + "#true#" + myIP);
						ns.Write(bytes, 0, bytes.Length);
						input = sr.ReadLine();
						input = SvizzShare.getCryptString(input);
					}
					else
					{
						bytes = SvizzShare.getCryptBytes("STOP#");
						ns.Write(bytes, 0, bytes.Length);
						client.Close();
						return;
					}

				}

				// The text after the first five characters picks the resource key. For example,
				// "ERROR3" shows the string for "Server.error3".
				if(input.StartsWith("ERROR"))
				{
					MessageBox.Show(
						myRM.GetString("Server.error" + input.Substring(5)),
						"Error!",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);
			
					bytes = SvizzShare.getCryptBytes("STOP#");
					ns.Write(bytes, 0, bytes.Length);
					client.Close();
					return;
				}

				// The public user and pwd are updated only once the server has accepted the login.
				user = txtUser.Text;
				pwd = txtPassword.Text;
				//Kontakte holen
				command="GETCONTACTS#" + user;
				bytes = SvizzShare.getCryptBytes(command);
				ns.Write(bytes, 0, bytes.Length);
				input = sr.ReadLine();
				input = SvizzShare.getCryptString(input);
				// The first '#'-terminated field is skipped. For example, "X#a#b#" becomes "a#b#",
				// which adds a and then b, and the loop stops when the remainder is "".
				input=input.Substring(input.IndexOf("#")+1);
				while(input!= "" && input!="#")
				{
					contacts.Add(input.Substring(0, input.IndexOf("#")));
					input=input.Substring(input.IndexOf("#")+1);
				}
				//Online Kontakte holen
				command="GETONLINE#" + user;
				bytes = SvizzShare.getCryptBytes(command);
				ns.Write(bytes, 0, bytes.Length);
				input = sr.ReadLine();
				input = SvizzShare.getCryptString(input);
				ArrayList tmp = new ArrayList();
				input=input.Substring(input.IndexOf("#")+1);
				while(input!="#" && input!="")
				{
					tmp.Add(input.Substring(0, input.IndexOf("#")));
					input=input.Substring(input.IndexOf("#")+1);
				}
				for(int i=0; i<tmp.Count; i++)
				{
					command="GETADDRESS#" + (string)tmp[i];
					bytes = SvizzShare.getCryptBytes(command);
					ns.Write(bytes, 0, bytes.Length);
					input = sr.ReadLine();
					input = SvizzShare.getCryptString(input);
					input=input.Substring(input.IndexOf("#")+1);
					string adr;
					int port;
					adr = input.Substring(0, input.IndexOf("#"));
					port = Convert.ToInt32((input.Substring(input.IndexOf("#")+1)));
					contact kontakt = new contact((string)tmp[i], new IPEndPoint(IPAddress.Parse(adr), port));
					online.Add(kontakt);
				}
				//Router holen
				command="GETROUTER#";
				bytes = SvizzShare.getCryptBytes(command);
				ns.Write(bytes, 0, bytes.Length);
				input = sr.ReadLine();
				input = SvizzShare.getCryptString(input);
				// No leading field is skipped here. The loop stops when no '#' remains or when '#'
				// is the first character, so an empty entry ends the list.
				while(input.IndexOf("#")>0)
				{
					router.Add(input.Substring(0, input.IndexOf("#")));
					input=input.Substring(input.IndexOf("#")+1);
				}
				//Ende-Signal senden
				bytes = SvizzShare.getCryptBytes("STOP#");
				ns.Write(bytes, 0, bytes.Length);
				client.Close();
				ok=true;
				this.Close();
			}
			catch(Exception)
			{
				// Any exception ends here. The dialog stays open with ok still false, so the user
				// can try again.
				MessageBox.Show(
					myRM.GetString("AddContact.errorOffline"),
					"Error!",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
			}
		}

		private void login_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			ok = false;
			this.Close();
		}

		/// <summary>
		/// Labels and buttons take their text from the resource manager. Some keys are shared with
		/// other forms.
		/// </summary>
		private void LocalizeForm()
		{
			this.Text = this.myRM.GetString("G10SvizzShare.btnLogin");
			this.lbHeadline.Text = this.myRM.GetString("Login.title");
			this.lbDes.Text = this.myRM.GetString("Login.lbDes");
			this.btnCancel.Text = this.myRM.GetString("AddContact.btnCancel");
			this.btnLogin.Text = this.myRM.GetString("Login.btnLogin");
			this.btnRegister.Text = this.myRM.GetString("Login.btnRegister");
			this.lbPassword.Text = this.myRM.GetString("CreateContact.lbPassword");
			this.chkAutologin.Text = this.myRM.GetString("Login.chkAutologin");
		}

		/// <summary>
		/// Theme colours are applied before the automatic login. The handler gets null event args,
		/// which it never reads.
		/// </summary>
		private void Login_Load(object sender, System.EventArgs e)
		{
			Crownwood.DotNetMagic.Common.ThemeColorHelper colors = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
			this.BackColor = colors.CaptionColor1();
			this.panLine.BackColor = colors.CaptionColor2();
			this.btnCancel.BackColor = SystemColors.Control;

			if(this.autologin)
				this.button1_Click(this.btnLogin, null);
		}
	}

	/// <summary>
	/// Pairs a contact name with the network endpoint reported for it by the server.
	/// </summary>
	public struct contact
	{
		public string name;
		public IPEndPoint endpoint;
		public contact(string name, IPEndPoint endpoint)
		{
			this.name = name;
			this.endpoint = endpoint;
		}
	}
}
