/*
 * Drives the share center's dialogs and windows as a user would, by calling their private click
 * handlers and reading their fields through reflection, and checks both what they show and what
 * the logon server then reports over its line protocol. Each test starts clean: the constructor
 * gives it an empty user settings folder, Register makes fresh accounts, and Peer objects sign in
 * and listen as other programs. Answering's timer hands each modal window, in the order they open,
 * to Fill, Yes or No. Pump spins the message loop until an asynchronous condition holds. Whatever
 * a test puts in cleanup is disposed in reverse at the end, and the program folder is put back
 * after that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrameRia.GalbeRia;
using BrameRia.MivaBex;
using Crownwood.DotNetMagic.Controls;
using Xunit;

namespace BrameRia.Tests
{
    // The share center against the logon server stand-in that stubs/start.sh starts on 127.0.0.2:5555 (it keeps its
    // accounts while it runs, so every test takes new names). The share center signs in from this process and listens
    // on the host's first address; the other programs are played by the test: their accounts are made and signed in
    // through the server's protocol, and their side of a conversation is a real Chat on a socket of their own (a
    // listener on 127.0.0.5 at the server's port where the share center calls them).
    public class ShareCenterTests : IDisposable
    {
        /// <summary>
        /// Server, NewShareCenter and the dialogs all reach the logon server at this address and
        /// port 5555, and tests that point the share center elsewhere set it back to this.
        /// </summary>
        const string ServerAddress = "127.0.0.2";
        /// <summary>
        /// Built once and shared by all tests, peers and chat pairs. Every expected dialog text is
        /// read from it, so the assertions follow whatever the language file holds.
        /// </summary>
        static readonly ResManagement RM;
        /// <summary>
        /// Dispose walks this list in reverse. NewPeer inserts at the front, so peers are disposed
        /// last, after the share centers that talk to them.
        /// </summary>
        readonly List<IDisposable> cleanup = new List<IDisposable>();
        /// <summary>
        /// Collects the string that each share center made by NewShareCenter passes to the close
        /// callback given in its constructor.
        /// </summary>
        readonly List<string> closed = new List<string>();
        // The share center's language file and the program's settings file (which turns it on), beside the program.
        readonly ProgramFolder Folder = new ProgramFolder("Language/ENshareStrings.xml", "ZalreVel.xml");

        /// <summary>
        /// The share center's language file is present in the program folder only while the
        /// ResManagement is built, and the using puts the folder back right after.
        /// </summary>
        static ShareCenterTests()
        {
            using (new ProgramFolder("Language/ENshareStrings.xml"))
                RM = new ResManagement("EN", "Share");
        }

        /// <summary>
        /// Each test gets its own empty folder under the temp path, so settings that one test's
        /// sign-out saves can't be read by the next test. glb_UserSettings is static, so it holds
        /// for the whole process until the next test sets it.
        /// </summary>
        public ShareCenterTests()
        {
            string settings = Path.Combine(Path.GetTempPath(), "sharecenter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(settings);
            // The trailing separator is needed because file names are appended to this path
            // directly, as the SvizzShareSettings.xml read in the last test shows.
            Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings = settings + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            // The finally puts the program folder back even when disposing a share center or peer
            // throws.
            try { foreach (IDisposable d in Enumerable.Reverse(cleanup)) d.Dispose(); }
            finally { Folder.Dispose(); }
        }

        /// <summary>
        /// Keeps the first 8 hex digits of a new GUID, so NewName("me") gives something like
        /// "me3f2a9c1b".
        /// </summary>
        static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        // Sends lines to the logon server in one session and returns its reply lines.
        static string[] Server(params string[] lines)
        {
            // Each call is one session on a new connection, so the server's replies can't mix with
            // those of another call.
            using (TcpClient client = new TcpClient(ServerAddress, 5555))
            {
                NetworkStream ns = client.GetStream();
                // Every line gets CRLF and STOP# ends the session. For example, Server("A", "B")
                // sends "A\r\nB\r\nSTOP#\r\n".
                byte[] bytes = Encoding.UTF8.GetBytes(string.Concat(lines.Select(l => l + "\r\n")) + "STOP#\r\n");
                ns.Write(bytes, 0, bytes.Length);
                // ReadToEnd returns only once the server closes the connection. Empty entries are
                // dropped, so the trailing CRLF adds none, and index 0 holds the reply to the
                // first line.
                return new StreamReader(ns, Encoding.UTF8).ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.None).Where(l => l != "").ToArray();
            }
        }

        /// <summary>
        /// Every account gets the same profile fields. OwnProfile later reads these back from the
        /// details dialog and from GETUSERDATA in this order.
        /// </summary>
        static void Register(string user, string pwd = "pw") =>
            Server("REGISTER#" + user + "#" + pwd + "#First#True#True#Last#True#True#mail@x.example#False#True#123#False#False");

        static T Get<T>(object o, string field)
        {
            // GetField with Instance doesn't return private fields that a base class declares, so
            // the search climbs the type chain until one declares the name.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            // This is reached only when no class in the chain has the field, so a misspelled name
            // fails loudly.
            throw new MissingFieldException(field);
        }

        /// <summary>
        /// Only the runtime type's own private methods are found. The handler must be declared on
        /// the form's class itself.
        /// </summary>
        static void Call(object o, string method, params object[] args) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Click handlers take (object, EventArgs), so a null sender and empty args stand in for
        /// the button.
        /// </summary>
        static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

        static void Pump(Func<bool> until)
        {
            // Gives up after 400 rounds of 25 ms, about ten seconds. Each round runs DoEvents, so
            // work posted to this thread's message loop, such as Fill's BeginInvoke, gets to run.
            for (int i = 0; i < 400 && !until(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            // Checks once more after the loop, so a condition that never held fails the test
            // instead of passing silently.
            Assert.True(until());
        }

        // Runs the action while a timer hands each modal window it opens (message boxes included) to the next
        // answer; returns the texts of those windows (a message box's message, else the title).
        static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            var seen = new List<Form>();
            var texts = new List<string>();
            // A Forms timer ticks on this thread, and only from a running message loop. A modal
            // dialog's ShowDialog runs such a loop, so the timer fires while the action is blocked
            // inside the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the newest visible modal form not answered yet. Forms owned by another
                // thread are skipped, because touching them here would be a cross-thread call.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !x.InvokeRequired && !seen.Contains(x));
                if (f == null) return;
                seen.Add(f);
                // The program's message box class keeps its message in this private field. Other
                // dialogs are recorded by their title.
                FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                // The first window gets answers[0], the second answers[1], and any window past the
                // last answer reuses it. For example, with (Fill, No) a third window also gets No.
                answers[Math.Min(seen.Count, answers.Length) - 1](f);
            };
            timer.Start();
            // The timer is disposed even when the action throws, so it can't go on answering
            // windows of a later test.
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and makes ShowDialog return that value.
        /// </summary>
        static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        static readonly Action<Form> No = f => f.DialogResult = DialogResult.No;

        // Fills the named text boxes of a dialog and runs one of its click handlers, as a user would.
        static Action<Form> Fill(string handler, params string[] boxAndText) => f => f.BeginInvoke(new MethodInvoker(() =>
        {
            // The strings come in pairs of field name and text, for example ("txtUser", name,
            // "txtPassword", pwd).
            for (int i = 0; i < boxAndText.Length; i += 2) Get<TextBox>(f, boxAndText[i]).Text = boxAndText[i + 1];
            Click(f, handler);
        }));

        SvizzShare NewShareCenter()
        {
            SvizzShare share = new SvizzShare("EN", "80", "21", "session", (o, e) => closed.Add((string)o));
            // Set after construction, so it overrides whatever server the constructor took from
            // the saved settings.
            share.serverAddress = ServerAddress;
            cleanup.Add(share);
            return share;
        }

        SvizzShare SignIn(string user, string pwd = "pw")
        {
            SvizzShare share = NewShareCenter();
            // Fill completes the login dialog, and No answers any further window the sign-in
            // opens.
            Answering(() => Click(share, "btnLogin_Click"), Fill("button1_Click", "txtUser", user, "txtPassword", pwd), No);
            Assert.True(share.online);
            return share;
        }

        /// <summary>
        /// Reads the private branch node by field name, such as "nodeOnline", and returns the texts
        /// of its contacts in tree order.
        /// </summary>
        static string[] Names(SvizzShare share, string branch) => Get<Node>(share, branch).Nodes.Select(n => n.Text).ToArray();

        /// <summary>
        /// First throws when the contact isn't in that branch, which fails the test.
        /// </summary>
        static Node NodeOf(SvizzShare share, string branch, string name) => Get<Node>(share, branch).Nodes.First(n => n.Text == name);

        // Another program of the share center, signed in from 127.0.0.5; its conversations are real Chat windows.
        class Peer : IDisposable
        {
            public readonly string Name = NewName("peer");
            readonly TcpListener listener = new TcpListener(IPAddress.Parse("127.0.0.5"), 5555);

            public Peer(params string[] contacts)
            {
                Register(Name);
                // One session accepts each given user as this peer's contact and then signs the
                // peer in at its own address. That address is where the share center will connect
                // to reach it.
                Server(contacts.Select(c => "CONTACTACK#" + c + "#" + Name).Concat(new[] { "LOGIN#" + Name + "#pw#false#127.0.0.5" }).ToArray());
                // Set before Start binds the socket, so a new peer can bind the same address and
                // port right after an earlier peer's listener stopped.
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
            }

            // The conversation the share center opened with this program.
            public Chat Accept()
            {
                // Waits up to 10,000,000 microseconds, that is ten seconds, for the share center
                // to connect, so a call that never comes fails instead of blocking AcceptSocket
                // forever.
                Assert.True(listener.Server.Poll(10000000, System.Net.Sockets.SelectMode.SelectRead));
                return new Chat(listener.AcceptSocket(), Name, null, RM, "8080", "2121", "peersession");
            }

            // Opens a conversation with a signed-in user, as this program does with a contact it found online.
            public Chat Call(string user)
            {
                // Takes the second and third '#' fields of the reply as the address and port the
                // signed-in user listens on.
                string[] address = Server("GETADDRESS#" + user)[0].Split('#');
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(IPAddress.Parse(address[1]), int.Parse(address[2]));
                // Unlike Accept, this constructor also gets the caller's own name, as on the
                // calling side of ChatPair.
                return new Chat(socket, user, Name, null, RM, "8080", "2121", "peersession");
            }

            public void Dispose()
            {
                // The listener stops before the logout, so no call is accepted once the server has
                // dropped the peer.
                listener.Stop();
                Server("LOGOUT#" + Name);
            }
        }

        Peer NewPeer(params string[] contacts)
        {
            Peer peer = new Peer(contacts);
            // Inserted at the front, so Dispose reaches the peer only after the share centers and
            // dialogs added later.
            cleanup.Insert(0, peer);
            return peer;
        }

        // Two Chat windows joined over a connected pair of sockets: anna's talks to bob.
        static Chat[] ChatPair()
        {
            // Port 0 lets the system pick a free port, and LocalEndpoint then tells the caller
            // which one.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Socket calling = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            calling.Connect((IPEndPoint)listener.LocalEndpoint);
            // The calling window gets both names and its own ports and session, which the Release
            // test expects back in the events.
            Chat anna = new Chat(calling, "bob", "anna", new TreeControl(), RM, "80", "21", "session");
            // The answering window is given no caller name. The test that uses this pair checks
            // that it learns the name from the connection.
            Chat bob = new Chat(listener.AcceptSocket(), "bob", new TreeControl(), RM, "8080", "2121", "peersession");
            // Stopping the listener closes only the listening socket. The accepted connection
            // stays open.
            listener.Stop();
            return new[] { anna, bob };
        }

        static string Status(Node node)
        {
            // Classifies the colour of one pixel of the status icon. For example, (0, 200, 0)
            // gives online, (255, 200, 0) gives away and (255, 0, 0) gives busy. Away is tested
            // before busy because both have red above 200.
            Color c = ((Bitmap)node.Image).GetPixel(8, 8);
            return c.G > 150 && c.R < 100 ? "online" : c.R > 200 && c.G > 150 ? "away" : c.R > 200 ? "busy" : "offline";
        }

        [Fact]
        public void Register_MakesTheAccount_ASecondTimeOrWithMismatchedPasswordsItIsRefused()
        {
            string name = NewName("reg");
            // Opened with an empty user and password. The register button opens the account
            // dialog, Fill completes it, and Yes closes the acknowledgement.
            Login login = new Login(ServerAddress, 5555, RM, "", "", false);
            List<string> shown = Answering(() => Click(login, "btnRegister_Click"),
                Fill("btnOK_Click", "txtUser", name, "txtPassword", "secret", "txtPassword2", "secret"), Yes);
            // The first text is the account dialog's title and the second is the acknowledgement
            // it shows.
            Assert.Equal(new[] { RM.GetString("CreateContact.title"), RM.GetString("CreateContact.ack") }, shown);
            Assert.Equal(name, Get<TextBox>(login, "txtUser").Text);
            // Signing in and out in one session proves that the server holds the account with the
            // password typed twice.
            Assert.Equal("LOGIN ACK", Server("LOGIN#" + name + "#secret#false#127.0.0.9", "LOGOUT#" + name)[0]);

            CreateContact again = new CreateContact(ServerAddress, 5555, RM);
            Get<TextBox>(again, "txtUser").Text = name;
            Get<TextBox>(again, "txtPassword").Text = Get<TextBox>(again, "txtPassword2").Text = "other";
            // A name that already exists is refused with its own message, and the dialog leaves ok
            // false.
            Assert.Equal(new[] { RM.GetString("CreateContact.errorExist") }, Answering(() => Click(again, "btnOK_Click"), Yes));
            Assert.False(again.ok);

            CreateContact mismatch = new CreateContact(ServerAddress, 5555, RM);
            string other = NewName("reg");
            Get<TextBox>(mismatch, "txtUser").Text = other;
            Get<TextBox>(mismatch, "txtPassword").Text = "one";
            Get<TextBox>(mismatch, "txtPassword2").Text = "two";
            Assert.Equal(new[] { RM.GetString("CreateContact.errorPwd") }, Answering(() => Click(mismatch, "btnOK_Click"), Yes));
            // The server answers about the name with ERROR3, the same reply as for an unknown
            // name, so the mismatch kept the account from being made.
            Assert.Equal("ERROR3", Server("GETADDRESS#" + other)[0]);
        }

        [Fact]
        public void SignIn_ShowsOnlineAndOfflineContacts_SignOutTellsServerAndContacts()
        {
            string me = NewName("me"), away = NewName("off");
            Register(me);
            Register(away);
            Peer online = NewPeer(me);
            // Both users are listed as contacts of the signed-in user, but only the peer is online
            // and listening, so the two must land in different branches.
            Server("CONTACTACK#" + online.Name + "#" + me, "CONTACTACK#" + away + "#" + me);

            SvizzShare share = SignIn(me);
            // On sign-in, the share center calls each online contact, and the peer's side sees the
            // signed-in user's name.
            Chat other = online.Accept();
            Assert.Equal(me, other.contactname);
            Assert.Equal(new[] { online.Name }, Names(share, "nodeOnline"));
            Assert.Equal(new[] { away }, Names(share, "nodeOffline"));
            Assert.Equal("online", Status(NodeOf(share, "nodeOnline", online.Name)));
            Assert.Equal("offline", Status(NodeOf(share, "nodeOffline", away)));

            bool loggedOut = false;
            other.LogoutReceived += (s, e) => loggedOut = true;
            // Signing out tells the server and every open conversation. The pump waits for the
            // peer's side to get the logout.
            share.btnLogout_Click(null, null);
            Pump(() => loggedOut);
            Assert.False(share.online);
            Assert.Empty(Names(share, "nodeOnline").Concat(Names(share, "nodeOffline")));
            // The name is registered but signed out, and the server answers with ERROR4 rather
            // than an address.
            Assert.Equal("ERROR4", Server("GETADDRESS#" + me)[0]);
        }

        [Fact]
        public void SignIn_WrongPasswordShowsTheError_SignedInElsewhereIsTakenOverOnYes()
        {
            string me = NewName("me");
            Register(me);
            Login wrong = new Login(ServerAddress, 5555, RM, me, "bad", false);
            // A wrong password shows the text for the server's first error, and the login dialog
            // leaves ok false.
            Assert.Equal(new[] { RM.GetString("Server.error1") }, Answering(() => Click(wrong, "button1_Click"), Yes));
            Assert.False(wrong.ok);

            // Signs the same user in from another address, so the next login meets a session
            // already open.
            Server("LOGIN#" + me + "#pw#false#127.0.0.9");
            Login elsewhere = new Login(ServerAddress, 5555, RM, me, "pw", false);
            Assert.Equal(new[] { RM.GetString("Login.alreadyOn") }, Answering(() => Click(elsewhere, "button1_Click"), Yes));
            // Answering Yes to the question takes the session over: ok is true and the server now
            // lists a different address.
            Assert.True(elsewhere.ok);
            Assert.NotEqual("127.0.0.9", Server("GETADDRESS#" + me)[0].Split('#')[1]);
            Server("LOGOUT#" + me);
        }

        [Fact]
        public void AddContact_TheOtherSideIsAskedAndAccepts()
        {
            string me = NewName("me");
            Register(me);
            SvizzShare share = SignIn(me);
            Peer peer = NewPeer();

            // the other program adds this user and calls; the share center asks and the user accepts
            AddContact add = new AddContact(peer.Name, ServerAddress, 5555, RM);
            Get<TextBox>(add, "txtName").Text = me;
            Click(add, "btnOK_Click");
            Assert.True(add.ok);
            Chat other = peer.Call(me);
            // The peer's call goes to exactly the endpoint the dialog got from the server.
            Assert.Equal(add.contactEP, other.connection.RemoteEndPoint);
            string status = null;
            // The reply flag marks a status sent as an answer to the request. The assertion below
            // expects ONLINE with it.
            other.StatusChanged += (s, e) => status = e.status + (e.reply ? " asks" : "");
            // While pumping, the share center asks whether to accept the caller, and Yes accepts,
            // which moves the peer into the online branch.
            List<string> asked = Answering(() => Pump(() => Names(share, "nodeOnline").Length == 1), Yes);

            Assert.Equal(new[] { peer.Name + RM.GetString("G10SvizzShare.contactRequest1") }, asked);
            Assert.Equal(new[] { peer.Name }, Names(share, "nodeOnline"));
            Pump(() => status != null);
            Assert.Equal("ONLINE asks", status);
            // Accepted, the contact stays: the next sign-in shows it.
            share.btnLogout_Click(null, null);
            Assert.Equal(new[] { peer.Name }, Names(SignIn(me), "nodeOnline"));
        }

        [Fact]
        public void AddContact_OfflineGoesToOffline_OnlineIsCalled_UnknownNameIsRefused()
        {
            string me = NewName("me"), away = NewName("off");
            Register(me);
            Register(away);
            SvizzShare share = SignIn(me);
            Peer peer = NewPeer();

            // A registered user who is offline is added straight to the offline branch, and no
            // call is made.
            Answering(() => Click(share, "btnAddContact_Click"), Fill("btnOK_Click", "txtName", away));
            Assert.Equal(new[] { away }, Names(share, "nodeOffline"));

            // For an online user, the share center calls the peer at once, and the peer's side
            // sees the signed-in user's name.
            Answering(() => Click(share, "btnAddContact_Click"), Fill("btnOK_Click", "txtName", peer.Name));
            Pump(() => Names(share, "nodeOnline").Contains(peer.Name));
            Assert.Equal(me, peer.Accept().contactname);

            string unknown = NewName("nobody");
            List<string> shown = Answering(() => Click(share, "btnAddContact_Click"),
                Fill("btnOK_Click", "txtName", unknown), f => { Yes(f); Application.OpenForms.OfType<AddContact>().Single().BeginInvoke(new MethodInvoker(() => Application.OpenForms.OfType<AddContact>().Single().Close())); });
            // Index 1 is the error, since index 0 is the add dialog's title.
            Assert.Equal(RM.GetString("Server.error3"), shown[1]);
            Assert.DoesNotContain(unknown, Names(share, "nodeOffline"));

            // The contacts added stay: the next sign-in shows them.
            share.btnLogout_Click(null, null);
            SvizzShare again = SignIn(me);
            // A fresh share center lists the offline contact first and the online one after it.
            Assert.Equal(new[] { away, peer.Name }, Names(again, "nodeOffline").Concat(Names(again, "nodeOnline")));
        }

        [Fact]
        public void DeleteBanAndUnban_TheServerListAndTheTreeFollow_ABannedCallerIsRefusedUnasked()
        {
            string me = NewName("me"), away = NewName("off");
            Register(me);
            Register(away);
            Peer peer = NewPeer(me);
            Server("CONTACTACK#" + peer.Name + "#" + me, "CONTACTACK#" + away + "#" + me);
            SvizzShare share = SignIn(me);
            Chat other = peer.Accept();
            TreeControl tree = Get<TreeControl>(share, "treeControl1");

            tree.SelectedNode = NodeOf(share, "nodeOffline", away);
            // With the server out of reach the contact stays, as the server still lists it.
            share.serverAddress = "127.0.0.9";
            Answering(() => Call(share, "treeControl1_KeyDown", tree, new KeyEventArgs(Keys.Delete)), Yes);
            Assert.Equal(new[] { away }, Names(share, "nodeOffline"));
            share.serverAddress = ServerAddress;
            // With the real server back, the same confirmed delete removes the contact from the
            // tree.
            Answering(() => Call(share, "treeControl1_KeyDown", tree, new KeyEventArgs(Keys.Delete)), Yes);
            Assert.Empty(Names(share, "nodeOffline"));

            bool loggedOut = false;
            other.LogoutReceived += (s, e) => loggedOut = true;
            tree.SelectedNode = NodeOf(share, "nodeOnline", peer.Name);
            // Banning asks twice, and both answers are Yes. The peer's conversation then gets a
            // logout, and the contact moves to the banned branch.
            Answering(() => Click(share, "mnuBannContact_Click"), Yes, Yes);
            Pump(() => loggedOut);
            Assert.Equal(new[] { peer.Name }, Names(share, "nodeBanned"));
            Assert.Empty(Names(share, "nodeOnline"));

            // while banned, a call is turned away without asking
            Chat refused = peer.Call(me);
            loggedOut = false;
            refused.LogoutReceived += (s, e) => loggedOut = true;
            // No window is recorded, so a banned caller is sent a logout without the user being
            // asked.
            Assert.Empty(Answering(() => Pump(() => loggedOut), Yes));

            tree.SelectedNode = NodeOf(share, "nodeBanned", peer.Name);
            Click(share, "mnuCancelBann_Click");
            Assert.Empty(Names(share, "nodeBanned"));
            // Unbanning also empties the private blacklist, not just the banned branch of the
            // tree.
            Assert.Empty(Get<ArrayList>(share, "blacklist"));

            // The deleted and the banned contact stay off the list: the next sign-in shows neither.
            share.btnLogout_Click(null, null);
            SvizzShare again = SignIn(me);
            // After the next sign-in, neither the deleted nor the unbanned contact shows as online
            // or offline.
            Assert.Empty(Names(again, "nodeOnline").Concat(Names(again, "nodeOffline")));
        }

        [Fact]
        public void Chat_AMessageTypedOnOneSideAppearsOnTheOther()
        {
            Chat[] chats = ChatPair();
            // The answering window learns the caller's name from the connection, though its
            // constructor was not given it.
            Assert.Equal("anna", chats[1].contactname);
            Get<TextBox>(chats[0], "txtInput").Text = "Hello bob :-)";
            Click(chats[0], "btnSend_Click");
            // The answering window becomes visible only when a message arrives, so this waits for
            // delivery.
            Pump(() => chats[1].Visible);
            Assert.EndsWith("anna: Hello bob :-)", chats[1].txtChat.Text);
            Assert.EndsWith("anna: Hello bob :-)", chats[0].txtChat.Text);
            // Sending clears the input box, and the message shows on both sides with the sender's
            // name.
            Assert.Equal("", Get<TextBox>(chats[0], "txtInput").Text);
            // The sockets are closed before the windows are disposed.
            foreach (Chat c in chats) { c.connection.Close(); c.Dispose(); }
        }

        [Fact]
        public void StatusChangesAndAFileRequestShowOnTheOtherSide_ALogoutMovesTheContactOffline()
        {
            string me = NewName("me");
            Register(me);
            Peer peer = NewPeer(me);
            Server("CONTACTACK#" + peer.Name + "#" + me);
            SvizzShare share = SignIn(me);
            Chat other = peer.Accept();
            var statuses = new List<string>();
            other.StatusChanged += (s, e) => statuses.Add(e.status);

            // Each menu click sends the new status to every open conversation. The peer records
            // them in click order.
            Click(share, "mnuStatusBusy_Click");
            Click(share, "mnuStatusAway_Click");
            Click(share, "mnuStatusOnline_Click");
            Pump(() => statuses.Count == 3);
            Assert.Equal(new[] { "BUSY", "AWAY", "ONLINE" }, statuses);

            foreach (string status in new[] { "BUSY", "AWAY", "ONLINE" })
            {
                // getCryptBytes gives the bytes the share center itself sends, so the peer's line
                // is read as one of its own.
                byte[] line = SvizzShare.getCryptBytes("CHANGESTATUS#" + status);
                other.stream.Write(line, 0, line.Length);
                // Waits until the icon colour matches. For example, BUSY must read as busy and
                // AWAY as away.
                Pump(() => Status(NodeOf(share, "nodeOnline", peer.Name)) == (status == "BUSY" ? "busy" : status == "AWAY" ? "away" : "online"));
            }

            DataObject file = new DataObject(DataFormats.FileDrop, new[] { "/tmp/report.txt" });
            // Dropping a file list on an online contact sends a file request. The key state and
            // position are zero because the handler gets no mouse data here.
            Call(share, "treeControl1_NodeDragDrop", null, NodeOf(share, "nodeOnline", peer.Name), new DragEventArgs(file, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            Pump(() => other.Visible);
            // The request opens the peer's window, and its text ends with the sender's name, the
            // request text and the dropped path.
            Assert.EndsWith(me + RM.GetString("Chat.FileRequest") + "/tmp/report.txt", other.txtChat.Text.TrimEnd());

            byte[] logout = SvizzShare.getCryptBytes("LOGOUT#");
            // A LOGOUT line from the peer moves it from the online branch to the offline one.
            other.stream.Write(logout, 0, logout.Length);
            Pump(() => Names(share, "nodeOffline").Contains(peer.Name));
            Assert.Empty(Names(share, "nodeOnline"));
        }

        [Fact]
        public void Release_GivesTheContactTheSearchRightAndTakesItBack()
        {
            Chat[] chats = ChatPair();
            SvizzShare.ReleaseEventArgs given = null, taken = null;
            SvizzShare.QueryEventArgs got = null, lost = null;
            chats[0].ReleaseActivated += (s, e) => given = e;
            chats[0].ReleaseStopped += (s, e) => taken = e;
            chats[1].QueryReceived += (s, e) => got = e;
            chats[1].QueryStopReceived += (s, e) => lost = e;

            // Checking the box on the calling side grants search rights. The pump waits until the
            // other side has received the query.
            chats[0].chkRelease.Checked = true;
            Pump(() => got != null);
            // The calling side's event names the contact and carries its own ports as numbers and
            // its session.
            Assert.Equal(new object[] { "bob", 80, 21, "session" }, new object[] { given.name, given.wwwport, given.ftpport, given.SessionID });
            // The other side gets the caller's name, the same ports and session, and the same
            // password the calling side holds.
            Assert.Equal(new object[] { "anna", 80, 21, "session", given.Password }, new object[] { got.name, got.wwwport, got.ftpport, got.SessionID, got.Password });
            Assert.NotEmpty(got.Password);
            Assert.True(chats[1]._bHasSearchRight);

            // Unchecking takes the right back. Both sides agree on the address of the withdrawn
            // query.
            chats[0].chkRelease.Checked = false;
            Pump(() => lost != null);
            Assert.Equal("bob", taken.name);
            Assert.Equal(got.ip, lost.ip);
            Assert.False(chats[1]._bHasSearchRight);
            foreach (Chat c in chats) { c.connection.Close(); c.Dispose(); }
        }

        [Fact]
        public void OwnProfile_ShowsTheDetails_ChangesThemAndThePassword()
        {
            string me = NewName("me");
            Register(me);
            Userdetails details = new Userdetails(ServerAddress, me, 5555, RM);
            cleanup.Add(details);
            details.Show();
            // The details dialog shows the values that Register sent, and the user name box holds
            // the account name.
            Assert.Equal(new[] { "First", "Last", "mail@x.example", "123", me },
                new[] { "txtVorname", "txtNachname", "txtEmail", "txtPhone", "txtUser" }.Select(t => Get<TextBox>(details, t).Text));
            // The check boxes mirror the flags sent with each value at registration.
            Assert.Equal(new[] { true, true, false, true }, new[] { "chkVornameAll", "chkNachnameCon", "chkEmailAll", "chkEmailCon" }.Select(c => Get<CheckBox>(details, c).Checked));

            // This opens the password boxes. A mismatch shows the same message as the account
            // dialog and changes nothing.
            Click(details, "btnChangePwd_Click");
            Get<TextBox>(details, "txtPassword").Text = "new";
            Get<TextBox>(details, "txtPassword2").Text = "typo";
            Assert.Equal(new[] { RM.GetString("CreateContact.errorPwd") }, Answering(() => Click(details, "btnOK_Click"), Yes));
            // The new password is refused with ERROR1, so the old password is still in force.
            Assert.Equal("ERROR1", Server("LOGIN#" + me + "#new#false#127.0.0.9")[0]);

            // The phone box is opened for editing. Once the two passwords match, one OK saves both
            // the phone number and the password.
            Click(details, "btnPhone_Click");
            Get<TextBox>(details, "txtPhone").Text = "456";
            Get<TextBox>(details, "txtPassword2").Text = "new";
            Assert.Equal(new[] { RM.GetString("Userdetails.changeAck") }, Answering(() => Click(details, "btnOK_Click"), Yes));
            Assert.True(details.ok);
            // The server's profile now shows 456 in the phone field, and all other fields are the
            // same as at registration.
            Assert.Equal("USERDATAFirst#True#True#Last#True#True#mail@x.example#False#True#456#False#False", Server("GETUSERDATA#" + me + "#" + me)[0]);
            Assert.Equal("LOGIN ACK", Server("LOGIN#" + me + "#new#false#127.0.0.9", "LOGOUT#" + me)[0]);
        }

        [Fact]
        public void TheProgramsMenuOpensTheShareCenterWithItsPorts_AndTheServerSavedAtSignOutIsReadBack()
        {
            string me = NewName("me");
            Register(me);
            // Signing in and out saves the server address into this test's settings folder, which
            // the share center opened from the window reads back.
            SignIn(me).btnLogout_Click(null, null);

            using (new ProgramFolder(ProgramFolder.Window))
            using (BrameRia.ZalreVel.SearchDlg.frmSearchDlgXP window = DesktopSearchTests.Window())
            {
                // The second item of the Tools menu opens the share center, which the window
                // passes its web and FTP ports.
                window.mnuTools.DropDownItems[1].PerformClick();
                SvizzShare share = Application.OpenForms.OfType<SvizzShare>().Single();
                cleanup.Add(share);
                Assert.Equal(new[] { "80", "21", ServerAddress }, new[] { share.WWWPort, share.FTPPort, share.serverAddress });
            }
        }

        [Fact]
        public void TheFirstSignInGoesToTheServerStartShSetsForTheUser()
        {
            // stubs/start.sh writes the share center's first server into the user settings folder of whoever runs it,
            // which the program keeps in its user data folder.
            string data = Path.Combine(Path.GetTempPath(), "sharecenter-data-" + Guid.NewGuid().ToString("N"));
            // The script runs to the end before the settings path is pointed at what it wrote.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(Path.Combine(ProgramFolder.Root, "stubs", "start.sh")) { UseShellExecute = false };
            // Pointing XDG_DATA_HOME at a new temp folder keeps the script's output away from the
            // real user data of whoever runs the tests.
            start.EnvironmentVariables["XDG_DATA_HOME"] = data;
            System.Diagnostics.Process.Start(start).WaitForExit();
            Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings = Path.Combine(data, "BrameRia", "ELVAVIO_Data", "Settings") + Path.DirectorySeparatorChar;

            SvizzShare share = new SvizzShare("EN", "80", "21", "session", (o, e) => { });
            cleanup.Add(share);
            // No serverAddress is set here, so the address must come from the settings the script
            // wrote.
            Assert.Equal(ServerAddress, share.serverAddress);
            string me = NewName("me");
            Register(me);
            Answering(() => Click(share, "btnLogin_Click"), Fill("button1_Click", "txtUser", me, "txtPassword", "pw"), No);
            Assert.True(share.online);
        }

        [Fact]
        public void ChangeServer_TakesTheNewAddress_AndTheSmileyLegendOpensFromTheChat()
        {
            SvizzShare share = new SvizzShare("EN", "80", "21", "session", (o, e) => { });
            cleanup.Add(share);
            // The server dialog takes the address and port typed into it, and the share center
            // uses the new address.
            Answering(() => Click(share, "mnuServer_Click"), Fill("btnOK_Click", "txtAddress", ServerAddress, "txtPort", "5555"));
            Assert.Equal(ServerAddress, share.serverAddress);
            // A port that is no number is shown as an error, and the dialog takes nothing.
            ChangeServer wrong = new ChangeServer(ServerAddress, 5555, RM);
            Get<TextBox>(wrong, "txtPort").Text = "port";
            // A port that is no number is answered with the port error, and ok stays false.
            Assert.Equal(new[] { RM.GetString("ChangeServer.errorPort") }, Answering(() => Click(wrong, "btnOK_Click"), Yes));
            Assert.False(wrong.ok);
            string me = NewName("me");
            Register(me);
            // Only the login dialog is answered here, so the sign-in opens no further window with
            // this server.
            Answering(() => Click(share, "btnLogin_Click"), Fill("button1_Click", "txtUser", me, "txtPassword", "pw"));
            Assert.True(share.online);

            Chat[] chats = ChatPair();
            chats[0].Show();
            Control info = chats[0].Controls.Find("btnSmileyInfo", true)[0];
            ((Button)info).PerformClick();
            SmileyInfo legend = Application.OpenForms.OfType<SmileyInfo>().Single();
            ExRichTextBox box = legend.Controls.OfType<ExRichTextBox>().Single();
            // Waits until the legend has placed seven controls and laid them out, the seventh
            // lower than the first.
            Pump(() => box.Controls.Count == 7 && box.Controls[6].Top > box.Controls[0].Top);
            Assert.Contains(":-)    -->", box.Text);
            // Each of the seven legend lines has an arrow.
            Assert.Equal(7, box.Text.Split('\n').Count(l => l.Contains("-->")));
            legend.Dispose();
            foreach (Chat c in chats) { c.connection.Close(); c.Dispose(); }
        }

        [Fact]
        public void CheckedSharesAndAutologin_AreSavedAtSignOut_TheNextStartSignsInAndChecksThemAgain()
        {
            string me = NewName("me");
            Register(me);
            SvizzShare share = NewShareCenter();
            // Checks autologin before Fill sends the credentials, so the sign-out below saves it
            // with the user.
            Answering(() => Click(share, "btnLogin_Click"), f => { Get<CheckBox>(f, "chkAutologin").Checked = true; Fill("button1_Click", "txtUser", me, "txtPassword", "pw")(f); }, No);
            // The tree's tags decide how a checked folder is saved, as the two assertions on the
            // saved file show.
            share.updatePath(SharedTree());
            TreeControl path = Get<TreeControl>(share, "tcPath");
            path.Nodes[0].Checked = true;
            // The local subfolder is checked and its parent is not, so only the child's path is
            // expected in the file.
            path.Nodes[1].Nodes[0].Checked = true;
            share.btnLogout_Click(null, null);
            string saved = File.ReadAllText(Data_Search_Technologies.SearchServer.GlbSettings.glb_UserSettings + "SvizzShareSettings.xml");
            Assert.Contains("<OneNode>\\\\server\\share</OneNode>", saved);
            Assert.Contains("<OneNode>file://C:/data/docs</OneNode>", saved);

            SvizzShare again = null;
            // With autologin saved, the constructor signs in by itself. Answering covers any
            // window it opens, and No answers it.
            Answering(() => again = NewShareCenter(), No);
            Assert.True(again.online);
            again.updatePath(SharedTree());
            TreeControl reloaded = Get<TreeControl>(again, "tcPath");
            // The saved paths check the share and the subfolder again, while the parent folder
            // stays unchecked.
            Assert.Equal(new[] { true, false, true }, new[] { reloaded.Nodes[0], reloaded.Nodes[1], reloaded.Nodes[1].Nodes[0] }.Select(n => n.Checked));
        }

        // The host's tree of shareable folders: a network share and a local folder with a subfolder.
        static TreeControl SharedTree()
        {
            TreeControl tree = new TreeControl();
            Node docs = new Node("docs") { Tag = "2:C:\\data\\docs" };
            Node data = new Node("data") { Tag = "2:C:\\data" };
            data.Nodes.Add(docs);
            tree.Nodes.Add(new Node("share") { Tag = "1:server\\share" });
            tree.Nodes.Add(data);
            return tree;
        }
    }
}
