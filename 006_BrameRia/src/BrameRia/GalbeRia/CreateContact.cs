/*
 * A WinForms dialog that registers a new account with a server over TCP and returns the chosen
 * login to its caller. The constructor stores the server address, port and resource manager, then
 * replaces the designer texts with localized strings. When OK is clicked, the input is checked, a
 * single encrypted REGISTER message is sent, one encrypted reply line is read, and STOP# is sent
 * before the socket closes. Only a "REGISTER ACK" reply sets the public user, password and ok
 * fields and closes the form, so the caller should read them after the dialog ends.
 */
namespace BrameRia.GalbeRia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Security.Cryptography;
	using System.Net;
	using System.Net.Sockets;
	using BrameRia.MivaBex;

	/// <summary>
	/// Summary description for CreateContact.
	/// </summary>
	public class CreateContact : System.Windows.Forms.Form
	{
		/// <summary>
		/// TCP port that btnOK_Click pairs with serverAddress to build the endpoint.
		/// </summary>
		private int serverPort;		
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lbUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPassword2;
		private System.Windows.Forms.Label lbPassword2;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.Label lbVorname;
		private System.Windows.Forms.TextBox txtVorname;
		private System.Windows.Forms.Label lbNachname;
		private System.Windows.Forms.TextBox txtNachname;
		private System.Windows.Forms.Label lbEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lbPhone;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.CheckBox chkPhoneCon;
		private System.Windows.Forms.CheckBox chkEmailCon;
		private System.Windows.Forms.CheckBox chkNachnameCon;
		private System.Windows.Forms.CheckBox chkVornameCon;
		private System.Windows.Forms.Label lbCheckboxes;
		private System.Windows.Forms.CheckBox chkPhoneAll;
		private System.Windows.Forms.CheckBox chkEmailAll;
		private System.Windows.Forms.CheckBox chkNachnameAll;
		private System.Windows.Forms.CheckBox chkVornameAll;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbHeadline;
		private System.Windows.Forms.Label grpLogin;
		private System.Windows.Forms.Panel panLine1;
		private System.Windows.Forms.Label grpPersonal;
		private System.Windows.Forms.Panel panLine2;
		private System.Windows.Forms.Panel panLine3;

		/// <summary>
		/// Becomes true only after the server answers "REGISTER ACK"; Cancel resets it to false.
		/// </summary>
		public bool ok=false;	// return-variable for ok and cancel button

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A Connection to the submitted server is established and a new 
		/// contact for this sever is created.
		/// Therefore the system reads the data filled into the texboxes and
		/// sends a register command to the contact sever.
		/// </summary>
		/// <param name="serverAddress">IP address of the send contact server</param>
		/// <param name="serverPort">Port of the same</param>
		public string user;		// to login
		/// <summary>
		/// Set together with user only on success, holding the password exactly as typed.
		/// </summary>
		public string password;	// to login
		/// <summary>
		/// Passed to IPAddress.Parse and used with an InterNetwork socket, so it must be an IPv4
		/// literal; a host name throws and ends in the offline message.
		/// </summary>
		private string serverAddress;
		private BrameRia.MivaBex.ResManagement myRM;
		/// <summary>
		/// InitializeComponent must run first, because LocalizeForm writes to the controls it
		/// creates.
		/// </summary>
		public CreateContact(string serverAddress, int serverPort, ResManagement myRM)
		{
			InitializeComponent();
			this.serverAddress = serverAddress;
			this.serverPort = serverPort;
			this.myRM = myRM;
			LocalizeForm();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CreateContact));
			this.lbUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.txtPassword2 = new System.Windows.Forms.TextBox();
			this.lbPassword2 = new System.Windows.Forms.Label();
			this.chkPhoneCon = new System.Windows.Forms.CheckBox();
			this.chkEmailCon = new System.Windows.Forms.CheckBox();
			this.chkNachnameCon = new System.Windows.Forms.CheckBox();
			this.chkVornameCon = new System.Windows.Forms.CheckBox();
			this.lbCheckboxes = new System.Windows.Forms.Label();
			this.chkPhoneAll = new System.Windows.Forms.CheckBox();
			this.chkEmailAll = new System.Windows.Forms.CheckBox();
			this.chkNachnameAll = new System.Windows.Forms.CheckBox();
			this.chkVornameAll = new System.Windows.Forms.CheckBox();
			this.lbPhone = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.lbEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lbNachname = new System.Windows.Forms.Label();
			this.txtNachname = new System.Windows.Forms.TextBox();
			this.lbVorname = new System.Windows.Forms.Label();
			this.txtVorname = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.grpLogin = new System.Windows.Forms.Label();
			this.panLine1 = new System.Windows.Forms.Panel();
			this.grpPersonal = new System.Windows.Forms.Label();
			this.panLine2 = new System.Windows.Forms.Panel();
			this.panLine3 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbUser
			// 
			this.lbUser.Location = new System.Drawing.Point(8, 88);
			this.lbUser.Name = "lbUser";
			this.lbUser.Size = new System.Drawing.Size(64, 23);
			this.lbUser.TabIndex = 11;
			this.lbUser.Text = "Username:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(72, 86);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(160, 20);
			this.txtUser.TabIndex = 1;
			this.txtUser.Text = "";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(320, 86);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(160, 20);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.Text = "";
			// 
			// lbPassword
			// 
			this.lbPassword.Location = new System.Drawing.Point(240, 88);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new System.Drawing.Size(64, 23);
			this.lbPassword.TabIndex = 14;
			this.lbPassword.Text = "Passwort:";
			// 
			// txtPassword2
			// 
			this.txtPassword2.Location = new System.Drawing.Point(320, 120);
			this.txtPassword2.Name = "txtPassword2";
			this.txtPassword2.PasswordChar = '*';
			this.txtPassword2.Size = new System.Drawing.Size(160, 20);
			this.txtPassword2.TabIndex = 3;
			this.txtPassword2.Text = "";
			// 
			// lbPassword2
			// 
			this.lbPassword2.Location = new System.Drawing.Point(240, 112);
			this.lbPassword2.Name = "lbPassword2";
			this.lbPassword2.Size = new System.Drawing.Size(80, 32);
			this.lbPassword2.TabIndex = 16;
			this.lbPassword2.Text = "Passwort wiederholen:";
			// 
			// chkPhoneCon
			// 
			this.chkPhoneCon.Checked = true;
			this.chkPhoneCon.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPhoneCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPhoneCon.Location = new System.Drawing.Point(376, 272);
			this.chkPhoneCon.Name = "chkPhoneCon";
			this.chkPhoneCon.Size = new System.Drawing.Size(64, 24);
			this.chkPhoneCon.TabIndex = 41;
			this.chkPhoneCon.Text = "Kontakte";
			this.chkPhoneCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkEmailCon
			// 
			this.chkEmailCon.Checked = true;
			this.chkEmailCon.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEmailCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEmailCon.Location = new System.Drawing.Point(376, 248);
			this.chkEmailCon.Name = "chkEmailCon";
			this.chkEmailCon.Size = new System.Drawing.Size(64, 24);
			this.chkEmailCon.TabIndex = 40;
			this.chkEmailCon.Text = "Kontakte";
			this.chkEmailCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkNachnameCon
			// 
			this.chkNachnameCon.Checked = true;
			this.chkNachnameCon.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNachnameCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNachnameCon.Location = new System.Drawing.Point(376, 224);
			this.chkNachnameCon.Name = "chkNachnameCon";
			this.chkNachnameCon.Size = new System.Drawing.Size(64, 24);
			this.chkNachnameCon.TabIndex = 39;
			this.chkNachnameCon.Text = "Kontakte";
			this.chkNachnameCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkVornameCon
			// 
			this.chkVornameCon.Checked = true;
			this.chkVornameCon.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkVornameCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVornameCon.Location = new System.Drawing.Point(376, 200);
			this.chkVornameCon.Name = "chkVornameCon";
			this.chkVornameCon.Size = new System.Drawing.Size(64, 24);
			this.chkVornameCon.TabIndex = 38;
			this.chkVornameCon.Text = "Kontakte";
			this.chkVornameCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// lbCheckboxes
			// 
			this.lbCheckboxes.Location = new System.Drawing.Point(320, 176);
			this.lbCheckboxes.Name = "lbCheckboxes";
			this.lbCheckboxes.Size = new System.Drawing.Size(100, 16);
			this.lbCheckboxes.TabIndex = 37;
			this.lbCheckboxes.Text = "Sichtbar für:";
			// 
			// chkPhoneAll
			// 
			this.chkPhoneAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPhoneAll.Location = new System.Drawing.Point(320, 272);
			this.chkPhoneAll.Name = "chkPhoneAll";
			this.chkPhoneAll.Size = new System.Drawing.Size(48, 24);
			this.chkPhoneAll.TabIndex = 36;
			this.chkPhoneAll.Text = "Alle";
			this.chkPhoneAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkEmailAll
			// 
			this.chkEmailAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEmailAll.Location = new System.Drawing.Point(320, 248);
			this.chkEmailAll.Name = "chkEmailAll";
			this.chkEmailAll.Size = new System.Drawing.Size(48, 24);
			this.chkEmailAll.TabIndex = 35;
			this.chkEmailAll.Text = "Alle";
			this.chkEmailAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkNachnameAll
			// 
			this.chkNachnameAll.Checked = true;
			this.chkNachnameAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNachnameAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNachnameAll.Location = new System.Drawing.Point(320, 224);
			this.chkNachnameAll.Name = "chkNachnameAll";
			this.chkNachnameAll.Size = new System.Drawing.Size(48, 24);
			this.chkNachnameAll.TabIndex = 34;
			this.chkNachnameAll.Text = "Alle";
			this.chkNachnameAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// chkVornameAll
			// 
			this.chkVornameAll.Checked = true;
			this.chkVornameAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkVornameAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVornameAll.Location = new System.Drawing.Point(320, 200);
			this.chkVornameAll.Name = "chkVornameAll";
			this.chkVornameAll.Size = new System.Drawing.Size(48, 24);
			this.chkVornameAll.TabIndex = 33;
			this.chkVornameAll.Text = "Alle";
			this.chkVornameAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
			// 
			// lbPhone
			// 
			this.lbPhone.Location = new System.Drawing.Point(8, 272);
			this.lbPhone.Name = "lbPhone";
			this.lbPhone.Size = new System.Drawing.Size(64, 23);
			this.lbPhone.TabIndex = 19;
			this.lbPhone.Text = "Telefon:";
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(72, 272);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(160, 20);
			this.txtPhone.TabIndex = 7;
			this.txtPhone.Text = "";
			// 
			// lbEmail
			// 
			this.lbEmail.Location = new System.Drawing.Point(8, 248);
			this.lbEmail.Name = "lbEmail";
			this.lbEmail.Size = new System.Drawing.Size(64, 23);
			this.lbEmail.TabIndex = 17;
			this.lbEmail.Text = "Email:";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(72, 248);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(160, 20);
			this.txtEmail.TabIndex = 6;
			this.txtEmail.Text = "";
			// 
			// lbNachname
			// 
			this.lbNachname.Location = new System.Drawing.Point(8, 224);
			this.lbNachname.Name = "lbNachname";
			this.lbNachname.Size = new System.Drawing.Size(64, 23);
			this.lbNachname.TabIndex = 15;
			this.lbNachname.Text = "Nachname:";
			// 
			// txtNachname
			// 
			this.txtNachname.Location = new System.Drawing.Point(72, 224);
			this.txtNachname.Name = "txtNachname";
			this.txtNachname.Size = new System.Drawing.Size(160, 20);
			this.txtNachname.TabIndex = 5;
			this.txtNachname.Text = "";
			// 
			// lbVorname
			// 
			this.lbVorname.Location = new System.Drawing.Point(8, 200);
			this.lbVorname.Name = "lbVorname";
			this.lbVorname.Size = new System.Drawing.Size(64, 23);
			this.lbVorname.TabIndex = 13;
			this.lbVorname.Text = "Vorname:";
			// 
			// txtVorname
			// 
			this.txtVorname.Location = new System.Drawing.Point(72, 200);
			this.txtVorname.Name = "txtVorname";
			this.txtVorname.Size = new System.Drawing.Size(160, 20);
			this.txtVorname.TabIndex = 4;
			this.txtVorname.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(128, 320);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(304, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lbHeadline});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(490, 48);
			this.panel1.TabIndex = 12;
			// 
			// lbHeadline
			// 
			this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbHeadline.ForeColor = System.Drawing.Color.Black;
			this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbHeadline.Location = new System.Drawing.Point(16, 8);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(720, 25);
			this.lbHeadline.TabIndex = 1;
			this.lbHeadline.Text = "_";
			// 
			// grpLogin
			// 
			this.grpLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpLogin.Location = new System.Drawing.Point(8, 56);
			this.grpLogin.Name = "grpLogin";
			this.grpLogin.Size = new System.Drawing.Size(100, 16);
			this.grpLogin.TabIndex = 13;
			this.grpLogin.Text = "Login Daten";
			// 
			// panLine1
			// 
			this.panLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panLine1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panLine1.Location = new System.Drawing.Point(8, 72);
			this.panLine1.Name = "panLine1";
			this.panLine1.Size = new System.Drawing.Size(474, 1);
			this.panLine1.TabIndex = 14;
			// 
			// grpPersonal
			// 
			this.grpPersonal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpPersonal.Location = new System.Drawing.Point(8, 152);
			this.grpPersonal.Name = "grpPersonal";
			this.grpPersonal.Size = new System.Drawing.Size(100, 16);
			this.grpPersonal.TabIndex = 17;
			this.grpPersonal.Text = "Persönliche Daten";
			// 
			// panLine2
			// 
			this.panLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panLine2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panLine2.Location = new System.Drawing.Point(8, 168);
			this.panLine2.Name = "panLine2";
			this.panLine2.Size = new System.Drawing.Size(474, 1);
			this.panLine2.TabIndex = 18;
			// 
			// panLine3
			// 
			this.panLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panLine3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panLine3.Location = new System.Drawing.Point(8, 312);
			this.panLine3.Name = "panLine3";
			this.panLine3.Size = new System.Drawing.Size(474, 1);
			this.panLine3.TabIndex = 42;
			// 
			// CreateContact
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(490, 349);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panLine3,
																		  this.panLine2,
																		  this.grpPersonal,
																		  this.panLine1,
																		  this.grpLogin,
																		  this.panel1,
																		  this.btnOK,
																		  this.btnCancel,
																		  this.lbPassword,
																		  this.txtPassword2,
																		  this.lbPassword2,
																		  this.lbUser,
																		  this.txtUser,
																		  this.txtPassword,
																		  this.chkPhoneCon,
																		  this.chkEmailCon,
																		  this.chkNachnameCon,
																		  this.chkVornameCon,
																		  this.lbCheckboxes,
																		  this.chkPhoneAll,
																		  this.chkEmailAll,
																		  this.chkNachnameAll,
																		  this.chkVornameAll,
																		  this.lbPhone,
																		  this.txtPhone,
																		  this.lbEmail,
																		  this.txtEmail,
																		  this.lbNachname,
																		  this.txtNachname,
																		  this.lbVorname,
																		  this.txtVorname});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateContact";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Neu anmelden";
			this.Load += new System.EventHandler(this.CreateContact_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// For example, user "anna" with password "pw" typed in both boxes passes the check; two
		/// empty password boxes match but still fail because the password must not be empty.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// at first check if username and password are both set
			// and if password and password2 are the same
			if(txtUser.Text!="" && txtPassword.Text==txtPassword2.Text && txtPassword.Text!="")
			{
				// now send a REGISTER command to the chosen server
				try
				{
					// prepeare connection
					IPEndPoint rxEP = new IPEndPoint(IPAddress.Parse(serverAddress), serverPort);
					Socket rxSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					rxSocket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReuseAddress,true);
					rxSocket.Connect(rxEP);
					NetworkStream server = new NetworkStream(rxSocket);
					StreamReader reader = new StreamReader(server, System.Text.Encoding.UTF8);
					
					// try to login with the user typed in
					// please note that this is the clientName and NOT the fullname!
					byte[] sendBytes = SvizzShare.getCryptBytes("REGISTER#" + 
						txtUser.Text + "#" + 
						txtPassword.Text + "#" +
						txtVorname.Text + "#" +
						chkVornameAll.Checked.ToString() + "#" +
						chkVornameCon.Checked.ToString() + "#" +
						txtNachname.Text + "#" +
						chkNachnameAll.Checked.ToString() + "#" +
						chkNachnameCon.Checked.ToString() + "#" +
						txtEmail.Text + "#" +
						chkEmailAll.Checked.ToString() + "#" +
						chkEmailCon.Checked.ToString() + "#" +
						txtPhone.Text + "#" +
						chkPhoneAll.Checked.ToString() + "#" +
						chkPhoneCon.Checked.ToString());
					// Fields are joined by '#' in a fixed order, with flags written as "True" or
					// "False". With user "anna", password "pw", first name "A", every other field
					// empty and the default boxes, the plain text is
					// "REGISTER#anna#pw#A#True#True##True#True##False#True##False#True".
					server.Write(sendBytes,0,sendBytes.Length);
					
					// Blocks until the server sends a newline-terminated line, which is then
					// decrypted before it is compared.
					string check = reader.ReadLine();
					// decrypt and convert received message
					check = SvizzShare.getCryptString(check);
					// if the server sends "REGISTER ACK" the contact has been created
					if(check == "REGISTER ACK")
					{
						MessageBox.Show(myRM.GetString("CreateContact.ack"), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
						// save user and password for login into returnvars
						user = txtUser.Text;
						password = txtPassword.Text;
						ok = true;
					}
					// else throw an error
					else if (check == "REGISTER FAILED")
					{
						// Any reply other than these two strings shows no message and leaves ok
						// false.
						MessageBox.Show(myRM.GetString("CreateContact.errorExist"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// stop server command
					sendBytes = SvizzShare.getCryptBytes("STOP#");;
					// STOP# is sent for every reply, so the server session ends whether or not
					// registration succeeded.
					server.Write(sendBytes,0,sendBytes.Length);

					// close connection
					rxSocket.Close();

					if(ok==true)
					{
						// The form closes only on success, so after a refusal the user can change
						// the input and try again.
						this.Close();
					}
				}
				// connection not successful
				catch
				{
					// Every exception from parsing, connecting, writing or reading ends here with
					// the same offline message.
					MessageBox.Show(myRM.GetString("AddContact.errorOffline"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				// Shown when the user name is empty, the password is empty, or the two password
				// boxes differ.
				MessageBox.Show(myRM.GetString("CreateContact.errorPwd"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sets ok to false so a caller that checks it sees no registration.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.ok = false;
			this.Close();
		}

		/// <summary>
		/// All eight boxes share this handler. A checked "All" box forces its matching "Con" box
		/// on. Unchecking "All" leaves "Con" unchanged, while unchecking "Con" under a checked
		/// "All" re-checks it at once. Setting Checked raises this handler again, but it only ever
		/// sets true, so the re-entry stops.
		/// </summary>
		private void chkBoxes_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkVornameAll.Checked)
			{
				chkVornameCon.Checked = true;
			}

			if(chkNachnameAll.Checked)
			{
				chkNachnameCon.Checked = true;
			}
			
			if(chkEmailAll.Checked)
			{
				chkEmailCon.Checked = true;
			}

			if(chkPhoneAll.Checked)
			{
				chkPhoneCon.Checked = true;
			}
		}

		/// <summary>
		/// lbUser, lbEmail, btnOK and lbHeadline keep their designer texts here. The form title set
		/// first is later copied into the headline by CreateContact_Load.
		/// </summary>
		private void LocalizeForm()
		{
			this.Text = myRM.GetString("CreateContact.title");
			grpLogin.Text = myRM.GetString("CreateContact.grpLogin");
			grpPersonal.Text = myRM.GetString("CreateContact.grpPersonal");
			lbPassword.Text = myRM.GetString("CreateContact.lbPassword");
			lbPassword2.Text = myRM.GetString("CreateContact.lbPassword2");
			lbCheckboxes.Text = myRM.GetString("CreateContact.lbCheckboxes");
			lbVorname.Text = myRM.GetString("CreateContact.lbVorname");
			lbNachname.Text = myRM.GetString("CreateContact.lbNachname");
			lbPhone.Text = myRM.GetString("CreateContact.lbPhone");
			chkVornameAll.Text = myRM.GetString("CreateContact.chkAll");
			chkNachnameAll.Text = myRM.GetString("CreateContact.chkAll");
			chkEmailAll.Text = myRM.GetString("CreateContact.chkAll");
			chkPhoneAll.Text = myRM.GetString("CreateContact.chkAll");
			chkVornameCon.Text = myRM.GetString("CreateContact.chkContact");
			chkNachnameCon.Text = myRM.GetString("CreateContact.chkContact");
			chkEmailCon.Text = myRM.GetString("CreateContact.chkContact");
			chkPhoneCon.Text = myRM.GetString("CreateContact.chkContact");
			btnCancel.Text = myRM.GetString("AddContact.btnCancel");
		}

		private void CreateContact_Load(object sender, System.EventArgs e)
		{
			// headline shows the form title
			this.lbHeadline.Text = this.Text;
			// Load runs after the constructor, so the headline already receives the localized
			// title. The theme helper then colors the form background and the three separator
			// lines.
			Crownwood.DotNetMagic.Common.ThemeColorHelper cHelp = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
			this.BackColor = cHelp.CaptionColor1();	
			// change color of lines
			panLine1.BackColor = cHelp.CaptionColor2();	
			panLine2.BackColor = cHelp.CaptionColor2();	
			panLine3.BackColor = cHelp.CaptionColor2();	

		}

	}
}
