/*
 * Static state shared by the share workflow: InitParams fills files, selectFSIDs and waitShares,
 * then StartShare walks waitShares on a worker task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Model;
using Newtonsoft.Json;
using CefSharp;
using CefSharp.WinForms;
using ShareInfo = BaiDuYunShare.Model.ShareInfo;
using DllLog;
using BaiDuYunShare.Properties;


namespace BaiDuYunShare
{
    public partial class FormMain : Form
    {
        static string defaultUrl = "https://pan.baidu.com/";
        static DALSQLite.Share bll = new DALSQLite.Share();

        //定义winform
        static ChromiumWebBrowser wb = null;


        /// <summary>
        /// Trial users keep only the first three entries, trimmed by initWaitShares.
        /// </summary>
        static List<ShareInfo> waitShares = new List<ShareInfo>();
        static List<ShareInfo> files = new List<ShareInfo>();
        static List<string> selectFSIDs = new List<string>();
        static bool isPrivateShare = false;
        static string dirPath = string.Empty;
        static bool IsTrialUse = false;
        static string MYBDSTOKEN = string.Empty;
        static string COOKIE = string.Empty;
        static UserInfo userInfo = new UserInfo();
        /// <summary>
        /// Replaced by each startShare call; the stop button or a fatal errno cancels it, ending
        /// the share loop.
        /// </summary>
        static CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set by errno 110 so the completion message is skipped.
        /// </summary>
        static bool isErrMsg = false;
    }
}
