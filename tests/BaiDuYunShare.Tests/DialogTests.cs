/*
 * Drives the program's dialogs through their controls. Cases that need the cloud disk open their
 * own Session, press buttons by control name, and read the message boxes that Session answers. The
 * settings dialog's saved order and type steer the next public share run. The records window must
 * list share links and delete only the selected ones without holding share.db open. Registration
 * and licence checks must leave the program unregistered.
 */
using BaiDuYunShare;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Core;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class DialogTests
{
    [Fact]
    public void SettingsAreShownAgainAndDriveTheNextRun()
    {
        using (var session = new Session())
        {
            var setting = new FormSetting();
            setting.Show();
            Session.Find<ComboBox>(setting, "cb_shareType").SelectedItem = "当前目录下所有文件";
            Session.Find<ComboBox>(setting, "cb_shareOrder").SelectedItem = "时间";
            Session.Find<ComboBox>(setting, "cb_shareDesc").SelectedItem = "降序";
            Session.Find<Button>(setting, "btn_save").PerformClick();
            // A fresh dialog shows the saved settings, so finding 降序 here shows the save reached
            // the config and not just the first dialog.
            Assert.Equal("降序", Session.Find<ComboBox>(new FormSetting(), "cb_shareDesc").SelectedItem);

            session.Start();
            session.Click("btn_public");
            // Session dates f1 to f5 nine to five days back, so newest first gives f5, f4, f3, and
            // the run stops at three for an unregistered program. The folder sub is dated now, so
            // it would come first if this type took folders.
            Assert.Equal(new[] { "f5.txt", "f4.txt", "f3.txt" }, session.Shared().Select(m => m.server_filename));
        }
    }

    [Fact]
    public void RecordsListTheLinksAndDeleteOnlyTheSelectedOnes()
    {
        using (var session = new Session())
        {
            session.Start();
            // The select part of the hash carries the fs_ids of f1 and f2, read off the page, so
            // only those two ticked entries are shared.
            session.Click("btn_public", "#/all?path=%2Fmovies&select=" + session.FsId("/movies/f1.txt") + "," + session.FsId("/movies/f2.txt"));
            string[] links = session.Shared().Select(m => m.shareUrl).ToArray();
            // Connections an earlier test left for the finalizer are closed first.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The counts before and after the window opens must match, which shows that loading
            // the records leaves no connection to share.db open.
            int openFiles = OpenShareDbFiles();
            var files = new FormFiles();
            files.Show();
            Assert.Equal(openFiles, OpenShareDbFiles());
            var grid = Session.Find<DataGridView>(files, "dgv_files");
            grid.ClearSelection();
            files.Controls.OfType<ToolStrip>().Single().Items["btn_del"].PerformClick();
            Assert.Equal("请先选择要删除的记录", session.Messages.Last());

            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["链接"].Value == links[0]).Selected = true;
            files.Controls.OfType<ToolStrip>().Single().Items["btn_del"].PerformClick();
            // A new window reads the records again, so the deletion is checked in share.db and not
            // only in the old grid.
            files = new FormFiles();
            files.Show();
            var shown = Session.Find<DataGridView>(files, "dgv_files").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["链接"].Value).ToList();
            Assert.DoesNotContain(links[0], shown);
            Assert.Contains(links[1], shown);
            files.Dispose();
        }
    }

    [DllImport("libc")]
    static extern int readlink(string path, byte[] buffer, int size);

    /// <summary>The handles that this process holds open on share.db.</summary>
    static int OpenShareDbFiles()
    {
        var buffer = new byte[4096];
        // readlink writes the target without a terminating null and returns its length, or -1 on
        // failure, so only the first length bytes are decoded and failures count as no match.
        return Directory.GetFiles("/proc/self/fd").Count(fd => { int length = readlink(fd, buffer, buffer.Length); return length > 0 && Encoding.UTF8.GetString(buffer, 0, length).EndsWith("/share.db"); });
    }

    [Fact]
    public void RegistrationRefusesEmptyAndMadeUpCodesAndTheProgramStaysUnregistered()
    {
        using (var session = new Session())
        {
            var reg = new FormReg();
            reg.Show();
            Assert.Equal(Program.shareCore.GetNumber(), Session.Find<TextBox>(reg, "tb_number").Text);
            Session.Find<Button>(reg, "btn_reg").PerformClick();
            Session.Find<TextBox>(reg, "tb_code").Text = "ABCDEFGH1234";
            Session.Find<Button>(reg, "btn_reg").PerformClick();
            Assert.Equal(new[] { "请输入注册码", "注册码无效，请核对机器码后重新输入" }, session.Messages);
            Assert.NotEqual(DialogResult.OK, reg.DialogResult);
            // The refused code is still saved, and the main window below shows that it does not
            // register the program.
            Assert.Equal("ABCDEFGH1234", Utils.GetAppConfig("authInfo"));

            session.Start();
            Assert.Equal("程序未激活", session.Tool("btn_reg").Text);
        }
    }

    [Fact]
    public void LicenceTakesAnUnreadableCodeAsExpiredAndAClockBeforeTheConfigsLastWriteAsTurnedBack()
    {
        var core = new BaiDuYunShareCore();
        Utils.SetAppConfig("authInfo", "not a code");
        // An unreadable authInfo counts as expired. The config was just written, so the clock
        // matches; moving its last write a day ahead makes the clock look turned back.
        Assert.True(CoreInterface.IsTimeOut(core.Decrypt, core.UnReplaceDate));
        Assert.True(CoreInterface.DateTimeIsMatch());
        File.SetLastWriteTime(Application.ExecutablePath + ".config", DateTime.Now.AddDays(1));
        Assert.False(CoreInterface.DateTimeIsMatch());
        // Reset, so that later cases start unregistered.
        Utils.SetAppConfig("authInfo", "");
    }

    [Fact]
    public void HelpAndAboutShowHowToUseAndTheNameAndVersion()
    {
        Assert.Contains("公开分享", Session.Find<TextBox>(new FormHelp(), "tb_help").Text);
        var about = new FormAbout();
        Assert.Equal(Program.SoftName, Session.Find<Label>(about, "lb_name").Text);
        Assert.StartsWith("版本：1.0.0", Session.Find<Label>(about, "lb_version").Text);
    }
}
