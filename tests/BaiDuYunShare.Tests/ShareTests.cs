/*
 * Runs share runs end to end through Session. Each case starts the main window, sets the folder
 * and ticked entries through the page's hash, and presses a toolbar button. It then checks the
 * message that ends the run and the records kept in share.db for that session's user.
 */
using BaiDuYunShare.Comm;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ShareTests
{
    [Fact]
    public void StartShowsTheCloudDiskPageAndTheRegistrationState()
    {
        using (var session = new Session())
        {
            session.Start();
            Assert.Equal("程序未激活", session.Tool("btn_reg").Text);
            Assert.Contains("/movies/f1.txt", session.PageText);
            // By the time the window is up, the program has set the process-wide protocol to TLS
            // 1.2.
            Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
        }
    }

    [Fact]
    public void PublicShareRecordsThreeLinksRefusesMoreAndTheNextRunSharesTheNextEntries()
    {
        using (var session = new Session())
        {
            session.Start();
            // By name the folder gives f1, f2, f3, f4, f5, sub. An unregistered run stops after
            // three, and a second click in the same run is refused.
            Assert.Equal("恭喜您，分享完成。未注册/已过期用户只能分享三条。", session.Click("btn_public"));
            Assert.Equal(new[] { "f1.txt", "f2.txt", "f3.txt" }, session.Shared().Select(m => m.server_filename));
            Assert.All(session.Shared(), m => Assert.StartsWith("https://pan.baidu.com/s/1", m.shareUrl));
            Assert.Equal("未注册/已过期用户只能分享三条", session.Click("btn_public"));

            session.Start();
            session.Click("btn_public");
            // The next run carries on with f4, f5 and sub; the default type also takes folders.
            Assert.Equal(new[] { "f1.txt", "f2.txt", "f3.txt", "f4.txt", "f5.txt", "sub" }, session.Shared().Select(m => m.server_filename));
            // This counts all records, shared or not, so the two runs left no extra rows.
            Assert.Equal(6, Session.Database().GetCurrentUserAllShares(session.User).Count);
        }
    }

    [Fact]
    public void PrivateShareOfTickedEntriesTakesTheSetPasswordElseARandomCodeAndRecordsOtherErrnosAsTheLink()
    {
        using (var session = new Session())
        {
            // "ab12" is used as set, an empty setting makes the program choose a code, and "abc"
            // is not four characters. PanServer answers errno 2 for "abc", and the record keeps
            // that error's message as its link.
            foreach (var run in new[] { new[] { "ab12", "f2" }, new[] { "", "f4" }, new[] { "abc", "f5" } })
            {
                Utils.SetAppConfig("privateSharePwd", run[0]);
                session.Start();
                session.Click("btn_private", "#/all?path=%2Fmovies&select=" + session.FsId("/movies/" + run[1] + ".txt"));
            }
            var shared = session.Shared();
            Assert.Equal(new[] { "f2.txt", "f4.txt", "f5.txt" }, shared.Select(m => m.server_filename));
            Assert.Equal("ab12", shared[0].sharePwd);
            Assert.Matches("^[a-z0-9]{4}$", shared[1].sharePwd);
            Assert.StartsWith("https://pan.baidu.com/s/1", shared[1].shareUrl);
            Assert.Equal(Utils.GetErrorMessage("2"), shared[2].shareUrl);
        }
    }

    [Fact]
    public void StopEndsTheRunAndWhatWasSharedStaysRecorded()
    {
        using (var session = new Session())
        {
            session.Start();
            session.Browser.Load("https://pan.baidu.com/disk/home#/all?path=%2Fmovies");
            session.Tool("btn_public").PerformClick();
            Session.Until(() => session.ServerOutput.Any(line => line.StartsWith("shared")), 30);
            session.Tool("btn_stop").PerformClick();
            // The progress bar reaching 3 is taken as the stopped run having ended; only the share
            // logged before the stop is recorded.
            Session.Until(() => ((ToolStripProgressBar)session.Tool("pb_share")).Value == 3, 30);
            Assert.Single(session.Shared());
            Assert.True(session.Tool("btn_public").Visible);
        }
    }

    [Fact]
    public void RefreshLoadsThePageAgain()
    {
        using (var session = new Session())
        {
            session.Start();
            File.WriteAllText(Path.Combine(session.Folder, "new.txt"), "");
            session.Tool("btn_ref").PerformClick();
            Assert.Contains("/new.txt", session.PageText);
        }
    }

    [Fact]
    public void ShareRunWithNoCookieInTheBrowserEndsWithTheMissingParametersMessage()
    {
        using (var session = new Session())
        {
            session.Start();
            session.Browser.Load("https://pan.baidu.com/disk/home#/all?path=%2Fmovies");
            var browserCookies = CefSharp.Cef.GetGlobalCookieManager();
            ((List<CefSharp.Cookie>)browserCookies.GetType().GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(browserCookies)).Clear();
            CookieMonster.cookies = new CookieCollection();
            session.Tool("btn_public").PerformClick();
            Session.Until(() => session.Messages.Count > 0, 30);
            Assert.Equal("没有获取到程序所需运行参数", session.Messages[0]);
        }
    }

    /// <summary>
    /// The rows cover these cases: an empty user means nobody signed in, a category view instead of
    /// 全部文件, the empty folder, a select id that matches no entry, and a daily limit of 0, so the
    /// first share/set gets errno 110.
    /// </summary>
    [Theory]
    [InlineData("", 100, "#/all?path=%2Fmovies", "请先登录再执行分享")]
    [InlineData(null, 100, "#/category?type=3", "文件列表初始失败，请以“全部文件”为入口定位需分享的文件夹。")]
    [InlineData(null, 100, "#/all?path=%2Fempty", "没有加载到数据。")]
    [InlineData(null, 100, "#/all?path=%2Fmovies&select=1", "已选择的目录已分享完，或者目录中没有需要分享的文件。")]
    [InlineData(null, 0, "#/all?path=%2Fmovies", "您今天分享太多了，24小时后再试吧")]
    public void ShareRunEndsWithTheMessageOfItsErrorPath(string user, int dailyLimit, string hash, string message)
    {
        using (var session = new Session(user, dailyLimit))
        {
            session.Start();
            Assert.StartsWith(message, session.Click("btn_public", hash));
            // No case on an error path leaves a shared record.
            Assert.Empty(session.Shared());
        }
    }
}
