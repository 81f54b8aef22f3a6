/*
 * Splash form that runs the application's startup sequence on a BackgroundWorker and then opens
 * the main form. Loading the form starts the spinner and the worker. BackWork_DoWork then calls
 * the setup steps in a fixed order: update check, proxy and registry setup, local database
 * creation and migration, SOA client setup, session and login reset, token fetch, cache cleanup
 * and control registration. Most steps catch and log their own exceptions, so one failure does not
 * stop the rest. Messages from the worker and the updater reach the label through ReportProgress,
 * and when the worker ends the form hides itself and opens Frm_Main.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;

using ALLETRO.Domain;
using ABC.Tools;
using Newtonsoft.Json;
using ALLETRO.Controls;
using DevComponents.DotNetBar;

namespace ALLETRO {
    public class Frm_Load : DevComponents.DotNetBar.Metro.MetroAppForm{

        /// <summary>
        /// The version title is optional: if App.GetVerTitle throws, the title set in
        /// InitializeComponent stays.
        /// </summary>
        public Frm_Load() {
            this.InitializeComponent();
            try {
                this.Text = App.GetVerTitle();
            } catch { }
        }


        /// <summary>
        /// Starts the spinner and hands all startup work to BackWork, so the UI thread stays free
        /// to repaint and show progress messages.
        /// </summary>
        private void Frm_Load_Load(object sender, EventArgs e) {
            this.circularProgress1.IsRunning = true;
            this.BackWork.RunWorkerAsync();
            this.TopMost = true;
        }

        /// <summary>
        /// Acts only when the stored Proxy-Use setting is "1". It then sets the IE proxy to
        /// "server:port" from the stored values, e.g. server "host" and port "8080" give
        /// "host:8080". It runs after ApplyConfig in DoWork, and a failure is only logged.
        /// </summary>
        private void SetProxy() {
            if (App.Get("", "Proxy-Use", "") == "1") {
                string proxyserver = App.Get("", "Proxy-Server", "");
                string port = App.Get("", "Proxy-Port", "");
                try {
                    IEProxyManagment.IEProxySetting.SetProxy(proxyserver + ":" + port, null);
                } catch(Exception ex) { Log.Write(ex); }
            }
        }

        /// <summary>
        /// Points DataBase.CONN at must.dll in FileSavePath, which CreateDataBase writes first. It
        /// then copies SOA user, password, version and URL from Config into SOAConfig, subscribes
        /// to new access tokens and loads the embedded certificate. UpdateDataBase and
        /// GetAccessToken depend on these settings, so this must run before them. A throw skips the
        /// remaining lines of the block.
        /// </summary>
        private void ApplyConfig() {
            try {
                DataBase.CONN = string.Format("Data Source={0}/must.dll;Version=3;Password=\"<db-password>\";Pooling=true;FailIfMissing=false;Read Only=false", ALLETRO.Domain.ABCHelperFacade.FileSavePath);
                SOAConfig.User = Config.SOAUSER;
                SOAConfig.Pwd = Config.SOAPWD;
                SOAConfig.Version = Config.APIVERSION;
                SOAConfig.SOAUrl = Config.SOAURL;
                SOAConfig.Http = App.CreateHttp();
                SOAClient.GetInstance("").OnGetNewAccessToken += new Action<JavaScriptObject>(this.Frm_Load_OnGetNewAccessToken);
                Safe.SetCertData(Properties.Resources.tdps, "<cert-password>");
            } catch(Exception ex) { Log.Write(ex); }
        }

        /// <summary>
        /// Receives tokens through the OnGetNewAccessToken subscription made in ApplyConfig and
        /// keeps the latest one in Vars.AccessToken.
        /// </summary>
        private void Frm_Load_OnGetNewAccessToken(JavaScriptObject obj) {
            Vars.AccessToken = obj;
        }

        /// <summary>
        /// Starts the updater at update\ALLETROUpdate.exe under the startup folder and routes its
        /// step/message callbacks to Auto_OnUpdateChange. It runs first in DoWork, on the worker
        /// thread.
        /// </summary>
        private void CheckUpdate() {
            try {
                var autoUpdate = Application.StartupPath + "\\update\\ALLETROUpdate.exe";
                var update = new AutoUpdate(autoUpdate);
                update.OnUpdateChange += new OnUpdateChangeDelegate(this.Auto_OnUpdateChange);
                update.Start();
            } catch(Exception ex) { Log.Write(ex); }
        }

        /// <summary>
        /// Forwards updater progress to ReportProgress, so BackWork_ProgressChanged handles it on
        /// the UI thread. This works only because InitializeComponent sets WorkerReportsProgress to
        /// true.
        /// </summary>
        private void Auto_OnUpdateChange(int step, string msg) {
            BackWork.ReportProgress(step, msg);
        }

        public void CheckSystem() {
            try {
                Vars.IsXP = App.ISXP();
            } catch(Exception ex) { Log.Write(ex); }
        }

        /// <summary>
        /// Does nothing when the "config-type" variable is "cs". Otherwise, a stored Safe-Mode of
        /// "1" selects Config.ApplySafe, and any other value, including empty, selects
        /// Config.ApplyNorm.
        /// </summary>
        public void SetSafeMode() {
            if(!(Vars.Get<string>("config-type") == "cs")) {
                try {
                    if(App.Get("", "Safe-Mode", "") == "1") {
                        //关闭一些会弹出窗口的配置
                        Config.ApplySafe();
                    } else {
                        Config.ApplyNorm();
                    }
                } catch(Exception ex) { Log.Write(ex); }
            }
        }

        /// <summary>
        /// When the IE proxy is reported off, setting DefaultWebProxy to null makes later
        /// WebRequests connect directly. Exceptions here are swallowed without logging.
        /// </summary>
        private void CheckProxy() {
            try {
                if(!IEProxyManagment.IEProxySetting.GetProxyStatus()) {
                    WebRequest.DefaultWebProxy = null;
                }
            } catch { }
        }

        /// <summary>
        /// Runs on the worker thread, so UI changes must go through ReportProgress or
        /// UIHelper.SafeInvoke. The order matters: CreateDataBase writes the file before
        /// ApplyConfig sets the connection string and UpdateDataBase migrates it, and ApplyConfig
        /// fills SOAConfig before GetAccessToken calls the service.
        /// </summary>
        private void BackWork_DoWork(object sender, DoWorkEventArgs e) {
            //检查更新
            this.CheckUpdate();

            this.CheckProxy();
            this.SetIeVersion();
            //进行系统检查
            this.CheckSystem();
            //创建配置的json库
            ABCHelperFacade.CreatAppJsonDB();

            this.CreateDataBase();

            this.ApplyConfig();
            this.UpdateDataBase();
            this.SetProxy();

            this.SetSafeMode();
            // The 50 is only the percent argument; ProgressChanged shows just the message text.
            this.BackWork.ReportProgress(50, "正在加载系统资源...");

            //载入缓存插件
            ResManager.Load();

            //获取计算机IP地址和所在地
            new Action(this.GetIPInfo).BeginInvoke(null, null);
            //生成ID
            GenSessionId();
            // Runs on every start, after the new session id is generated and before the token
            // request.
            ClearUserLoginInfo(); //清除登陆信息
            // FixMd5 acts only with administrator rights and otherwise does nothing.
            this.FixMd5();
            //获取新accesstoken
            GetAccessToken();

            //清除cef缓存文件
            ClearCefCache();

            //注册控件
            RegeditHuaBiao();
        }

        /// <summary>
        /// Registers two controls from ABC4000\CellCtrl under the executable's folder. Both calls
        /// share one try, so if the first throws, the second is not attempted.
        /// </summary>
        public void RegeditHuaBiao() {
            try {
                var workFolder = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                Win32DllWrap.Register(System.IO.Path.Combine(workFolder, "ABC4000\\CellCtrl\\CellCtrl5.ocx"));
                Win32DllWrap.Register(System.IO.Path.Combine(workFolder, "ABC4000\\CellCtrl\\YRWXls.ocx"));
            } catch (Exception ex) { Log.Write(ex); }
        }
        // <summary>
        // 清除CEF缓存文件
        // </summary>
        private void ClearCefCache() {
            // Deletes only the files directly inside cef/caches under the base directory and
            // leaves subfolders. A file that cannot be deleted, such as a locked one, is skipped
            // silently so the rest are still tried.
            try {
                string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
                var caches=System.IO.Path.Combine(baseDir, "cef/caches");
                if(System.IO.Directory.Exists(caches)) {
                    var cacheDir = new System.IO.DirectoryInfo(caches);
                    foreach(var fi in cacheDir.GetFiles()) {
                        try {
                            System.IO.File.Delete(fi.FullName);
                        }
                        catch { }
                    }
                }
            }catch(Exception ex) {
                Log.Write(ex);
            }
            // This sits after the try/catch, so it is written on every call.
            Log.Info("清除cef缓存成功");
        } 

        /// <summary>
        /// Writes the DWORD 8000 under the value name ABCCSZJ.exe in the FEATURE_BROWSER_EMULATION
        /// key. It does this for the current user and, with administrator rights, for the local
        /// machine, then repeats both for the Wow6432Node path. An existing value is rewritten only
        /// when its text differs from "8000".
        /// </summary>
        public void SetIeVersion() {
            try {
                // The ?? falls back to CreateSubKey when the key does not exist yet.
                Microsoft.Win32.RegistryKey productKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION",
                    Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree) ?? Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
                if(productKey != null) {
                    if(productKey.GetValue("ABCCSZJ.exe") == null || productKey.GetValue("ABCCSZJ.exe").ToString() != 8000.ToString()) {
                        productKey.SetValue("ABCCSZJ.exe", 8000, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                    productKey.Close();
                }

                // Writing to HKLM needs administrator rights, so normal users skip this part.
                if(Funs.IsAdmin()) {
                    Microsoft.Win32.RegistryKey productKeyAdmin = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION",
                        Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree) ?? Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
                    if(productKeyAdmin != null) {
                        if(productKeyAdmin.GetValue("ABCCSZJ.exe") == null || productKeyAdmin.GetValue("ABCCSZJ.exe").ToString() != 8000.ToString()) {
                            productKeyAdmin.SetValue("ABCCSZJ.exe", 8000, Microsoft.Win32.RegistryValueKind.DWord);
                        }
                        productKeyAdmin.Close();
                    }
                }
            } catch(Exception ex) { Log.Write(ex); }
           

            // A separate try means a failure on the first pair of paths does not prevent the
            // Wow6432Node writes.
            try {

                Microsoft.Win32.RegistryKey productKey32 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION",
                    Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree) ?? Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
                if(productKey32 != null) {
                    if(productKey32.GetValue("ABCCSZJ.exe") == null || productKey32.GetValue("ABCCSZJ.exe").ToString() != 8000.ToString()) {
                        productKey32.SetValue("ABCCSZJ.exe", 8000, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                    productKey32.Close();
                }

                if(Funs.IsAdmin()) {
                    Microsoft.Win32.RegistryKey productKeyAdmin32 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION",
                           Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree) ?? Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
                    if(productKeyAdmin32 != null) {
                        if(productKeyAdmin32.GetValue("ABCCSZJ.exe") == null || productKeyAdmin32.GetValue("ABCCSZJ.exe").ToString() != 8000.ToString()) {
                            productKeyAdmin32.SetValue("ABCCSZJ.exe", 8000, Microsoft.Win32.RegistryValueKind.DWord);
                        }
                        productKeyAdmin32.Close();
                    }
                }
            } catch(Exception ex) { Log.Write(ex); }

        }

        /// <summary>
        /// With administrator rights, sets the FipsAlgorithmPolicy Enabled value under HKLM to 0
        /// when it exists and is not "0". While that policy is on, .NET refuses non-validated
        /// algorithms such as MD5. If the value is absent, nothing is written, though OpenSubKey's
        /// fallback may still create the key.
        /// </summary>
        public void FixMd5() {
            try {
                if(Funs.IsAdmin()) {
                    const string FipsPolicyRegPath = @"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy";
                    Microsoft.Win32.RegistryKey FipsPolicyReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(FipsPolicyRegPath, true) ?? Microsoft.Win32.Registry.LocalMachine.CreateSubKey(FipsPolicyRegPath);
                    var enabled = FipsPolicyReg.GetValue("Enabled");
                    if(enabled != null) {
                        if(enabled.ToString() != "0") {
                            FipsPolicyReg.SetValue("Enabled", 0);
                            Log.Info("修复md5加密成功");
                        }
                    }
                    FipsPolicyReg.Close();
                }
            } catch(Exception ex) { Log.Write(ex); }
        }

        /// <summary>
        /// Migrates an existing must.dll in place by adding expired_time (INTEGER, default 0) to
        /// app_token and app_store. Each column is added only when HasColumns reports it missing,
        /// so repeated starts do not try to add it again. This needs the connection string from
        /// ApplyConfig.
        /// </summary>
        public void UpdateDataBase() {
            try {
                if(!DataBase.HasColumns("app_token", "expired_time")) {
                    //token缓存表
                    DataBase.ExecuteNonQuery("alter table app_token add column expired_time INTEGER DEFAULT 0 ;");
                }
                if(!DataBase.HasColumns("app_store", "expired_time")) {
                    DataBase.ExecuteNonQuery("alter table app_store add column expired_time INTEGER DEFAULT 0 ;");
                    //webkit://store缓存表
                }
            } catch(Exception ex) { Log.Write(ex); }
        }

        //给server端请求用的token
        public void GetAccessToken() {
            // Requests a new token through the SOA client keyed by Vars.UserToken and stores it
            // with App.SetToken under an empty host and type "0". A WebException means the server
            // could not be reached: the error box is shown on the UI thread, with TopMost dropped
            // while it is open so the splash does not cover it. Other exceptions are only logged,
            // and startup continues in both cases.
            try {
                Log.Info("开始获取新accessToken");
                string accessToken = SOAClient.GetInstance(Vars.UserToken).GetNewAccessToken();
                App.SetToken("", "0", accessToken, "", "");
                Log.Info("获取accessToken完成");
            }catch (WebException weex) {
                UIHelper.SafeInvoke(this, new InvokeCall(() => {
                    this.TopMost = false;
                    Msg.Error("您的网络无法连接到服务器\r\n\r\n                            可能被安全软件阻止，请退出安全软件后重试！");
                    this.TopMost = true;
                }));
                Log.Write(weex);
            }
            catch(Exception ex) {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Writes the embedded must resource to FileSavePath/must.dll when the file is missing. It
        /// also rewrites the file when it is under 1000 bytes, which counts as empty: a 999-byte
        /// file is rebuilt, while a 1000-byte file is kept.
        /// </summary>
        private void CreateDataBase() {
            // 检查数据库文件是否存在，如果没有就复制文件过去
            try {
                string database = string.Format("{0}/must.dll", ALLETRO.Domain.ABCHelperFacade.FileSavePath);
                if(!System.IO.File.Exists(database)) {
                    System.IO.File.WriteAllBytes(database, Properties.Resources.must);
                    Log.Info("创建数据库完成...");
                } else {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(database);
                    if(fileInfo.Length < 1000) {
                        System.IO.File.Delete(database);
                        System.IO.File.WriteAllBytes(database, Properties.Resources.must);
                        Log.Warning("空数据库，重建数据库成功");
                    }
                }
            }catch(Exception ex) { Log.Write(ex); }

        }

        /// <summary>
        /// Each start gets a new GUID as 32 hex digits without dashes ("N" format).
        /// </summary>
        public static void GenSessionId() {
            Vars.SessionId = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Clears the stored token and expiry date, then blanks the entries kept under the host
        /// name of Config.SERVERURL. These include "u", which Frm_Login's SetUserInfo writes. There
        /// is no try here.
        /// </summary>
        public static void ClearUserLoginInfo() {
            string host = new Uri(Config.SERVERURL).DnsSafeHost;
            App.ClearToken();
            App.ClearExpDate();
            App.Set(host, "", "", "");
            App.Set(host, "bind-dzsb", "", "");
            App.Set(host, "bind-hnds", "", "");
            App.Set(host, "bind-etax", "", "");
            App.Set(host, "access", "", "");
            App.Set(host, "dzswj-tmp-login", "", "");
            App.Set(host, "u", "", "");
            App.Set(host, "s", "", "");
            Log.Warning("清除登陆信息成功");
        }

        public static string Unicode2String(string source) {
            return new System.Text.RegularExpressions.Regex(@"([0-9A-F]{4})", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled).Replace(source, new System.Text.RegularExpressions.MatchEvaluator(match => string.Empty + Convert.ToChar(Convert.ToUInt16(match.Result("$1"), 16))));
        }

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke from DoWork, so it does not delay
        /// startup. When the response code is "0", it stores the ip and sets Vars.Region to
        /// country, region and city joined after Unicode2String.
        /// </summary>
        private void GetIPInfo() {
            try {


                JavaScriptObject dic = App.CreateHttp().GetJSON(Config.IPURL, null);
                if(dic["code"].ToString() == "0") {
                    JavaScriptObject data = dic["data"] as JavaScriptObject;
                    Vars.IP = data["ip"].ToString();
                    Vars.Region = Unicode2String(data["country"].ToString()) + Unicode2String(data["region"].ToString()) + Unicode2String(data["city"].ToString());

                }
                // Written whether or not code was "0".
                Log.Warning("获取用户IP成功");
            }
            catch (Exception ex) { Log.Write(ex); }

        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Load));
            this.BackWork = new System.ComponentModel.BackgroundWorker();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackWork
            // 
            this.BackWork.WorkerReportsProgress = true;
            this.BackWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackWork_DoWork);
            this.BackWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackWork_ProgressChanged);
            this.BackWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackWork_RunWorkerCompleted);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.Color.Transparent;
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(188)))), ((int)(((byte)(213))))), System.Drawing.Color.Transparent);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::ALLETRO.Properties.Resources.财税专家启动页;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.circularProgress1);
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 347);
            this.panel1.TabIndex = 2;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.Class = "";
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.FocusCuesEnabled = false;
            this.circularProgress1.Location = new System.Drawing.Point(189, 293);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressColor = System.Drawing.Color.White;
            this.circularProgress1.Size = new System.Drawing.Size(53, 40);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 0;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(260, 307);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(66, 16);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "<font color=\"#FFFFFF\">开始启动...</font>";
            // 
            // Frm_Load
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(604, 347);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(604, 347);
            this.MinimumSize = new System.Drawing.Size(604, 347);
            this.Name = "Frm_Load";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加载中...";
            this.Load += new System.EventHandler(this.Frm_Load_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Runs on the UI thread after DoWork returns, whether it finished or threw. The splash is
        /// hidden rather than closed, then Frm_Main is created, stored in App.Main and shown.
        /// </summary>
        private void BackWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            Log.Info("初始化完成");

            this.Text = "abc";
            this.Hide();
            this.circularProgress1.IsRunning = false;
            var frm = new Frm_Main();
            App.Main = frm;

            frm.ABCShow();
        }

        /// <summary>
        /// A message containing the updater's three-failures text opens Frm_UpdateError modally and
        /// blocks until it closes. Any other message replaces the label, wrapped in white font
        /// markup with "..." appended, so "Loading" shows as "Loading...". UserState must not be
        /// null.
        /// </summary>
        private void BackWork_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            string userState = e.UserState.ToString();
            //升级出现问题显示窗口
            if(userState.Contains("连续3次升级失败")) {
                var frm = new Frm_UpdateError();
                frm.ShowDialog();
            } else {
                this.labelX1.Text = string.Format("<font color=\"#FFFFFF\">{0}...</font>", userState);
            }
            
        }

        /// <summary>
        /// Lets the window be dragged by pressing on the background panel.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e) {
            ABC.Tools.Win32.MoveWindow(this);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;

        private DevComponents.DotNetBar.LabelX labelX1;

        private System.ComponentModel.BackgroundWorker BackWork;

        private DevComponents.DotNetBar.StyleManager styleManager1;

        private System.Windows.Forms.Panel panel1;

        private IContainer components = null;
    }
}
