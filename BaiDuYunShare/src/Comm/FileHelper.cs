/*
 * Lists the files of a share path over HTTP, optionally walking every subfolder, and reports
 * progress while it runs. GetFiles clears the shared state, lists the root folder on the calling
 * thread, and starts one task per subfolder; each task lists its folder and starts tasks for the
 * folders below it. All results go into the static Files list under lockobj. Stop cancels the
 * current run through cancelTokenSource, and Reset gives each run a fresh source and task bag.
 * GetLogId builds an id string from the cookie text by running script code.
 */
using BaiDuYunShare.Model;
using MSScriptControl;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace BaiDuYunShare.Comm
{
    public class FileHelper
    {
        public static Task task = null;
        /// <summary>
        /// Used as the page size in every list request and as the end-of-listing test, so a page
        /// shorter than this is taken as the last one.
        /// </summary>
        private static int pageSize = 1000;
        /// <summary>
        /// Reset replaces this source, so Stop only affects the run in progress.
        /// </summary>
        private static CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
        public static object lockobj = new object();
        public static List<ShareInfo> Files = new List<ShareInfo>();
        /// <summary>
        /// Every subfolder task is added here before it starts, so the progress loop can wait until
        /// none is still running.
        /// </summary>
        public static ConcurrentBag<Task> Tasks = new ConcurrentBag<Task>();

        /// <summary>
        /// 重置
        /// </summary>
        public static void Reset()
        {
            cancelTokenSource = new CancellationTokenSource();
            Files.Clear();
            Tasks = new ConcurrentBag<Task>();
        }
        /// <summary>
        /// 停止
        /// </summary>
        public static void Stop()
        {
            cancelTokenSource.Cancel();
        }
        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="cookie"></param>
        /// <param name="logid"></param>
        /// <param name="bdstoken"></param>
        public static void GetFiles(bool recursive,string path, string cookie, string logid, string bdstoken, Action<int> action, string order, string desc)
        {
            // Cleared first so counts and results from an earlier run do not leak into this one.
            Reset();

            //递归
            Recursion(recursive,path, cookie, logid, bdstoken, order, desc);

            //不断获取进度
            task = new Task(() =>
            {
                while (true)
                {
                    lock (lockobj)
                    {
                        action(Files.Count);
                        // When recursion is off or the root has no folders, the bag is empty and
                        // the loop ends after the first report. Sleeping inside the lock also
                        // holds back workers that are adding to Files for those 100 ms.
                        if (cancelTokenSource.Token.IsCancellationRequested || Tasks.Count(m => m.IsCompleted == false) == 0)
                            break;
                        Thread.Sleep(100);
                    }
                }
            });
            task.Start();
            // Blocks the caller until the listing is cancelled or every folder task has finished.
            task.Wait();
            // Sends one more count after the loop ends, so the caller also gets the final total.
            task.ContinueWith(t =>
            {
                action(Files.Count);
            });
        }

        /// <summary>
        /// 获取当前目录的文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="cookie"></param>
        /// <param name="logid"></param>
        /// <param name="bdstoken"></param>
        /// <returns></returns>
        protected static List<ShareInfo> GetDirFiles(string path, string cookie, string logid, string bdstoken, string order,string desc)
        {
            int page = 0;
            List<ShareInfo> list = new List<ShareInfo>();
            // Pages are numbered from 1. For example, 2500 entries come back as 1000, 1000 and
            // 500, which takes three requests. With exactly 2000 entries, a third request returns
            // 0 and ends the loop. A failed request returns an empty list, which also ends paging.
            while (true)
            {
                page++;
                var pageFiles = GetHttp(path, cookie, logid, bdstoken, page, 0, order, desc);
                lock (lockobj)
                {
                    list.AddRange(pageFiles);
                    if (pageFiles.Count != pageSize)
                        break;
                }
            }
            return list;
        }

        /// <summary>
        /// 递归
        /// </summary>
        /// <param name="path"></param>
        /// <param name="cookie"></param>
        /// <param name="logid"></param>
        /// <param name="bdstoken"></param>
        protected static void Recursion(bool recursive,string path, string cookie, string logid, string bdstoken, string order, string desc)
        {
            var list = GetDirFiles(path, cookie, logid, bdstoken, order, desc);
            lock (lockobj) { Files.AddRange(list); }

            // The current folder is added to Files before this check, so a non-recursive call
            // still collects the top level.
            if (!recursive)
                return;
            if (list.Count == 0)
                return;
            if (cancelTokenSource.Token.IsCancellationRequested)
                return;


            //递归下一层（文件夹的情况下）
            foreach (var item in list.Where(m => m.isdir == 1))
            {
                var task = new Task(() =>
                {
                    // path holds the parent folder with a trailing slash. An entry "sub" listed
                    // under "/a/" therefore gives the next path "/a/sub".
                    Recursion(recursive,item.path + item.server_filename, cookie, logid, bdstoken, order, desc);
                }, cancelTokenSource.Token, TaskCreationOptions.PreferFairness);
                Tasks.Add(task);
                task.Start();
            }
        }

        /// <summary>
        /// cnt counts earlier failed attempts. Calls with cnt 0 to 3 are tried, so there are at
        /// most four attempts before an empty list is returned.
        /// </summary>
        protected static List<ShareInfo> GetHttp(string path, string cookie = "", string logid = "", string bdstoken = "", int page = 1, int cnt = 0, string order = "", string desc = "")
        {
            List<ShareInfo> list = new List<ShareInfo>();

            //参数检测
            if (cnt > 3 || cancelTokenSource.Token.IsCancellationRequested)
                return list;

            var ret = false;
            // The placeholders in the list URL are filled in this order: page, pageSize, the
            // URL-encoded path, order, desc.
            var url = string.Format(Program.shareCore.GetListUrl(), page, pageSize, HttpUtility.UrlEncode(path), order, desc);
            var headers = new Dictionary<string, string>();
            headers.Add("X-Requested-With", "XMLHttpRequest");
            headers.Add("Cookie", cookie);
            var result = CoreInterface.HttpGet(url, headers, 5000);
            if (result._errno == 0)
            {
                try
                {
                    dynamic json = JsonConvert.DeserializeObject(result.result);
                    // Success needs both a transport result with _errno 0 and a JSON body whose
                    // errno is 0. Parse errors are swallowed and count as failures.
                    if (json != null && (json.ContainsKey("errno") && json["errno"] == 0))
                    {
                        var file_lists = json["list"];
                        foreach (var item in file_lists)
                        {
                            string parentPath = Convert.ToString(item.path);
                            // Keeps everything up to and including the last slash. For example,
                            // "/a/b.txt" becomes "/a/".
                            parentPath = parentPath.Substring(0, parentPath.LastIndexOf('/') + 1);//去除文件名
                            list.Add(new ShareInfo()
                            {
                                fs_id = item.fs_id,
                                isdir = item.isdir,
                                path = parentPath,
                                path_upper = parentPath.ToUpper(),
                                server_filename = item.server_filename
                            });
                        }
                        ret = true;
                    }
                }
                catch
                {
                    //ignore
                }
            }
            if (!ret)//认为网络错误（递归请求3次）
            {
                cnt++;
                // The retry result replaces the list, so entries from a failed attempt are not
                // kept.
                list = GetHttp(path, cookie, logid, bdstoken, page, cnt, order, desc);
            }
            return list;
        }

        public static string GetLogId(string cookies)
        {
            ScriptControl ctr = new ScriptControl();
            ctr.Language = "JavaScript";
            StringBuilder js = new StringBuilder();
            // A null cookie becomes empty. Backslashes, quotes and line breaks are escaped so the
            // text fits inside the single-quoted script literal built on the next line.
            var safeCookies = (cookies ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            js.Append(@"var cookie='" + safeCookies + "';");
            // The script reads the BAIDUID value from the cookie and mixes in the current time and
            // Math.random before encoding it, so each call returns a different string.
            js.Append(@"function getCookie(e){var o,t;c=decodeURI;return cookie.length>0&&(o=cookie.indexOf(e+'='),-1!=o)?(o=o+e.length+1,t=cookie.indexOf(';',o),-1==t&&(t=cookie.length),c(cookie.substring(o,t))):''}function getLogID(){var name='BAIDUID';var u='ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/~！@#￥%……&';var d=/[\uD800-\uDBFF][\uDC00-\uDFFFF]|[^\x00-\x7F]/g;var f=String.fromCharCode;function l(e){var n;if(e.length<2){n=e.charCodeAt(0);return 128>n?e:2048>n?f(192|n>>>6)+f(128|63&n):f(224|n>>>12&15)+f(128|n>>>6&63)+f(128|63&n)}n=65536+1024*(e.charCodeAt(0)-55296)+(e.charCodeAt(1)-56320);return f(240|n>>>18&7)+f(128|n>>>12&63)+f(128|n>>>6&63)+f(128|63&n)}function g(e){return(e+''+Math.random()).replace(d,l)}function m(e){var n=[0,2,1][e.length%3];var t=e.charCodeAt(0)<<16|(e.length>1?e.charCodeAt(1):0)<<8|(e.length>2?e.charCodeAt(2):0);var o=[u.charAt(t>>>18),u.charAt(t>>>12&63),n>=2?'=':u.charAt(t>>>6&63),n>=1?'=':u.charAt(63&t)];return o.join('')}function h(e){return e.replace(/[\s\S]{1,3}/g,m)}function p(){return h(g((new Date()).getTime()))}function w(e,n){return n?p(String(e)).replace(/[+\/]/g,function(e){return'+'==e?'-':'_'}).replace(/=/g,''):p(String(e))}return w(getCookie(name))} getLogID();");
            return Convert.ToString(ctr.Eval(js.ToString()));
        }

    }
}
