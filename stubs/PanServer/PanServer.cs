// Stand-in for the cloud disk's web server: serves a folder of this machine as one user's disk on
// 127.0.0.1, with the page (yunData.MYNAME and MYBDSTOKEN), /api/list and /share/set.
// Usage: PanServer <port> <folder> <shares per day> [user]; without a user nobody is signed in.
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

static class PanServer
{
    static string root, user;
    static int dailyLimit, sharedToday, shareId;
    static DateTime day = DateTime.Today;
    static readonly string bduss = Guid.NewGuid().ToString("N"), stoken = Guid.NewGuid().ToString("N"), bdstoken = Guid.NewGuid().ToString("N");
    static readonly Random random = new Random();

    static void Main(string[] args)
    {
        root = Path.GetFullPath(args[1]).TrimEnd('/');
        dailyLimit = int.Parse(args[2]);
        user = args.Length > 3 ? args[3] : "";
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("serving {0} for '{1}' on port {2}", root, user, args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context.Request, context.Response);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    static void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        bool signedIn = user != "" && Regex.Match(request.Headers["Cookie"] ?? "", @"(^|;)\s*BDUSS=([^;]*)").Groups[2].Value == bduss;
        string body;
        switch (request.Url.AbsolutePath)
        {
            case "/":
            case "/disk/home":
                if (user != "")
                {
                    // The sign-in cookies go to every client that loads the page while a user is
                    // given, unlike the real service, which signs users in through its login
                    // pages.
                    response.Headers.Add("Set-Cookie", "BDUSS=" + bduss + "; domain=.baidu.com; path=/; HttpOnly");
                    response.Headers.Add("Set-Cookie", "STOKEN=" + stoken + "; domain=.pan.baidu.com; path=/; HttpOnly");
                }
                response.ContentType = "text/html; charset=utf-8";
                body = string.Format("<html><head><script>var yunData = {0};</script></head><body><pre>{1}\n{2}</pre></body></html>",
                    JsonConvert.SerializeObject(new { MYNAME = user, MYBDSTOKEN = user == "" ? "" : bdstoken }),
                    user == "" ? "请登录" : "全部文件（fs_id  路径）",
                    user == "" ? "" : HttpUtility.HtmlEncode(string.Join("\n", Entries().Select(e => FsId(e) + "  " + e))));
                break;
            case "/api/list":
                body = signedIn ? List(request.QueryString) : Errno(-6);
                break;
            case "/share/set":
                body = signedIn ? Share(request) : Errno(-6);
                break;
            default:
                response.StatusCode = 404;
                body = "";
                break;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        response.OutputStream.Write(bytes, 0, bytes.Length);
    }

    static string List(NameValueCollection query)
    {
        var dir = new DirectoryInfo(root + (query["dir"] ?? "/").TrimEnd('/'));
        if (!dir.Exists)
            return Errno(-9);
        var entries = query["order"] == "time"
            ? dir.GetFileSystemInfos().OrderBy(e => e.LastWriteTimeUtc)
            : dir.GetFileSystemInfos().OrderBy(e => e.Name, StringComparer.Ordinal);
        int page = int.Parse(query["page"] ?? "1"), num = int.Parse(query["num"] ?? "100");
        var list = (query["desc"] == "1" ? entries.Reverse() : entries).Skip((page - 1) * num).Take(num).Select(e => new
        {
            fs_id = FsId(DiskPath(e)),
            path = DiskPath(e),
            server_filename = e.Name,
            isdir = e is DirectoryInfo ? 1 : 0,
            size = e is FileInfo ? ((FileInfo)e).Length : 0,
            server_mtime = (long)(e.LastWriteTimeUtc - new DateTime(1970, 1, 1)).TotalSeconds
        });
        return JsonConvert.SerializeObject(new { errno = 0, list });
    }

    static string Share(HttpListenerRequest request)
    {
        if (request.QueryString["bdstoken"] != bdstoken)
            return Errno(-6);
        NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        // Only the first fs_id of fid_list is shared, unlike the real share/set, which shares all
        // the listed entries under one link.
        long fsid = JsonConvert.DeserializeObject<long[]>(form["fid_list"] ?? "[]").FirstOrDefault();
        string path = Entries().FirstOrDefault(e => FsId(e) == fsid);
        string pwd = form["pwd"] ?? "";
        if (path == null)
            return Errno(-9);
        if (form["schannel"] == "4" && pwd.Length != 4)
            return Errno(2);
        if (day != DateTime.Today)
        {
            day = DateTime.Today;
            sharedToday = 0;
        }
        if (sharedToday >= dailyLimit)
            return Errno(110);
        sharedToday++;
        // The link is random and leads nowhere, unlike the real service, where it opens the shared
        // entry.
        string link = "https://pan.baidu.com/s/1" + new string(Enumerable.Range(0, 22).Select(i => "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_-"[random.Next(64)]).ToArray());
        Console.WriteLine("shared fs_id={0} path={1} pwd={2} period={3} link={4}", fsid, path, pwd, form["period"], link);
        return JsonConvert.SerializeObject(new { errno = 0, shareid = ++shareId, link, shorturl = link.Substring(link.LastIndexOf('/') + 1) });
    }

    static string[] Entries()
    {
        return Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories).Select(e => e.Substring(root.Length)).OrderBy(e => e, StringComparer.Ordinal).ToArray();
    }

    static string DiskPath(FileSystemInfo entry)
    {
        return entry.FullName.Substring(root.Length);
    }

    // The same path gives the same fs_id on every run.
    static long FsId(string path)
    {
        return BitConverter.ToInt64(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(path)), 0) & 0xFFFFFFFFFFFF;
    }

    static string Errno(int errno)
    {
        return JsonConvert.SerializeObject(new { errno });
    }
}
