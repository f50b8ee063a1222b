// Stand-in for the share center's logon server (006 GalbeRia: CreateContact, Login, Userdetails,
// AddContact, ForeignDetails and SvizzShare speak to it): a small TCP server that keeps the accounts,
// their contact lists and who is online in memory. The protocol, as the clients use it: UTF-8, one
// line per message ending in CRLF, fields split by '#', several requests on one connection, which
// ends with STOP#. A peer listens on the address it signed in with, at this server's port.
// Usage: ShareServer.exe [address] [port]   (default 127.0.0.2 5555)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.ShareServer
{
    class Account
    {
        public string Password;
        public string[] Details;   // first name, last name, email, phone: each its value, visible to All, to Contacts
        public List<string> Contacts = new List<string>();
        public string Address;     // while signed in
        public DateTime Seen;      // last LOGIN or PING
    }

    public static class Program
    {
        static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        static int Port;

        public static void Main(string[] args)
        {
            IPAddress address = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.2");
            Port = args.Length > 1 ? int.Parse(args[1]) : 5555;
            TcpListener listener = new TcpListener(address, Port);
            listener.Start();
            Console.WriteLine("ShareServer listening on " + address + ":" + Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                NetworkStream ns = client.GetStream();
                StreamReader reader = new StreamReader(ns, Encoding.UTF8);
                StreamWriter writer = new StreamWriter(ns, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null && line != "STOP#")
                {
                    string reply;
                    lock (Accounts)
                        reply = Answer(line.Split('#'));
                    Console.WriteLine(line.Split('#')[0] + " -> " + reply);
                    if (reply != null)
                        writer.WriteLine(reply);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            client.Close();
        }

        // Signed in and heard from within the last three minutes (clients ping once a minute).
        static bool Online(string name)
        {
            return Accounts.TryGetValue(name, out Account a) && a.Address != null && DateTime.Now - a.Seen < TimeSpan.FromMinutes(3);
        }

        // The reply line to a request, or null where the clients read none.
        static string Answer(string[] f)
        {
            Account a;
            switch (f[0])
            {
                case "REGISTER":        // REGISTER#user#password#12 detail fields
                    if (Accounts.ContainsKey(f[1]))
                        return "REGISTER FAILED";
                    Accounts[f[1]] = new Account { Password = f[2], Details = f.Skip(3).Take(12).ToArray() };
                    return "REGISTER ACK";
                case "LOGIN":           // LOGIN#user#password#take over#address
                    if (!Accounts.TryGetValue(f[1], out a) || a.Password != f[2])
                        return "ERROR1";
                    if (Online(f[1]) && f[3] != "true")
                        return "ERROR2";
                    a.Address = f[4];
                    a.Seen = DateTime.Now;
                    return "LOGIN ACK";
                case "GETCONTACTS":     // GETCONTACTS#user: the user's contact list
                    return "CONTACTS#" + string.Concat(Accounts[f[1]].Contacts.Select(c => c + "#"));
                case "GETONLINE":       // GETONLINE#user: who is online of the user's contacts and of those who added the user
                    return "ONLINE#" + string.Concat(Accounts.Where(p => p.Key != f[1] && Online(p.Key)
                        && (Accounts[f[1]].Contacts.Contains(p.Key) || p.Value.Contacts.Contains(f[1]))).Select(p => p.Key + "#"));
                case "GETADDRESS":      // GETADDRESS#user: where the user listens; ERROR3 no such user, ERROR4 offline
                    if (!Accounts.ContainsKey(f[1]))
                        return "ERROR3";
                    return Online(f[1]) ? "ADDRESS#" + Accounts[f[1]].Address + "#" + Port : "ERROR4";
                case "GETROUTER":       // this stand-in runs no routers
                    return "";
                case "PING":            // PING#user
                    Accounts[f[1]].Seen = DateTime.Now;
                    return "PONG";
                case "LOGOUT":          // LOGOUT#user
                    Accounts[f[1]].Address = null;
                    return null;
                case "REMOVECONTACT":   // REMOVECONTACT#contact#user
                    Accounts[f[2]].Contacts.Remove(f[1]);
                    return null;
                case "CONTACTACK":      // CONTACTACK#contact#user: the user takes the contact on the list
                    if (!Accounts[f[2]].Contacts.Contains(f[1]))
                        Accounts[f[2]].Contacts.Add(f[1]);
                    return null;
                case "CONTACTREFUSED":  // CONTACTREFUSED#contact#user: the user refuses the contact, who loses the user
                    Accounts[f[1]].Contacts.Remove(f[2]);
                    return null;
                case "GETUSERDATA":     // GETUSERDATA#user#asker: the details, those hidden from the asker empty
                    if (!Accounts.TryGetValue(f[1], out a))
                        return "ERRORNo such user.";
                    string[] d = (string[])a.Details.Clone();
                    for (int i = 0; i < 12; i += 3)
                        if (f[2] != f[1] && d[i + 1] != "True" && !(d[i + 2] == "True" && a.Contacts.Contains(f[2])))
                            d[i] = "";
                    return "USERDATA" + string.Join("#", d);
                case "CHANGEUSER":      // CHANGEUSER#user#12 detail fields#new password or empty#
                    if (!Accounts.TryGetValue(f[1], out a))
                        return "ERRORNo such user.";
                    a.Details = f.Skip(2).Take(12).ToArray();
                    if (f[14] != "")
                        a.Password = f[14];
                    return "CHANGEUSERACK";
            }
            return null;
        }
    }
}
