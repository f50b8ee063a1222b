// Stand-in for the project's web servers (the placeholder hosts *.example, pointed at this
// machine by /etc/hosts): a small HTTP server on 127.0.0.1 that answers each host from
// sites/<host>/ and from the dynamic routes listed in Routes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs.WebServer
{
    public static class Program
    {
        public static string SitesRoot;

        // A route answers a request (returns true) or leaves it to the next one.
        static readonly List<Func<HttpListenerContext, bool>> Routes = new List<Func<HttpListenerContext, bool>>
        {
            SearchEngine.Route,
            Portal.Route,
        };

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 80;
            SitesRoot = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Console.WriteLine("WebServer listening on port " + port + ", sites in " + SitesRoot);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            try
            {
                bool done = false;
                foreach (Func<HttpListenerContext, bool> route in Routes)
                    if (done = route(ctx))
                        break;
                if (!done)
                    ServeFile(ctx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { ctx.Response.Close(); } catch { }
            }
        }

        public static string HostFolder(HttpListenerRequest req)
        {
            return Path.Combine(SitesRoot, req.Url.Host.ToLowerInvariant());
        }

        static void ServeFile(HttpListenerContext ctx)
        {
            string root = Path.GetFullPath(HostFolder(ctx.Request));
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
            if (Directory.Exists(file))
                file = Path.Combine(file, "index.html");
            if (!file.StartsWith(root) || !File.Exists(file))
            {
                Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                return;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Reply(ctx, 200, ext == ".xml" || ext == ".wss" ? "text/xml" : ext == ".html" ? "text/html" : "application/octet-stream", File.ReadAllBytes(file));
        }

        public static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
