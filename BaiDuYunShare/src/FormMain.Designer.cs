using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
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
using BaiDuYunShare.Helper;


namespace BaiDuYunShare
{
    partial class FormMain
    {
        // 定义主窗口线程间通讯
        readonly TaskScheduler uiScheduler;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormMain()
        {
            uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();    

            InitializeComponent();
            this.Text = Program.SoftName;

            initRegState();

            InitWebWindows();

            InitTimer();

            SetThreadParams();

            Stat();
        }


        protected void SetThreadParams()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 10000;
			//设置最小线程池数量
			ThreadPool.SetMinThreads(30, 1);
			//设置最大并发线程数
			ThreadPool.SetMaxThreads(60, 30);
		}


        protected void InitTimer()
        {
            System.Timers.Timer timerCheckClientVIP = new System.Timers.Timer(720000) { AutoReset = true, Enabled = true };
            timerCheckClientVIP.Elapsed += (s, e) =>
                                {
                                    this.InvokeOnUiThreadIfRequired(
                                        () =>
                                        {
                                            initRegState();
                                        });
                                };
        }


        protected void Stat()
        {
            try
            {

                string authInfo = ConfigurationManager.AppSettings.AllKeys.Contains("authInfo")
                       ? ConfigurationManager.AppSettings["authInfo"]
                       : "";

                string url = string.Format("http://stat.example/home/index?p=100&c={0}&v={1}",
                       HttpUtility.UrlEncode(authInfo), HttpUtility.UrlEncode(Program.SoftName));
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("appsoft", "1");
                CoreInterface.HttpGet(url, dic, 5000);
            }
            catch { }
        }


        private void initUserInfo()
        {
            userInfo = new UserInfo
            {
                IsReg = CoreInterface.IsReg(Program.shareCore.Decrypt, Program.shareCore.GetNumber),
                IsTimeOut = CoreInterface.IsTimeOut(Program.shareCore.Decrypt, Program.shareCore.UnReplaceDate),
                IsDateTimeMatch = CoreInterface.DateTimeIsMatch()
            };

            if (userInfo.IsReg && userInfo.IsDateTimeMatch && !userInfo.IsTimeOut)
            {
                userInfo.IsTrial = false;
            }
            else
            {
                userInfo.IsTrial = true;
            }
        }

        protected void initRegState()
        {
            initUserInfo();
            if (userInfo.IsReg)
            {
                IsTrialUse = false;

                btn_reg.Text = userInfo.IsTimeOut ? "程序已激活(已过期)" : "程序已激活";
                btn_reg.ToolTipText = "点击查看激活信息";
                btn_reg.ForeColor = Color.Green;
            }
            else
            {
                btn_reg.Text = "程序未激活";
                btn_reg.ToolTipText = "点击激活";
                btn_reg.ForeColor = Color.Red;
            }
        }


        protected void InitWebWindows()
        {
            Cef.Initialize();

            wb = new ChromiumWebBrowser(defaultUrl);
            wb.BrowserSettings.Javascript = CefState.Enabled;
            wb.RegisterJsObject("callbackObj", this, false);
            wb.Dock = DockStyle.Fill;

            panel1.Controls.Add(wb);
        }

        protected static void UpdateShare(int shareid, string url, string pwd = "")
        {
            ShareInfo model = new ShareInfo()
                        {
                            shareId = shareid,
                            isShare = 1,
                            shareUrl = url,
                            sharePwd = pwd,
                            shareTime = DateTime.Now
                        };

            bll.Update(model);
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            FormHelp fh = new FormHelp();
            fh.ShowDialog();
        }

        protected void setStartShareTip()
        {
            isErrMsg = false;
            selectFSIDs.Clear();
            waitShares.Clear();
            files.Clear();
            lb_state.Text = "正在初始化数据，请稍候......";
            
            
            pb_share.Visible = false;
            btn_public.Visible = false;
            btn_private.Visible = false;
            toolStripSeparator4.Visible = false;
            pb_share.Minimum = 0;
            pb_share.Value = 0;
            btn_stop.Visible = true;
        }

