/*
 * Gives each case a whole run of the program against its own cloud disk. The constructor writes a
 * small file tree, starts PanServer under mono on a free port, points the browser (through
 * PAN_SERVER) and the PanUrl setting at it, and resets the saved settings. A WinForms timer on the
 * creating thread closes every message box and keeps its text. Start opens a fresh main window and
 * Click drives one share run. Until pumps the UI loop so the timer and the window keep working
 * while a case waits.
 */
using BaiDuYunShare;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Core;
using CefSharp.WinForms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The cloud disk stand-in serving a folder of its own for one user, and the program's main window
/// on the test thread, pointed at it as a user's run would be; every message box is answered and its
/// text kept.
/// </summary>
sealed class Session : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    public readonly string User;
    public readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Filled from the server's output thread, hence the lock on each add.
    /// </summary>
    public readonly List<string> ServerOutput = new List<string>();
    public FormMain Form;
    private readonly Process server;
    private readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };

    static Session()
    {
        // Forms and cases that call Program.shareCore find one even though Program's entry point
        // never runs here.
        Program.shareCore = new BaiDuYunShareCore();
    }

    public static BaiDuYunShare.DALSQLite.Share Database()
    {
        return new BaiDuYunShare.DALSQLite.Share();
    }

    public Session(string user = null, int dailyLimit = 100)
    {
        User = user ?? Guid.NewGuid().ToString("N").Substring(0, 8);
        for (int i = 1; i <= 5; i++)
            WriteFile("movies/f" + i + ".txt", DateTime.Now.AddDays(i - 10));
        WriteFile("movies/sub/s1.txt", DateTime.Now);
        WriteFile("movies2/m1.txt", DateTime.Now);
        Directory.CreateDirectory(Path.Combine(Folder, "empty"));

        // Port 0 lets the system pick a free port; the listener is stopped so that PanServer can
        // bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Passing user, not User, keeps an empty name empty: the command line then ends in a blank
        // and PanServer gets three arguments and serves with nobody signed in. A null name gets
        // the random User.
        server = Process.Start(new ProcessStartInfo("mono", string.Format("PanServer.exe {0} \"{1}\" {2} {3}", port, Folder, dailyLimit, user ?? User))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        });
        server.OutputDataReceived += (s, e) => { lock (ServerOutput) ServerOutput.Add(e.Data); };
        server.BeginOutputReadLine();
        // The server's first line is printed after its listener starts, so requests made after
        // this are answered.
        Until(() => ServerOutput.Count > 0, 20);
        Environment.SetEnvironmentVariable("PAN_SERVER", "http://127.0.0.1:" + port);
        var settings = new Dictionary<string, string> { { "PanUrl", "http://127.0.0.1:" + port }, { "authInfo", "" }, { "privateSharePwd", "" },
            { "ShareType", "当前目录下所有文件及文件夹" }, { "ShareOrder", "文件名" }, { "ShareDesc", "升序" } };
        foreach (var setting in settings)
            Utils.SetAppConfig(setting.Key, setting.Value);

        answerer.Tick += (s, e) =>
        {
            // Boxes are found by type name and their text is read from a private field. ToList
            // copies the list first, because closing a box changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        answerer.Start();
    }

    public ChromiumWebBrowser Browser => (ChromiumWebBrowser)Form.Controls.Find("panel1", true)[0].Controls[0];

    public string PageText => Browser.Controls.OfType<RichTextBox>().Single().Text;

    /// <summary>
    /// The page lists one "fs_id  path" line per entry, and requiring two spaces before the path
    /// matches only that entry's line. "123  /movies/f1.txt" gives "123".
    /// </summary>
    public string FsId(string path) => PageText.Split('\n').Single(line => line.EndsWith("  " + path)).Split(' ')[0];

    public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    public ToolStripItem Tool(string name) => Form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == name);

    /// <summary>Starts the program's main window, as a new run of the program.</summary>
    public void Start()
    {
        // The field is static, so it outlives a window. It is set back before each new window so
        // that every Start begins like a fresh run.
        typeof(FormMain).GetField("IsTrialUse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Form?.Dispose();
        Form = new FormMain();
        Form.Show();
    }

    /// <summary>Opens the page at a folder and clicks a toolbar button, then waits for the message that ends the run.</summary>
    public string Click(string button, string hash = "#/all?path=%2Fmovies")
    {
        Browser.Load("https://pan.baidu.com/disk/home" + hash);
        // The count is taken before the click, so the message returned is the first one this run
        // adds.
        int count = Messages.Count;
        Tool(button).PerformClick();
        Until(() => Messages.Count > count, 60);
        return Messages[count];
    }

    public List<BaiDuYunShare.Model.ShareInfo> Shared()
    {
        return Database().GetCurrentUserAllShares(User).Where(m => m.isShare == 1).ToList();
    }

    public static void Until(Func<bool> done, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            // DoEvents lets the answerer timer and the window's queued work run on this thread;
            // the final assert fails the case on timeout.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(done());
    }

    private void WriteFile(string path, DateTime time)
    {
        string full = Path.Combine(Folder, path);
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllText(full, path);
        // Set after writing, because the write itself stamps the file with the current time.
        File.SetLastWriteTime(full, time);
    }

    public void Dispose()
    {
        answerer.Dispose();
        Form?.Dispose();
        server.Kill();
        Directory.Delete(Folder, true);
    }
}
