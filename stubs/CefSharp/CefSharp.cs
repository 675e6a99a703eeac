// Stand-in for CefSharp, the embedded Chromium browser, which is not served here and whose native
// parts need Windows. It does a browser's work plainly: loads the page over HTTP (requests for the
// cloud disk's host go to the address in the environment variable PAN_SERVER), keeps the cookies
// that the answers set under their domains, runs the page's inline scripts and each script asked of
// it with Jint, and shows an address box and the page's text.
using Jint;
using Jint.Native;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp
{
    public enum CefState { Default, Enabled, Disabled }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Path { get; set; }
        public string Domain { get; set; }
        public bool HttpOnly { get; set; }
        public bool Secure { get; set; }
        public DateTime? Expires { get; set; }
    }

    public interface ICookieVisitor : IDisposable
    {
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }

    public interface IBrowser
    {
        void Reload(bool ignoreCache);
    }

    public class CookieManager
    {
        internal readonly List<Cookie> cookies = new List<Cookie>();

        public bool VisitAllCookies(ICookieVisitor visitor)
        {
            List<Cookie> all;
            lock (cookies) all = cookies.ToList();
            for (int i = 0; i < all.Count; i++)
            {
                // Setting deleteCookie to true deletes nothing in this stub, unlike CefSharp,
                // which removes the cookie the visitor was given.
                bool deleteCookie = false;
                if (!visitor.Visit(all[i], i, all.Count, ref deleteCookie))
                    break;
            }
            visitor.Dispose();
            return true;
        }

        // The cookies sent to a host: those whose domain is the host or, with a leading dot, ends it.
        internal string For(string host)
        {
            // Path, Secure and expiry are not checked, unlike Chromium, which sends a cookie only
            // on a matching path, a Secure one only over HTTPS, and no expired one.
            lock (cookies)
                return string.Join("; ", cookies.Where(c => ("." + host).EndsWith("." + c.Domain.TrimStart('.'))).Select(c => c.Name + "=" + c.Value));
        }

        internal void Set(string host, string header)
        {
            string[] parts = header.Split(';').Select(p => p.Trim()).ToArray();
            int eq = parts[0].IndexOf('=');
            var cookie = new Cookie { Name = parts[0].Substring(0, eq), Value = parts[0].Substring(eq + 1), Domain = host, Path = "/" };
            // Expires and Max-Age are dropped, so every cookie lasts as long as the process,
            // unlike Chromium, which ends cookies at their expiry.
            foreach (string[] attribute in parts.Skip(1).Select(p => p.Split(new[] { '=' }, 2)))
            {
                switch (attribute[0].ToLower())
                {
                    case "domain": cookie.Domain = attribute[1]; break;
                    case "path": cookie.Path = attribute[1]; break;
                    case "httponly": cookie.HttpOnly = true; break;
                    case "secure": cookie.Secure = true; break;
                }
            }
            lock (cookies)
            {
                cookies.RemoveAll(c => c.Name == cookie.Name && c.Domain == cookie.Domain && c.Path == cookie.Path);
                cookies.Add(cookie);
            }
        }
    }

    public static class Cef
    {
        private static readonly CookieManager cookieManager = new CookieManager();

        public static bool Initialize()
        {
            // Returns true without starting anything, unlike CefSharp, which starts Chromium's
            // native processes here.
            return true;
        }

        public static CookieManager GetGlobalCookieManager()
        {
            return cookieManager;
        }
    }
}

namespace CefSharp.WinForms
{
    public class BrowserSettings
    {
        public CefState Javascript { get; set; }
    }

    public static class ControlExtensions
    {
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }

    public class ChromiumWebBrowser : Control, IBrowser
    {
        private readonly TextBox addressBox = new TextBox { Dock = DockStyle.Top };
        private readonly RichTextBox pageBox = new RichTextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();
        private Engine engine = new Engine();

        public BrowserSettings BrowserSettings { get; } = new BrowserSettings();

        public string Address { get; private set; }

        public ChromiumWebBrowser(string address)
        {
            Controls.Add(pageBox);
            Controls.Add(addressBox);
            addressBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    Load(addressBox.Text);
            };
            Load(address);
        }

        public void Load(string address)
        {
            Address = addressBox.Text = address;
            var uri = new Uri(address);
            var page = new Engine();
            var location = new JsObject(page);
            location.Set("href", address);
            location.Set("hash", uri.Fragment);
            page.SetValue("location", location);
            foreach (var item in jsObjects)
                page.SetValue(item.Key, item.Value);
            engine = page;

            string html;
            try
            {
                html = Get(uri);
            }
            catch (Exception e)
            {
                pageBox.Text = e.Message;
                return;
            }
            // Only inline script bodies run, with no document or window objects, and no src
            // scripts load, unlike Chromium.
            foreach (Match script in Regex.Matches(html, @"<script[^>]*>([\s\S]*?)</script>"))
                Run(page, script.Groups[1].Value);
            string text = Regex.Replace(Regex.Replace(html, @"<script[\s\S]*?</script>", ""), "<[^>]*>", "");
            pageBox.Text = WebUtility.HtmlDecode(text).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        public void RegisterJsObject(string name, object objectToBind, bool camelCaseJavascriptNames)
        {
            // camelCaseJavascriptNames is ignored in this stub.
            jsObjects[name] = objectToBind;
            engine.SetValue(name, objectToBind);
        }

        // Like Chromium, the script runs off the UI thread; calls into the program may block.
        public void ExecuteScriptAsync(string script)
        {
            Engine page = engine;
            Task.Run(() => Run(page, script));
        }

        public IBrowser GetBrowser()
        {
            return this;
        }

        void IBrowser.Reload(bool ignoreCache)
        {
            Load(Address);
        }

        private static void Run(Engine page, string script)
        {
            try
            {
                lock (page)
                    page.Execute(script);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        private static string Get(Uri uri)
        {
            string panServer = Environment.GetEnvironmentVariable("PAN_SERVER");
            Uri target = uri.Host == "pan.baidu.com" && !string.IsNullOrEmpty(panServer) ? new Uri(panServer.TrimEnd('/') + uri.PathAndQuery) : uri;
            var request = (HttpWebRequest)WebRequest.Create(target);
            request.Timeout = 10000;
            var cookieManager = Cef.GetGlobalCookieManager();
            request.Headers["Cookie"] = cookieManager.For(uri.Host);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                foreach (string header in response.Headers.GetValues("Set-Cookie") ?? new string[0])
                    cookieManager.Set(uri.Host, header);
                return reader.ReadToEnd();
            }
        }
    }
}
