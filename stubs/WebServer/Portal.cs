// Stand-in for the site list portal's API that 012's portal window (frmPortal) calls:
//   http://www.portal.example/searchportal/components/com_sitesearch/searchapi.php  task=login
//   http://portal.example/portal/components/com_sitesearch/api.php  task=getlist|download|save_newlist|delete_list|delete_gml
// It keeps its data in portal/ beside the program: accounts.txt ("id name password" a line),
// lists/<user id>/<list id>.wss (each user's own lists, as uploaded, with Titel, Description and
// timeutc set by the portal) and bookmarks.txt ("user id, list id" a line: lists bookmarked from
// other users). Messages and bookmarked users are not kept, so they count 0 at sign-in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Stubs.WebServer
{
    public static class Portal
    {
        static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal");
        static readonly object Lock = new object();

        public static bool Route(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
            if (path != "/searchportal/components/com_sitesearch/searchapi.php" && path != "/portal/components/com_sitesearch/api.php")
                return false;
            NameValueCollection args = Parse(ctx.Request.Url.Query.TrimStart('?'));
            if (ctx.Request.HttpMethod == "POST")
                using (StreamReader r = new StreamReader(ctx.Request.InputStream))
                    args.Add(Parse(r.ReadToEnd()));
            string reply;
            lock (Lock)
                reply = Answer(args);
            Program.Reply(ctx, reply == null ? 404 : 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(reply ?? "not found"));
            return true;
        }

        static NameValueCollection Parse(string form)
        {
            NameValueCollection args = new NameValueCollection();
            foreach (string pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                args[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return args;
        }

        static string Answer(NameValueCollection args)
        {
            string user = args["userid"] ?? "", id = args["id"] ?? "";
            switch (args["task"])
            {
                case "login":
                    string[] account = File.ReadAllLines(Path.Combine(Root, "accounts.txt")).Select(l => l.Split(' '))
                        .FirstOrDefault(a => a.Length == 3 && a[1] == args["username"] && a[2] == args["password"]);
                    if (account == null)
                        return "<login><status>false</status></login>";
                    string[] mine = ListFiles(account[0]).Select(f => Path.GetFileNameWithoutExtension(f)).ToArray();
                    return "<login><status>true</status><id>" + account[0] + "</id><mylist>" + mine.Length + "</mylist><ein_neu>0</ein_neu><ein_ges>0</ein_ges><aus>0</aus>"
                        + "<gemerkt>" + Bookmarks().Count(b => b[0] == account[0]) + "</gemerkt><gemerkt_user>0</gemerkt_user>"
                        + "<gemerkt_user_my>" + Bookmarks().Count(b => mine.Contains(b[1])) + "</gemerkt_user_my></login>";
                case "getlist":
                    return "<root><MyList>" + string.Concat(ListFiles(user).Select(Record)) + "</MyList><RemList>"
                        + string.Concat(Bookmarks().Where(b => b[0] == user).Select(b => FindList(b[1])).Where(f => f != null).Select(Record)) + "</RemList></root>";
                case "download":
                    string file = FindList(id);
                    return file == null ? null : File.ReadAllText(file);
                case "save_newlist":
                    if (user == "" || user == "0")
                        return "<root><Code>0</Code></root>";
                    if (id == "")
                        id = (Directory.GetFiles(Path.Combine(Root, "lists"), "*.wss", SearchOption.AllDirectories)
                            .Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).DefaultIfEmpty(0).Max() + 1).ToString();
                    else if (FindList(id) != Path.Combine(Root, "lists", user, id + ".wss"))
                        return "<root><Code>0</Code></root>";
                    XmlDocument list = new XmlDocument();
                    list.LoadXml(args["xml"]);
                    string date = DateTime.UtcNow.ToString(new CultureInfo("en-US"));
                    Set(list, "Titel", args["name"]);
                    Set(list, "Description", args["description"]);
                    Set(list, "Id", id);
                    Set(list, "timeutc", date);
                    Directory.CreateDirectory(Path.Combine(Root, "lists", user));
                    list.Save(Path.Combine(Root, "lists", user, id + ".wss"));
                    return "<root><Code>1</Code><id>" + id + "</id><date>" + date + "</date></root>";
                case "delete_list":
                    string own = Path.Combine(Root, "lists", user, id + ".wss");
                    bool deleted = File.Exists(own);
                    File.Delete(own);
                    return "<root><del>" + (deleted ? "true" : "false") + "</del></root>";
                case "delete_gml":
                    List<string[]> bookmarks = Bookmarks();
                    int removed = bookmarks.RemoveAll(b => b[0] == user && b[1] == id);
                    File.WriteAllLines(Path.Combine(Root, "bookmarks.txt"), bookmarks.Select(b => b[0] + " " + b[1]));
                    return "<root><del>" + (removed > 0 ? "true_1" : "false") + "</del></root>";
            }
            return null;
        }

        static string[] ListFiles(string user)
        {
            string dir = Path.Combine(Root, "lists", Path.GetFileName(user));
            return user != "" && Directory.Exists(dir) ? Directory.GetFiles(dir, "*.wss") : new string[0];
        }

        static string FindList(string id)
        {
            return Directory.GetFiles(Path.Combine(Root, "lists"), Path.GetFileName(id) + ".wss", SearchOption.AllDirectories).FirstOrDefault();
        }

        static List<string[]> Bookmarks()
        {
            return File.ReadAllLines(Path.Combine(Root, "bookmarks.txt")).Select(l => l.Split(' ')).Where(b => b.Length == 2).ToList();
        }

        // One <TheList> record of getlist.
        static string Record(string file)
        {
            XmlDocument list = new XmlDocument();
            list.Load(file);
            Func<string, string> get = n => WebUtility.HtmlEncode(list.DocumentElement.SelectSingleNode(n)?.InnerText ?? "");
            return "<TheList><id>" + Path.GetFileNameWithoutExtension(file) + "</id><titel>" + get("Titel") + "</titel><timeutc>" + get("timeutc")
                + "</timeutc><Dateiname>" + Path.GetFileName(file) + "</Dateiname><Description>" + get("Description") + "</Description></TheList>";
        }

        static void Set(XmlDocument list, string name, string value)
        {
            XmlNode node = list.DocumentElement.SelectSingleNode(name) ?? list.DocumentElement.AppendChild(list.CreateElement(name));
            node.InnerText = value ?? "";
        }
    }
}
