/*
 * Starts the WinForms program as a single instance. Main installs handlers for unhandled
 * exceptions, both on the UI thread and elsewhere, then takes a named mutex. The first copy builds
 * the shared core object and runs the main form through StartApplication, while any later copy
 * only shows a warning. Every error path logs the exception and shows the same error box. formMain
 * and shareCore are public static fields that any other code can reach.
 */
using BaiDuYunShare.Core;
using BaiDuYunShare.Helper;
using DllLog;
using System;
using System.Threading;
using System.Windows.Forms;

namespace BaiDuYunShare
{
    static class Program
    {
        public static readonly string SoftName = "示例百度网盘批量分享工具_QQ10000000_V1.0 20190916";
        public static string userName = string.Empty;
        public static FormMain formMain;
        public static BaiDuYunShareCore shareCore=null;
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // This must run before any window is created. Automatic sends UI-thread exceptions
                // to the ThreadException handler unless the application config says otherwise.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                bool createdNew;
                // The mutex is held for the whole run, so a second copy sees createdNew false and only
                // warns. Global scope makes the check span all user sessions on the machine.
                using (new Mutex(true, @"Global\" + Application.ProductName, out createdNew))
                {
                    if (createdNew)
                    {
                        Application.EnableVisualStyles();
                        // This is built before the main form exists, so it is already set when the
                        // form is constructed.
                        shareCore = new BaiDuYunShareCore();
                        StartApplication();
                    }
                    else
                    {
                        MsgBox.MsgBoxShowWarning(string.Format("“{0}”已经在运行了。", SoftName), SoftName);
                    }
                }
            }
            catch (Exception unknownErr)
            {
                LogHelper.Error("系统错误，请联系软件供应商！", unknownErr);
                MsgBox.MsgBoxShowError("系统错误，请联系软件供应商！", SoftName);
            }
        }

        private static void StartApplication()
        {
            try
            {
                // An existing form is reused. Application.Run blocks until that form closes.
                if (formMain == null)
                    formMain = new FormMain();
                Application.Run(formMain);
            }
            catch (Exception unknownErr)
            {
                LogHelper.Error("系统错误，请联系软件供应商！", unknownErr);
                MsgBox.MsgBoxShowError("系统错误，请联系软件供应商！", SoftName);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception unknownErr = e.Exception;

            if (unknownErr == null)
                unknownErr = new Exception("未处理异常");

            LogHelper.Error("系统错误，请联系软件供应商！", unknownErr);
            MsgBox.MsgBoxShowError("系统错误，请联系软件供应商！", SoftName);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a non-Exception object, so the cast may yield null. That case
            // is replaced below, so the logger always gets an exception.
            Exception unknownErr = e.ExceptionObject as Exception;

            if (unknownErr == null)
                unknownErr = new Exception("未处理异常");

            LogHelper.Error("系统错误，请联系软件供应商！", unknownErr);
            // For exceptions from non-UI threads, the runtime still ends the process after this
            // handler returns.
            MsgBox.MsgBoxShowError("系统错误，请联系软件供应商！", SoftName);
        }
    }
}