        protected void setStopShareTip()
        {
            lb_state.Text = "分享完成（结果请点击菜单中“分享记录”查看）";
            
            pb_share.Visible = false;
            btn_public.Visible = true;
            btn_private.Visible = true;
            toolStripSeparator4.Visible = true;
            btn_stop.Visible = false;
        }

        private void btn_stop_Click(object sender, EventArgs e)
        {
            setStopShareTip();
            cancelTokenSource.Cancel();
            FileHelper.Stop();
        }

        private void btn_private_Click(object sender, EventArgs e)
        {
            if (IsTrialUse)
            {
                MsgBox.MsgBoxShowInfo("未注册/已过期用户只能分享三条", Program.SoftName);
                return;
            }
            startShare(true);
        }

        protected void importShares(List<ShareInfo> data)
        {
            List<ShareInfo> dbDatas = bll.GetCurrentUserAllShares(Program.userName);
            List<ShareInfo> importDatas = new List<ShareInfo>();
            foreach (var item in data)
            {
                if (dbDatas.Count(m => m.fs_id == item.fs_id && m.path.ToUpper() == item.path_upper) == 0)
                {
                    item.userName = Program.userName;
                    item.isShare = 0;
                    importDatas.Add(item);
                }
            }
            DBHelper.BatchImport(importDatas);
        }

        //去除已分享的数据返回未分享数据

        protected void initWaitShares()
        {
            waitShares = bll.GetNotShares(Program.userName, dirPath);
            if (userInfo.IsTrial)
            {
                waitShares = waitShares.Take(3).ToList();
            }
        }


        protected string GetPrivateSharePwd()
        {
            string privateSharePwd = Utils.GetAppConfig("privateSharePwd");
            if (!string.IsNullOrEmpty(privateSharePwd))
            {
                return privateSharePwd;
            }

            return Rand.GetCode().ToLower();
        }


        private void btn_public_Click(object sender, EventArgs e)
        {
            if (IsTrialUse)
            {
                MsgBox.MsgBoxShowInfo("未注册/已过期用户只能分享三条", Program.SoftName);
                return;
            }
            startShare(false);
        }


