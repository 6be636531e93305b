// Stand-in for the tax service platform's sign-in and notice service (YthUrl in ythHelper.ini),
// which is not to be had here. A plain HTTP server on 127.0.0.1 and the port given on its command line:
//   POST /csptctl/csptLogin (nsrsbh, password)  -> {"success":true,"nsrmc","swjgdm","sbcode"} or {"success":false,"msg"}
//   GET  /csptctl/notice?swjgdm=...             -> [{"id","title","date","url"}] of that tax office
//   GET  /csptctl/noticeView?id=...             -> the notice's page
// Users and notices come from users.txt and notices.txt beside it ('|'-separated, '#' starts a comment).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace YthServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("YthServer listening on port " + args[0]);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Handle(ctx); }
                catch (Exception ex) { Reply(ctx, 500, "text/plain", ex.Message); }
            }
        }

        private static List<string[]> Rows(string file)
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Encoding.UTF8)
                .Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split('|')).ToList();
        }

        private static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            JavaScriptSerializer json = new JavaScriptSerializer();
            switch (req.Url.AbsolutePath)
            {
                case "/csptctl/csptLogin":
                    string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    var form = HttpUtility.ParseQueryString(body);
                    string[] user = Rows("users.txt").FirstOrDefault(u => u[0] == form["nsrsbh"] && u[1] == form["password"]);
                    object answer = user == null
                        ? (object)new Dictionary<string, object> { { "success", false }, { "msg", "纳税人识别号或密码错误" } }
                        : new Dictionary<string, object> { { "success", true }, { "nsrmc", user[2] }, { "swjgdm", user[3] }, { "sbcode", user[4] } };
                    Reply(ctx, 200, "application/json", json.Serialize(answer));
                    break;
                case "/csptctl/notice":
                    var list = Rows("notices.txt").Where(n => n[1] == req.QueryString["swjgdm"])
                        .Select(n => new Dictionary<string, object> { { "id", n[0] }, { "title", n[3] }, { "date", n[2] },
                            { "url", "http://" + req.Url.Authority + "/csptctl/noticeView?id=" + n[0] } });
                    Reply(ctx, 200, "application/json", json.Serialize(list.ToList()));
                    break;
                case "/csptctl/noticeView":
                    string[] notice = Rows("notices.txt").FirstOrDefault(n => n[0] == req.QueryString["id"]);
                    if (notice == null) { Reply(ctx, 404, "text/plain", "没有该公告"); break; }
                    Reply(ctx, 200, "text/html", "<html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(notice[3])
                        + "</title></head><body><h2>" + HttpUtility.HtmlEncode(notice[3]) + "</h2><p>" + notice[2] + "</p><p>"
                        + HttpUtility.HtmlEncode(notice[4]) + "</p></body></html>");
                    break;
                default:
                    Reply(ctx, 404, "text/plain", "Not found");
                    break;
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
    }
}
