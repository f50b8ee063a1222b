// Stand-in for the web search engines that the desktop program's rules file (012 WebSearch.xml)
// points at: http://search.example/search?c=<collection>&q=<words>&num=<hits a page>&page=<from 0>
// searches the pages kept in corpus/<collection>/<host>/ for all the query words ("site:<host>"
// keeps the pages of that host and its subdomains) and answers one page of hits, each as
// <div class="hit"><a href="http://<host>/<file>">title</a><br>text</div>, then a "Next page"
// link while more hits follow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs.WebServer
{
    public static class SearchEngine
    {
        public static bool Route(HttpListenerContext ctx)
        {
            Uri url = ctx.Request.Url;
            if (url.Host != "search.example" || url.AbsolutePath != "/search")
                return false;
            Dictionary<string, string> args = new Dictionary<string, string>();
            foreach (string pair in url.Query.TrimStart('?').Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    args[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            string collection = args.ContainsKey("c") ? args["c"] : "web";
            string query = args.ContainsKey("q") ? args["q"] : "";
            int num = args.ContainsKey("num") ? int.Parse(args["num"]) : 10;
            int page = args.ContainsKey("page") ? int.Parse(args["page"]) : 0;

            List<string> words = new List<string>(), sites = new List<string>();
            foreach (string w in query.ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                if (w.StartsWith("site:")) sites.Add(w.Substring(5)); else words.Add(w);

            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "corpus", Path.GetFileName(collection));
            List<string[]> hits = new List<string[]>();   // link, title, text
            if (words.Count > 0 && Directory.Exists(root))
                foreach (string file in Directory.GetFiles(root, "*.html", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string host = Path.GetFileName(Path.GetDirectoryName(file));
                    if (sites.Count > 0 && !sites.Any(s => host == s || host.EndsWith("." + s)))
                        continue;
                    string html = File.ReadAllText(file);
                    string title = Regex.Match(html, "<title>(.*?)</title>").Groups[1].Value;
                    string text = Regex.Replace(Regex.Replace(html, "<title>.*?</title>|<h1>.*?</h1>", ""), "<[^>]*>", " ").Trim();
                    HashSet<string> found = new HashSet<string>(Regex.Matches((title + " " + text).ToLowerInvariant(), @"\w+").Cast<Match>().Select(m => m.Value));
                    if (words.All(found.Contains))
                        hits.Add(new[] { "http://" + host + "/" + Path.GetFileName(file), title, text });
                }

            StringBuilder sb = new StringBuilder("<html><head><title>search.example: " + WebUtility.HtmlEncode(query) + "</title></head><body>\n");
            int first = page * num;
            if (first >= hits.Count)
                sb.Append("<p>No pages match.</p>\n");
            else
                sb.Append("<p>Hits " + (first + 1) + " to " + Math.Min(first + num, hits.Count) + " of " + hits.Count + "</p>\n");
            for (int i = first; i < Math.Min(first + num, hits.Count); i++)
                sb.Append("<div class=\"hit\"><a href=\"" + hits[i][0] + "\">" + WebUtility.HtmlEncode(hits[i][1]) + "</a><br>" + WebUtility.HtmlEncode(hits[i][2]) + "</div>\n");
            if (first + num < hits.Count)
                sb.Append("<div class=\"foot\"><a href=\"/search?c=" + Uri.EscapeDataString(collection) + "&amp;q=" + Uri.EscapeDataString(query) + "&amp;num=" + num + "&amp;page=" + (page + 1) + "\">Next page</a></div>\n");
            sb.Append("</body></html>\n");
            Program.Reply(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(sb.ToString()));
            return true;
        }
    }
}