        protected void GetProcess(int count)
        {
            if (!FileHelper.task.IsCompleted)
            {
                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           lb_state.Text = string.Format("正在加载当前目录数据，已加载 {0} 项", count);
                       });
            }
        }

        public void InitParams(string _dirPath, string _navName, string mybdstoken, dynamic fsids)
        {
            dirPath = _dirPath;

            if (_navName != "全部文件")
            {
                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           setStopShareTip();
                       });
                MsgBox.MsgBoxShowError("文件列表初始失败，请以“全部文件”为入口定位需分享的文件夹。", Program.SoftName);
                return;
            }
            if (dirPath.StartsWith("全部文件"))
            {
                dirPath = dirPath.Substring(4);
            }
            MYBDSTOKEN = mybdstoken;
            GetCookie();
            if (string.IsNullOrEmpty(mybdstoken) || string.IsNullOrEmpty(COOKIE))
            {
                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           setStopShareTip();
                       });
                MsgBox.MsgBoxShowError("没有获取到程序所需运行参数", Program.SoftName);
                return;
            }

            if (fsids != null && fsids.Length > 0)
            {
                foreach (var fsid in fsids)
                {
                    selectFSIDs.Add(Convert.ToString(fsid));
                }
            }
            string logid = FileHelper.GetLogId(COOKIE);
            string order = Utils.GetAppConfig("ShareOrder") == "文件名" ? "name" : "time";
            string desc = Convert.ToInt32(Enum.Parse(typeof(DESCTYPE), Utils.GetAppConfig("ShareDesc"))).ToString();

            ShareType shareType = Utils.GetShareType();
            bool recursive = shareType.ToString().Contains("ALL_");
            FileHelper.Reset();
            FileHelper.GetFiles(recursive, dirPath, COOKIE, logid, MYBDSTOKEN, GetProcess, order, desc);
            if (FileHelper.Files.Count == 0)
            {
                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           setStopShareTip();
                       });
                MsgBox.MsgBoxShowError("没有加载到数据。", Program.SoftName);
                return;
            }

            switch (shareType)
            {
                case ShareType.CURRENT_DIR_FILE:
                case ShareType.ALL_DIR_FILE:
                    files = FileHelper.Files.ToList();
                    break;
                case ShareType.CURRENT_FILE:
                case ShareType.ALL_FILE:
                    files = FileHelper.Files.Where(m => m.isdir == 0).ToList();
                    break;
                case ShareType.CURRENT_DIR:
                case ShareType.ALL_DIR:
                    files = FileHelper.Files.Where(m => m.isdir == 1).ToList();
                    break;
                default:
                    break;
            }

            if (selectFSIDs.Count > 0)
            {
                files = files.Where(m => selectFSIDs.Contains(m.fs_id.ToString())).ToList();
            }

            importShares(files);
            initWaitShares();

            if (waitShares.Count == 0)
            {
                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           if (btn_stop.Visible)
                           {
                               setStopShareTip();
                           }
                       });
                MsgBox.MsgBoxShowWarning("已选择的目录已分享完，或者目录中没有需要分享的文件。", Program.SoftName);
                return;
            }
            
            //进度条初始
            this.InvokeOnUiThreadIfRequired(
                          () =>
                          {
                              pb_share.Value = 0;
                              pb_share.Maximum = waitShares.Count;
                              pb_share.Visible = true;
                          });


            Task.Factory.StartNew(() =>
            {
                StartShare();
            }, cancelTokenSource.Token).ContinueWith(
               (t) =>
               {
                   this.InvokeOnUiThreadIfRequired(
                          () =>
                          {
                              pb_share.Value = waitShares.Count;
                              if (btn_stop.Visible)
                              {
                                  setStopShareTip();
                              }
                          });
                   if (!isErrMsg)
                   {
                       string msg = "恭喜您，分享完成。";
                       if (userInfo.IsTrial)
                       {
                           IsTrialUse = true;
                           msg = "恭喜您，分享完成。未注册/已过期用户只能分享三条。";
                       }
                       if (!cancelTokenSource.IsCancellationRequested)
                           MsgBox.MsgBoxShowInfo(msg, Program.SoftName);
                   }
               }, uiScheduler);
        }

        protected void StartShare()
        {
            int period = Convert.ToInt32(Enum.Parse(typeof(TIMETYPE), Utils.GetAppConfig("ShareTime")));
            for (int i = 0; i < waitShares.Count; i++)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    return;
                }

                this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           pb_share.Value = i;
                           lb_state.Text = waitShares[i].server_filename;
                       });
                //私密链接口令
                string pwd = GetPrivateSharePwd();

                ShareResultInfo shareResult = CoreInterface.Share(new SharePInfo
                {
                    cookie = COOKIE,
                    fsid = waitShares[i].fs_id,
                    logid = FileHelper.GetLogId(COOKIE),
                    mybdstoken = MYBDSTOKEN,
                    pwd = isPrivateShare ? pwd : "",
                    period = period
                });

                string errMsg = Utils.GetErrorMessage(shareResult._errno.ToString());
                if (new int[] { -1, -9, -17, -21 }.Contains(shareResult._errno))
                {
                    this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           setStopShareTip();
                       });
                    cancelTokenSource.Cancel();
                    MsgBox.MsgBoxShowWarning(errMsg, Program.SoftName);
                    return;
                }

                if (shareResult._errno == 110)
                {
                    this.InvokeOnUiThreadIfRequired(
                         () =>
                         {
                             setStopShareTip();
                         });

                    isErrMsg = true;
                    MsgBox.MsgBoxShowWarning("您今天分享太多了，24小时后再试吧\r\n两种情况\r\n一是的确分享得太多超过限制了（普通老点的百度帐号一天约300条，刚注册的百度帐号约50条，百度会员在此基础X2）；\r\n二是此文件夹当天的分享数量超过限制（更换到其它文件夹则可分享）。", Program.SoftName);
                    return;
                }

                string shareurl = string.Empty;
                if (shareResult._errno == 0)
                {
                    if (!string.IsNullOrEmpty(shareResult.link))
                    {
                        shareurl = shareResult.link;
                    }
                    else
                    {
                        shareurl = "未知错误";
                    }
                }
                else
                {
                    shareurl = errMsg;
                }
				UpdateShare(waitShares[i].shareId, shareurl, shareResult.pwd);
				Thread.Sleep(4000);
			}
        }


        protected void startShare(bool isPri)
        {
            //分享前检查登录状态
            cancelTokenSource = new CancellationTokenSource();
            isPrivateShare = isPri;

            this.InvokeOnUiThreadIfRequired(
                       () =>
                       {
                           setStartShareTip();
                       });

            CoreInterface.ExecuteCheckLogin(wb);
        }


        private void btn_exp_Click(object sender, EventArgs e)
        {
            FormFiles fm = new FormFiles();
            fm.ShowDialog();
        }

        private void GetCookie()
        {
            var cookieManager = Cef.GetGlobalCookieManager();
            var visitor = new CookieMonster();
            cookieManager.VisitAllCookies(visitor);
            visitor.WaitForAllCookies();
            List<string> pairs = new List<string>();
            foreach (System.Net.Cookie item in CookieMonster.cookies)
            {
                if (item.Name == "BDUSS" || (item.Name == "STOKEN" && item.Domain == ".pan.baidu.com"))
                {
                    pairs.Add(string.Format("{0}={1}", item.Name, item.Value));
                }
            }
            COOKIE = string.Join(";", pairs.OrderByDescending(m => m));
        }

        private void btn_about_Click(object sender, EventArgs e)
        {
            FormAbout fa = new FormAbout();
            fa.ShowDialog();
        }

        private void btn_reg_Click(object sender, EventArgs e)
        {
            FormReg fr = new FormReg();
            if (fr.ShowDialog() == DialogResult.OK)
            {
                initRegState();
            }
        }


        public void LoginTip()
        {
            this.InvokeOnUiThreadIfRequired(
                    () =>
                    {
                        setStopShareTip();
                    });
            MsgBox.MsgBoxShowWarning("请先登录再执行分享", Program.SoftName);
        }

        public void ShareInit(string username)
        {
            Program.userName = username;
            CoreInterface.ExecuteShareInit(wb);
        }

        private void btn_ref_Click(object sender, EventArgs e)
        {
            wb.GetBrowser().Reload(false);
        }

        private void btn_setting_Click(object sender, EventArgs e)
        {
            FormSetting fs = new FormSetting();
            fs.Show();
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_public = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_private = new System.Windows.Forms.ToolStripButton();
            this.btn_stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ref = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_exp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_setting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_about = new System.Windows.Forms.ToolStripButton();
            this.btn_reg = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pb_share = new System.Windows.Forms.ToolStripProgressBar();
            this.lb_state = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_public,
            this.toolStripSeparator4,
            this.btn_private,
            this.btn_stop,
            this.toolStripSeparator5,
            this.btn_ref,
            this.toolStripSeparator1,
            this.btn_exp,
            this.toolStripSeparator6,
            this.btn_setting,
            this.toolStripSeparator2,
            this.btn_help,
            this.toolStripSeparator3,
            this.btn_about,
            this.btn_reg});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(805, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_public
            // 
            this.btn_public.Image = global::BaiDuYunShare.Properties.Resources.ShareStartPublic;
            this.btn_public.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_public.Name = "btn_public";
            this.btn_public.Size = new System.Drawing.Size(76, 22);
            this.btn_public.Text = "公开分享";
            this.btn_public.ToolTipText = "批量创建“公开链接”";
            this.btn_public.Click += new System.EventHandler(this.btn_public_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_private
            // 
            this.btn_private.Image = global::BaiDuYunShare.Properties.Resources.ShareStartPrivate;
            this.btn_private.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_private.Name = "btn_private";
            this.btn_private.Size = new System.Drawing.Size(76, 22);
            this.btn_private.Text = "私密分享";
            this.btn_private.ToolTipText = "批量创建“私密链接”";
            this.btn_private.Click += new System.EventHandler(this.btn_private_Click);
            // 
            // btn_stop
            // 
            this.btn_stop.Image = global::BaiDuYunShare.Properties.Resources.ShareStop;
            this.btn_stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(76, 22);
            this.btn_stop.Text = "停止分享";
            this.btn_stop.Visible = false;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_ref
            // 
            this.btn_ref.Image = ((System.Drawing.Image)(resources.GetObject("btn_ref.Image")));
            this.btn_ref.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ref.Name = "btn_ref";
            this.btn_ref.Size = new System.Drawing.Size(76, 22);
            this.btn_ref.Text = "刷新页面";
            this.btn_ref.Click += new System.EventHandler(this.btn_ref_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_exp
            // 
            this.btn_exp.Image = global::BaiDuYunShare.Properties.Resources.ShareLinks;
            this.btn_exp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_exp.Name = "btn_exp";
            this.btn_exp.Size = new System.Drawing.Size(76, 22);
            this.btn_exp.Text = "分享记录";
            this.btn_exp.ToolTipText = "查看分享记录";
            this.btn_exp.Click += new System.EventHandler(this.btn_exp_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_setting
            // 
            this.btn_setting.Image = ((System.Drawing.Image)(resources.GetObject("btn_setting.Image")));
            this.btn_setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_setting.Name = "btn_setting";
            this.btn_setting.Size = new System.Drawing.Size(76, 22);
            this.btn_setting.Text = "参数设置";
            this.btn_setting.Click += new System.EventHandler(this.btn_setting_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_help
            // 
            this.btn_help.Image = global::BaiDuYunShare.Properties.Resources.help;
            this.btn_help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(52, 22);
            this.btn_help.Text = "帮助";
            this.btn_help.ToolTipText = "查看帮助文档";
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_about
            // 
            this.btn_about.Image = global::BaiDuYunShare.Properties.Resources.Cloud;
            this.btn_about.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_about.Name = "btn_about";
            this.btn_about.Size = new System.Drawing.Size(52, 22);
            this.btn_about.Text = "关于";
            this.btn_about.Click += new System.EventHandler(this.btn_about_Click);
            // 
            // btn_reg
            // 
            this.btn_reg.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btn_reg.Image = global::BaiDuYunShare.Properties.Resources.reg;
            this.btn_reg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_reg.Name = "btn_reg";
            this.btn_reg.Size = new System.Drawing.Size(52, 22);
            this.btn_reg.Text = "注册";
            this.btn_reg.Click += new System.EventHandler(this.btn_reg_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pb_share,
            this.lb_state});
            this.statusStrip1.Location = new System.Drawing.Point(0, 412);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(805, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // pb_share
            // 
            this.pb_share.Name = "pb_share";
            this.pb_share.Size = new System.Drawing.Size(450, 20);
            this.pb_share.Visible = false;
            // 
            // lb_state
            // 
            this.lb_state.Name = "lb_state";
            this.lb_state.Size = new System.Drawing.Size(12, 17);
            this.lb_state.Text = " ";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(805, 387);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 381);
            this.panel1.TabIndex = 2;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 434);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Text = "云帆百度云盘分享工具";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_public;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btn_exp;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_about;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_help;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btn_private;
        private ToolStripButton btn_stop;
        private ToolStripButton btn_ref;
        private ToolStripSeparator toolStripSeparator5;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar pb_share;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private ToolStripButton btn_reg;
        private ToolStripStatusLabel lb_state;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btn_setting;
    }
}
