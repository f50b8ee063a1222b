/*
 * Shows the current user's name, email and phone with per-field visibility flags in a dialog,
 * fetching them from a server over TCP when the form loads and sending any edits back when the
 * user confirms. Loading and saving each open their own socket, send one '#'-delimited command
 * through SvizzShare.getCryptBytes, read one reply line back through SvizzShare.getCryptString,
 * then send STOP# and close. Text fields start read-only and are unlocked one by one by their
 * change buttons. The public ok flag turns true only after the server acknowledges a change, so
 * the caller can read it once the form has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using BrameRia.MivaBex;

namespace BrameRia.GalbeRia
{
	/// <summary>
	/// Dialog for viewing and editing the logged-in user's own account data; the server address,
	/// port, user name and resource manager are fixed for its lifetime by the constructor.
	/// </summary>
	public class Userdetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbPhone;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.Label lbEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lbNachname;
		private System.Windows.Forms.TextBox txtNachname;
		private System.Windows.Forms.Label lbVorname;
		private System.Windows.Forms.TextBox txtVorname;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.TextBox txtPassword2;
		private System.Windows.Forms.Label lbPassword2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lbChangePwd;
		private System.Windows.Forms.Button btnChangePwd;
		private System.Windows.Forms.Label lbUsername;
		private System.Windows.Forms.Label lbUsernameDescr;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Button btnFirstName;
		private System.Windows.Forms.Button btnLastName;
		private System.Windows.Forms.Button btnEmail;
		private System.Windows.Forms.Button btnPhone;
		private System.Windows.Forms.CheckBox chkVornameAll;
		private System.Windows.Forms.CheckBox chkNachnameAll;
		private System.Windows.Forms.CheckBox chkEmailAll;
		private System.Windows.Forms.CheckBox chkPhoneAll;
		private System.Windows.Forms.Label lbCheckboxes;
		private System.Windows.Forms.CheckBox chkPhoneCon;
		private System.Windows.Forms.CheckBox chkEmailCon;
		private System.Windows.Forms.CheckBox chkNachnameCon;
		private System.Windows.Forms.CheckBox chkVornameCon;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbHeadline;
		private System.Windows.Forms.Panel panLine1;
		private System.Windows.Forms.Panel panLine2;
		private System.Windows.Forms.Label grpPersonal;
		private System.Windows.Forms.Panel panLine3;
		private System.Windows.Forms.Label grpLogin;

		/// <summary>
		/// Result for the caller: reset to false on every save attempt and on cancel, and set to
		/// true only when the server answers CHANGEUSERACK.
		/// </summary>
		public bool ok = false;
		/// <summary>
		/// Connection target used by both the load and the save requests; each request opens a
		/// fresh socket to it.
		/// </summary>
		private int serverPort;
		private ResManagement myRM;
		private string serverAddress;
		/// <summary>
		/// Account name sent as the identity in every request and shown read-only in txtUser after
		/// a successful load.
		/// </summary>
		private string user;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Userdetails(string serverAddress, string user, int serverPort, ResManagement myRM)
		{
			//
			// Required for Windows Form Designer support
			//
            this.serverAddress = serverAddress;
            this.user = user;
            this.serverPort = serverPort;
            this.myRM = myRM;
			// LocalizeForm runs after InitializeComponent because it writes into the controls
			// created there, and after myRM is assigned because it reads every text from it.
			InitializeComponent();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Userdetails));
            this.chkPhoneCon = new System.Windows.Forms.CheckBox();
            this.chkEmailCon = new System.Windows.Forms.CheckBox();
            this.chkNachnameCon = new System.Windows.Forms.CheckBox();
            this.chkVornameCon = new System.Windows.Forms.CheckBox();
            this.lbCheckboxes = new System.Windows.Forms.Label();
            this.chkPhoneAll = new System.Windows.Forms.CheckBox();
            this.chkEmailAll = new System.Windows.Forms.CheckBox();
            this.chkNachnameAll = new System.Windows.Forms.CheckBox();
            this.chkVornameAll = new System.Windows.Forms.CheckBox();
            this.btnPhone = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnLastName = new System.Windows.Forms.Button();
            this.btnFirstName = new System.Windows.Forms.Button();
            this.lbPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lbEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lbNachname = new System.Windows.Forms.Label();
            this.txtNachname = new System.Windows.Forms.TextBox();
            this.lbVorname = new System.Windows.Forms.Label();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lbUsernameDescr = new System.Windows.Forms.Label();
            this.lbUsername = new System.Windows.Forms.Label();
            this.btnChangePwd = new System.Windows.Forms.Button();
            this.lbChangePwd = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.lbPassword2 = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbHeadline = new System.Windows.Forms.Label();
            this.panLine1 = new System.Windows.Forms.Panel();
            this.grpLogin = new System.Windows.Forms.Label();
            this.panLine2 = new System.Windows.Forms.Panel();
            this.grpPersonal = new System.Windows.Forms.Label();
            this.panLine3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkPhoneCon
            // 
            this.chkPhoneCon.Checked = true;
            this.chkPhoneCon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPhoneCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPhoneCon.Location = new System.Drawing.Point(392, 328);
            this.chkPhoneCon.Name = "chkPhoneCon";
            this.chkPhoneCon.Size = new System.Drawing.Size(64, 24);
            this.chkPhoneCon.TabIndex = 32;
            this.chkPhoneCon.Text = "Kontakte";
            this.chkPhoneCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkEmailCon
            // 
            this.chkEmailCon.Checked = true;
            this.chkEmailCon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEmailCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEmailCon.Location = new System.Drawing.Point(392, 304);
            this.chkEmailCon.Name = "chkEmailCon";
            this.chkEmailCon.Size = new System.Drawing.Size(64, 24);
            this.chkEmailCon.TabIndex = 31;
            this.chkEmailCon.Text = "Kontakte";
            this.chkEmailCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkNachnameCon
            // 
            this.chkNachnameCon.Checked = true;
            this.chkNachnameCon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNachnameCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNachnameCon.Location = new System.Drawing.Point(392, 280);
            this.chkNachnameCon.Name = "chkNachnameCon";
            this.chkNachnameCon.Size = new System.Drawing.Size(64, 24);
            this.chkNachnameCon.TabIndex = 30;
            this.chkNachnameCon.Text = "Kontakte";
            this.chkNachnameCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkVornameCon
            // 
            this.chkVornameCon.Checked = true;
            this.chkVornameCon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVornameCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVornameCon.Location = new System.Drawing.Point(392, 256);
            this.chkVornameCon.Name = "chkVornameCon";
            this.chkVornameCon.Size = new System.Drawing.Size(64, 24);
            this.chkVornameCon.TabIndex = 29;
            this.chkVornameCon.Text = "Kontakte";
            this.chkVornameCon.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // lbCheckboxes
            // 
            this.lbCheckboxes.Location = new System.Drawing.Point(336, 232);
            this.lbCheckboxes.Name = "lbCheckboxes";
            this.lbCheckboxes.Size = new System.Drawing.Size(100, 16);
            this.lbCheckboxes.TabIndex = 28;
            this.lbCheckboxes.Text = "Sichtbar für:";
            // 
            // chkPhoneAll
            // 
            this.chkPhoneAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPhoneAll.Location = new System.Drawing.Point(336, 328);
            this.chkPhoneAll.Name = "chkPhoneAll";
            this.chkPhoneAll.Size = new System.Drawing.Size(48, 24);
            this.chkPhoneAll.TabIndex = 27;
            this.chkPhoneAll.Text = "Alle";
            this.chkPhoneAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkEmailAll
            // 
            this.chkEmailAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEmailAll.Location = new System.Drawing.Point(336, 304);
            this.chkEmailAll.Name = "chkEmailAll";
            this.chkEmailAll.Size = new System.Drawing.Size(48, 24);
            this.chkEmailAll.TabIndex = 26;
            this.chkEmailAll.Text = "Alle";
            this.chkEmailAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkNachnameAll
            // 
            this.chkNachnameAll.Checked = true;
            this.chkNachnameAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNachnameAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNachnameAll.Location = new System.Drawing.Point(336, 280);
            this.chkNachnameAll.Name = "chkNachnameAll";
            this.chkNachnameAll.Size = new System.Drawing.Size(48, 24);
            this.chkNachnameAll.TabIndex = 25;
            this.chkNachnameAll.Text = "Alle";
            this.chkNachnameAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // chkVornameAll
            // 
            this.chkVornameAll.Checked = true;
            this.chkVornameAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVornameAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVornameAll.Location = new System.Drawing.Point(336, 256);
            this.chkVornameAll.Name = "chkVornameAll";
            this.chkVornameAll.Size = new System.Drawing.Size(48, 24);
            this.chkVornameAll.TabIndex = 24;
            this.chkVornameAll.Text = "Alle";
            this.chkVornameAll.CheckedChanged += new System.EventHandler(this.chkBoxes_CheckedChanged);
            // 
            // btnPhone
            // 
            this.btnPhone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPhone.Location = new System.Drawing.Point(248, 328);
            this.btnPhone.Name = "btnPhone";
            this.btnPhone.TabIndex = 10;
            this.btnPhone.Text = "Ändern";
            this.btnPhone.Click += new System.EventHandler(this.btnPhone_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEmail.Location = new System.Drawing.Point(248, 304);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.TabIndex = 8;
            this.btnEmail.Text = "Ändern";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnLastName
            // 
            this.btnLastName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLastName.Location = new System.Drawing.Point(248, 280);
            this.btnLastName.Name = "btnLastName";
            this.btnLastName.TabIndex = 6;
            this.btnLastName.Text = "Ändern";
            this.btnLastName.Click += new System.EventHandler(this.btnLastName_Click);
            // 
            // btnFirstName
            // 
            this.btnFirstName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFirstName.Location = new System.Drawing.Point(248, 256);
            this.btnFirstName.Name = "btnFirstName";
            this.btnFirstName.TabIndex = 4;
            this.btnFirstName.Text = "Ändern";
            this.btnFirstName.Click += new System.EventHandler(this.btnFirstName_Click);
            // 
            // lbPhone
            // 
            this.lbPhone.Location = new System.Drawing.Point(8, 328);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.Size = new System.Drawing.Size(64, 23);
            this.lbPhone.TabIndex = 19;
            this.lbPhone.Text = "Telefon:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(104, 328);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(136, 20);
            this.txtPhone.TabIndex = 11;
            this.txtPhone.Text = "";
            // 
            // lbEmail
            // 
            this.lbEmail.Location = new System.Drawing.Point(8, 304);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(64, 23);
            this.lbEmail.TabIndex = 17;
            this.lbEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(104, 304);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(136, 20);
            this.txtEmail.TabIndex = 9;
            this.txtEmail.Text = "";
            // 
            // lbNachname
            // 
            this.lbNachname.Location = new System.Drawing.Point(8, 280);
            this.lbNachname.Name = "lbNachname";
            this.lbNachname.Size = new System.Drawing.Size(64, 23);
            this.lbNachname.TabIndex = 15;
            this.lbNachname.Text = "Nachname:";
            // 
            // txtNachname
            // 
            this.txtNachname.Location = new System.Drawing.Point(104, 280);
            this.txtNachname.Name = "txtNachname";
            this.txtNachname.ReadOnly = true;
            this.txtNachname.Size = new System.Drawing.Size(136, 20);
            this.txtNachname.TabIndex = 7;
            this.txtNachname.Text = "";
            // 
            // lbVorname
            // 
            this.lbVorname.Location = new System.Drawing.Point(8, 256);
            this.lbVorname.Name = "lbVorname";
            this.lbVorname.Size = new System.Drawing.Size(64, 23);
            this.lbVorname.TabIndex = 13;
            this.lbVorname.Text = "Vorname:";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(104, 256);
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.ReadOnly = true;
            this.txtVorname.Size = new System.Drawing.Size(136, 20);
            this.txtVorname.TabIndex = 5;
            this.txtVorname.Text = "";
            // 
            // lbUsernameDescr
            // 
            this.lbUsernameDescr.Location = new System.Drawing.Point(272, 128);
            this.lbUsernameDescr.Name = "lbUsernameDescr";
            this.lbUsernameDescr.Size = new System.Drawing.Size(184, 40);
            this.lbUsernameDescr.TabIndex = 20;
            this.lbUsernameDescr.Text = "Der Username identifiziert Sie eindeutig. Er kann nicht verändert werden.";
            // 
            // lbUsername
            // 
            this.lbUsername.Location = new System.Drawing.Point(272, 88);
            this.lbUsername.Name = "lbUsername";
            this.lbUsername.Size = new System.Drawing.Size(64, 23);
            this.lbUsername.TabIndex = 19;
            this.lbUsername.Text = "Username:";
            // 
            // btnChangePwd
            // 
            this.btnChangePwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChangePwd.Location = new System.Drawing.Point(112, 176);
            this.btnChangePwd.Name = "btnChangePwd";
            this.btnChangePwd.Size = new System.Drawing.Size(136, 23);
            this.btnChangePwd.TabIndex = 1;
            this.btnChangePwd.Text = "Passwort ändern";
            this.btnChangePwd.Click += new System.EventHandler(this.btnChangePwd_Click);
            // 
            // lbChangePwd
            // 
            this.lbChangePwd.Location = new System.Drawing.Point(16, 88);
            this.lbChangePwd.Name = "lbChangePwd";
            this.lbChangePwd.TabIndex = 17;
            this.lbChangePwd.Text = "Passwort ändern";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(112, 112);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = true;
            this.txtPassword.Size = new System.Drawing.Size(136, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.Text = "";
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(16, 112);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(96, 23);
            this.lbPassword.TabIndex = 14;
            this.lbPassword.Text = "Neues Passwort:";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Location = new System.Drawing.Point(112, 144);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.PasswordChar = '*';
            this.txtPassword2.ReadOnly = true;
            this.txtPassword2.Size = new System.Drawing.Size(136, 20);
            this.txtPassword2.TabIndex = 3;
            this.txtPassword2.Text = "";
            // 
            // lbPassword2
            // 
            this.lbPassword2.Location = new System.Drawing.Point(16, 136);
            this.lbPassword2.Name = "lbPassword2";
            this.lbPassword2.Size = new System.Drawing.Size(88, 32);
            this.lbPassword2.TabIndex = 16;
            this.lbPassword2.Text = "Neues Passwort wiederholen:";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(344, 88);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(136, 20);
            this.txtUser.TabIndex = 20;
            this.txtUser.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(288, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(128, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lbHeadline);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 48);
            this.panel1.TabIndex = 13;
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
            // panLine1
            // 
            this.panLine1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLine1.Location = new System.Drawing.Point(8, 72);
            this.panLine1.Name = "panLine1";
            this.panLine1.Size = new System.Drawing.Size(472, 1);
            this.panLine1.TabIndex = 16;
            // 
            // grpLogin
            // 
            this.grpLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpLogin.Location = new System.Drawing.Point(8, 56);
            this.grpLogin.Name = "grpLogin";
            this.grpLogin.Size = new System.Drawing.Size(100, 16);
            this.grpLogin.TabIndex = 15;
            this.grpLogin.Text = "Login Daten";
            // 
            // panLine2
            // 
            this.panLine2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLine2.Location = new System.Drawing.Point(8, 224);
            this.panLine2.Name = "panLine2";
            this.panLine2.Size = new System.Drawing.Size(472, 1);
            this.panLine2.TabIndex = 22;
            // 
            // grpPersonal
            // 
            this.grpPersonal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpPersonal.Location = new System.Drawing.Point(8, 208);
            this.grpPersonal.Name = "grpPersonal";
            this.grpPersonal.Size = new System.Drawing.Size(100, 16);
            this.grpPersonal.TabIndex = 21;
            this.grpPersonal.Text = "Persönliche Daten";
            // 
            // panLine3
            // 
            this.panLine3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLine3.Location = new System.Drawing.Point(8, 360);
            this.panLine3.Name = "panLine3";
            this.panLine3.Size = new System.Drawing.Size(472, 1);
            this.panLine3.TabIndex = 43;
            // 
            // Userdetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(488, 403);
            this.Controls.Add(this.panLine3);
            this.Controls.Add(this.panLine2);
            this.Controls.Add(this.grpPersonal);
            this.Controls.Add(this.panLine1);
            this.Controls.Add(this.grpLogin);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbUsername);
            this.Controls.Add(this.btnChangePwd);
            this.Controls.Add(this.lbChangePwd);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.txtPassword2);
            this.Controls.Add(this.lbPassword2);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lbUsernameDescr);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.btnLastName);
            this.Controls.Add(this.chkEmailCon);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.txtVorname);
            this.Controls.Add(this.lbEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lbNachname);
            this.Controls.Add(this.txtNachname);
            this.Controls.Add(this.chkNachnameCon);
            this.Controls.Add(this.chkVornameCon);
            this.Controls.Add(this.lbCheckboxes);
            this.Controls.Add(this.chkPhoneAll);
            this.Controls.Add(this.chkEmailAll);
            this.Controls.Add(this.chkNachnameAll);
            this.Controls.Add(this.chkVornameAll);
            this.Controls.Add(this.btnFirstName);
            this.Controls.Add(this.btnPhone);
            this.Controls.Add(this.lbVorname);
            this.Controls.Add(this.chkPhoneCon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Userdetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benutzerdaten";
            this.Load += new System.EventHandler(this.Userdetails_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Each change button makes its text box editable and selects the current text so typing
		/// replaces it; the other three buttons below follow the same pattern.
		/// </summary>
		private void btnFirstName_Click(object sender, System.EventArgs e)
		{
			txtVorname.ReadOnly = false;
			txtVorname.SelectAll();
			txtVorname.Focus();
		}

		private void btnLastName_Click(object sender, System.EventArgs e)
		{
			txtNachname.ReadOnly = false;
			txtNachname.SelectAll();
			txtNachname.Focus();
		}

		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			txtEmail.ReadOnly = false;
			txtEmail.SelectAll();
			txtEmail.Focus();
		}

		private void btnPhone_Click(object sender, System.EventArgs e)
		{
			txtPhone.ReadOnly = false;
			txtPhone.SelectAll();
			txtPhone.Focus();
		}

		/// <summary>
		/// Unlocking the password boxes is the switch btnOK_Click checks: a password is only sent
		/// when txtPassword is no longer read-only.
		/// </summary>
		private void btnChangePwd_Click(object sender, System.EventArgs e)
		{
			txtPassword.ReadOnly = false;
			txtPassword2.ReadOnly = false;
			txtPassword.Focus();
		}

		/// <summary>
		/// Runs once on load: applies the headline and theme colors, then fetches the stored data
		/// and fills the fields and checkboxes.
		/// </summary>
		private void Userdetails_Load(object sender, System.EventArgs e)
		{            
            // LOCALIZE
            lbHeadline.Text = this.Text;

            ThemeColorHelper tch = new ThemeColorHelper();
            this.BackColor = tch.CaptionColor1();
            panLine1.BackColor = tch.CaptionColor2();
            panLine2.BackColor = tch.CaptionColor2();
            panLine3.BackColor = tch.CaptionColor2();
            
            // get userdata from server
            try
            {
                // IPAddress.Parse accepts only a literal IPv4 or IPv6 address; a host name throws
                // here and ends in the catch below with the offline message.
                IPAddress IpAddr = IPAddress.Parse(this.serverAddress);
                IPEndPoint endPoint=new IPEndPoint(IpAddr, this.serverPort);
                Socket tcpSocket=new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                tcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                tcpSocket.Connect(endPoint);
                
                NetworkStream stream= new NetworkStream(tcpSocket);
      
                // set up the reader using utf8 encode
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);

                // Request format is GETUSERDATA#<user>#<user>, with the same name in both
                // positions.
                byte[] send = SvizzShare.getCryptBytes("GETUSERDATA#" + this.user + "#" + this.user);
                stream.Write(send, 0, send.Length);

                // The server's reply is expected as a single line, which is decoded before its
                // prefix is checked.
                string reply = reader.ReadLine();
                reply = SvizzShare.getCryptString(reply);
                if (reply.StartsWith("ERROR"))
                {
                    // Substring(5) drops the five characters of the "ERROR" prefix and shows the
                    // rest as the server's message.
                    MessageBox.Show(reply.Substring(5), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (reply.StartsWith("USERDATA"))
                {
                    // Strips the eight-character "USERDATA" prefix; what remains is twelve
                    // '#'-separated fields, three per item (value, All flag, Contacts flag) for
                    // first name, last name, email and phone, e.g.
                    // "Anna#True#True#Meyer#False#True#...#False". Each step cuts one field off
                    // the front.
                    reply = reply.Substring(8);
                    
                    string vorname = reply.Substring(0,reply.IndexOf("#"));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    // Convert.ToBoolean accepts "True" or "False" in any letter case; any other
                    // text throws FormatException, and a missing '#' makes Substring throw, both
                    // landing in the offline message.
                    bool vornameAll = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool vornameCon = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    
                    string nachname = reply.Substring(0, reply.IndexOf("#"));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool nachnameAll = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool nachnameCon = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    
                    string email = reply.Substring(0, reply.IndexOf("#"));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool emailAll = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool emailCon = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    
                    string phone = reply.Substring(0, reply.IndexOf("#"));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    bool phoneAll = Convert.ToBoolean(reply.Substring(0, reply.IndexOf("#")));
                    reply = reply.Substring(reply.IndexOf("#") + 1);
                    // The last field has no trailing '#', so the whole remainder is converted.
                    bool phoneCon = Convert.ToBoolean(reply);

                    this.txtVorname.Text = vorname;
                    this.txtNachname.Text = nachname;
                    this.txtEmail.Text = email;
                    this.txtPhone.Text = phone;
                    this.txtUser.Text = this.user;
                    // Each Checked assignment raises chkBoxes_CheckedChanged, so for a field whose
                    // All flag is true its Contacts box ends up checked even if the server sent
                    // False for it.
                    this.chkVornameAll.Checked = vornameAll;
                    this.chkVornameCon.Checked = vornameCon;
                    this.chkNachnameAll.Checked = nachnameAll;
                    this.chkNachnameCon.Checked = nachnameCon;
                    this.chkEmailAll.Checked = emailAll;
                    this.chkEmailCon.Checked = emailCon;
                    this.chkPhoneAll.Checked = phoneAll;
                    this.chkPhoneCon.Checked = phoneCon;
                }

                // STOP# is sent whatever the reply was; a reply that starts with neither ERROR nor
                // USERDATA leaves the fields as they were, without a message.
                send = SvizzShare.getCryptBytes("STOP#");
				stream.Write(send, 0, send.Length);

				tcpSocket.Close();
			}
			catch
			{
				// Every failure in this block, from address parsing to reply parsing, shows the
				// same offline message.
				MessageBox.Show(this.myRM.GetString("AddContact.errorOffline"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Clears the result before closing; btnCancel is also the form's CancelButton, so
			// Escape ends up here as well.
			this.ok = false; 
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{        
			try
			{
				// Reset first so that a rejected or failed attempt leaves the caller with false.
				this.ok = false;
				// When the password boxes were never unlocked both are empty, so this check
				// passes.
				if(this.txtPassword.Text != this.txtPassword2.Text)
				{
					MessageBox.Show(this.myRM.GetString("CreateContact.errorPwd"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					string vorname = txtVorname.Text;
					string nachname = txtNachname.Text;
					string email = txtEmail.Text;
					string phone = txtPhone.Text;
					// Stays empty unless the password boxes were unlocked, so the request then
					// carries an empty password field.
					string password = "";
					if(!this.txtPassword.ReadOnly)
					{
					    password = txtPassword.Text;
					}

					IPAddress IpAddr = IPAddress.Parse(this.serverAddress);
                    IPEndPoint endPoint=new IPEndPoint(IpAddr, this.serverPort);
                    Socket tcpSocket=new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    tcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                    tcpSocket.Connect(endPoint);

					NetworkStream stream= new NetworkStream(tcpSocket);
      
					// set up the reader using utf8 encode
					StreamReader reader = new StreamReader(stream, Encoding.UTF8);
					
					// Request layout is CHANGEUSER#user, then value#All#Contacts for each of the
					// four items, then the password and a trailing '#'. bool.ToString writes
					// "True"/"False", the same form the load code parses.
					byte[] send=SvizzShare.getCryptBytes(
						"CHANGEUSER#" + this.user + "#" + vorname + "#" + 
						this.chkVornameAll.Checked.ToString() + "#" + 
						this.chkVornameCon.Checked.ToString() + "#" +
						nachname + "#" + 
						this.chkNachnameAll.Checked.ToString() + "#" + 
						this.chkNachnameCon.Checked.ToString() + "#" +
						email + "#" +
						this.chkEmailAll.Checked.ToString() + "#" + 
						this.chkEmailCon.Checked.ToString() + "#" +
						phone + "#" +
						this.chkPhoneAll.Checked.ToString() + "#" + 
						this.chkPhoneCon.Checked.ToString() + "#" + 
						password + "#");
					stream.Write(send, 0, send.Length);
      
					// Only the exact reply CHANGEUSERACK counts as success; any other reply that
					// does not start with ERROR shows nothing and keeps the form open.
					string reply=reader.ReadLine();
					reply = SvizzShare.getCryptString(reply);
					if(reply.StartsWith("ERROR"))
					{
						MessageBox.Show(reply.Substring(5), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else if(reply == "CHANGEUSERACK")
					{
						MessageBox.Show(this.myRM.GetString("Userdetails.changeAck"), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.ok = true;
					}

					send = SvizzShare.getCryptBytes("STOP#");
					stream.Write(send, 0, send.Length);
					
					tcpSocket.Close();
					// The form closes only on success, so after an error the user can correct the
					// entries and try again.
					if(this.ok)
					{
						this.Close();
					}
				}
			}
			catch
			{
				MessageBox.Show(this.myRM.GetString("AddContact.errorOffline"), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Shared CheckedChanged handler for all eight visibility boxes. It keeps the rule that an
		/// item visible to everyone is also visible to contacts: while an All box is checked, its
		/// Contacts box is forced back to checked, even right after the user unchecks it.
		/// Unchecking an All box leaves its Contacts box unchanged. All four pairs are re-checked
		/// on every change.
		/// </summary>
		private void chkBoxes_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkVornameAll.Checked)
			{
				this.chkVornameCon.Checked = true;
			}
			if(this.chkNachnameAll.Checked)
			{
				this.chkNachnameCon.Checked = true;
			}
			if(this.chkEmailAll.Checked)
			{
				this.chkEmailCon.Checked = true;
			}
			if(this.chkPhoneAll.Checked)
			{
				this.chkPhoneCon.Checked = true;
			}
		}

		/// <summary>
		/// Localize forms
		/// </summary>
		private void LocalizeForm()
		{
			// Called from the constructor; several keys come from other forms' resource sections
			// and are reused here, and the window title set here is later copied into the headline
			// in Userdetails_Load.
			this.Text = this.myRM.GetString("Userdetails.title");
			this.grpLogin.Text = this.myRM.GetString("CreateContact.grpLogin");
			this.grpPersonal.Text = this.myRM.GetString("CreateContact.grpPersonal");
			this.lbVorname.Text = this.myRM.GetString("CreateContact.lbVorname");
			this.lbNachname.Text = this.myRM.GetString("CreateContact.lbNachname");
			this.lbPhone.Text = this.myRM.GetString("CreateContact.lbPhone");
			this.lbCheckboxes.Text = this.myRM.GetString("CreateContact.lbCheckboxes");
			this.chkVornameAll.Text = this.myRM.GetString("CreateContact.chkAll");
			this.chkNachnameAll.Text = this.myRM.GetString("CreateContact.chkAll");
			this.chkEmailAll.Text = this.myRM.GetString("CreateContact.chkAll");
			this.chkPhoneAll.Text = this.myRM.GetString("CreateContact.chkAll");
			this.chkVornameCon.Text = this.myRM.GetString("CreateContact.chkContact");
			this.chkNachnameCon.Text = this.myRM.GetString("CreateContact.chkContact");
			this.chkEmailCon.Text = this.myRM.GetString("CreateContact.chkContact");
			this.chkPhoneCon.Text = this.myRM.GetString("CreateContact.chkContact");
			this.btnCancel.Text = this.myRM.GetString("ChangeServer.btnCancel");
			this.btnOK.Text = this.myRM.GetString("ChangeServer.btnOK");
			this.btnChangePwd.Text = this.myRM.GetString("Userdetails.btnChangePwd");
			this.btnFirstName.Text = this.myRM.GetString("Userdetails.btnChange");
			this.btnLastName.Text = this.myRM.GetString("Userdetails.btnChange");
			this.btnEmail.Text = this.myRM.GetString("Userdetails.btnChange");
			this.btnPhone.Text = this.myRM.GetString("Userdetails.btnChange");
			this.lbChangePwd.Text = this.myRM.GetString("Userdetails.lbChangePwd");
			this.lbPassword.Text = this.myRM.GetString("Userdetails.lbPassword");
			this.lbPassword2.Text = this.myRM.GetString("Userdetails.lbPassword2");
			this.lbUsernameDescr.Text = this.myRM.GetString("Userdetails.lbUsernameDescr");
		}
	}
}
