/*
 * Main window of the desktop client. The constructor blocks on a login dialog and ends the process
 * unless it returns OK. It then builds the XAML tree, two hidden embedded web browsers, a polling
 * timer for announcements and a tray icon with its menu, and finally starts the updater. Most
 * button handlers only change the selected item of one of several tab controls, while the ctnBtn
 * handlers open external tools, forms or a browser process. User name, tax office code and tourist
 * flag are read from the LoginInfoBean singleton. The window's own close and minimize buttons only
 * hide it to the tray; the tray's exit item is what shuts the application down.
 */
using WPF.DazzleUI2.Controls; 
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WebBrowserOnTransparentWindow;
using System.Windows.Threading;
using System.Diagnostics;
using RalvoNo;
using RalvoNo.CSBG;

using RalvoNo.KFZX;


namespace DazzleUI2.RalvoNo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : WPF.DazzleUI2.Controls.DazzleWindow
    {

        /// <summary>
        /// Ends with a slash, so the self-service handlers append a relative page path directly,
        /// e.g. BASE_URL + "SR_ZCM_Manager/Default.aspx".
        /// </summary>
        private const string BASE_URL = "http://203.0.113.10:8601/Manager/Module/Public/";

        private const string LOGO_URL = "http://www.taxportal.example/";


        /// <summary>
        /// Created in the constructor and disposed in the tray exit handler just before shutdown.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon;

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so runGetAnnoucement runs there.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer AnnoucementTimer;

        /// <summary>
        /// Created lazily by the timer path or the menu path, whichever comes first, and reused
        /// afterwards, so both paths show the same form.
        /// </summary>
        private AnnoucementListForm annoucementListForm;



        private System.Windows.Forms.WebBrowser nsrxtWebBrowser;  //内嵌浏览器

        /// <summary>
        /// Overlay that places nsrxtWebBrowser over _webBrowserPlacementTarget; it is shown while
        /// its tab has focus and hidden when the tab loses focus.
        /// </summary>
        WebBrowserOverlayWF nsrxtWbo;

        private System.Windows.Forms.WebBrowser zzfwWebBrowser;  //内嵌浏览器

        /// <summary>
        /// Overlay for the self-service browser; every self-service button shows it before
        /// navigating, and DazzleTabItem_LostFocus hides it again.
        /// </summary>
        WebBrowserOverlayWF zzfwWBo;

        public MainWindow()
        {

            // The dialog runs before InitializeComponent, so none of the window's XAML elements
            // exist yet.
            FrmLogin loginForm = new FrmLogin();
            loginForm.ShowDialog();
            if (loginForm.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                // This is the parameterless Window.Close, not the tray handler below;
                // Environment.Exit(0) then ends the process, so construction never continues past
                // a failed login.
                this.Close();
                Environment.Exit(0);
            }

            InitializeComponent();

            // Both browsers are created now but stay hidden until a tab or button calls
            // ShowWebBrowser.
            nsrxtWbo = new WebBrowserOverlayWF(this._webBrowserPlacementTarget);
            nsrxtWebBrowser = nsrxtWbo.WebBrowser;
            nsrxtWbo.HiddenWebBrowser();

            zzfwWBo = new WebBrowserOverlayWF(this._webBrowserPlacementTarget_zzfw);
            zzfwWebBrowser = zzfwWBo.WebBrowser;
            zzfwWBo.HiddenWebBrowser();
            // Fills the first tab's header at once; the other tabs fill theirs in their GotFocus
            // handlers.
            initTitle(this.textNow_csbg, this.textWelcome_csbg);


            //定时器控制（轮询）
            AnnoucementTimer = new DispatcherTimer();
            //定义时长，可以通过用户配置（Aisino.utils.Config）来修改
            Aisino.utils.Config config = new Aisino.utils.Config();
            // RefreshRate is taken as seconds: a value of 300 gives one tick every five minutes.
            AnnoucementTimer.Interval = new TimeSpan(0, 0, config.RefreshRate);
            AnnoucementTimer.Tick += new EventHandler(AnnoucementTimer_Tick);
            AnnoucementTimer.Start();




            //添加最小化任务栏功能
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            notifyIcon.BalloonTipText = "蓝天财税服务平台系统已经缩小到任务栏";//托盘气泡显示内容    
            notifyIcon.ShowBalloonTip(2000);//托盘气泡显示时间
            notifyIcon.Text = "蓝天财税服务平台系统";//托盘图标注释
            notifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);//托盘的图标
            notifyIcon.Visible = true;
            // In WinForms a MenuItem whose text is "-" is drawn as a separator; the display order
            // comes from the array built below.
            System.Windows.Forms.MenuItem open = new System.Windows.Forms.MenuItem("打开");
            open.Click += new EventHandler(Show);
            System.Windows.Forms.MenuItem relogin = new System.Windows.Forms.MenuItem("重新登陆");
            relogin.Click += new EventHandler(Relogin);
            System.Windows.Forms.MenuItem line1 = new System.Windows.Forms.MenuItem("-");
            open.Click += new EventHandler(Show);
            System.Windows.Forms.MenuItem exit = new System.Windows.Forms.MenuItem("退出");
            // The EventHandler signature binds this to the private Close(object, EventArgs)
            // overload, which asks for confirmation before shutting down.
            exit.Click += new EventHandler(Close);


            System.Windows.Forms.MenuItem line2 = new System.Windows.Forms.MenuItem("-");
            System.Windows.Forms.MenuItem showAnnoucement = new System.Windows.Forms.MenuItem("公告");
            showAnnoucement.Click += new EventHandler(ShowAnnocement);


            System.Windows.Forms.MenuItem[] children = new System.Windows.Forms.MenuItem[] { open, relogin, line1, showAnnoucement, line2, exit };
            notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(children);

            // Only a left-button double click restores the window; other buttons fall through to
            // the context menu.
            notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(
            (object o, System.Windows.Forms.MouseEventArgs e) =>
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left) Show(o, e);
            }
                );





            // Started last and not waited on. The path is resolved against StartupPath, the program
            // folder, as the help file is.
            callAutoupdate();

        }

        /// <summary>
        /// Reverses minimizedMainForm: restores the window state, brings the window to the front
        /// and puts it back in the taskbar.
        /// </summary>
        private void Show(object sender, EventArgs e)
        {
            this.WindowState = WindowState.Normal;
            this.Activate();
            this.ShowInTaskbar = true;

        }

        /// <summary>
        /// Hides the window the same way minimizedMainForm does, but without the balloon tip.
        /// </summary>
        private void Hide(object sender, EventArgs e)
        {
            this.ShowInTaskbar = false;
            this.WindowState = WindowState.Minimized;
        }
        private void Close(object sender, EventArgs e)
        {
            // Answering No leaves everything running; on Yes the tray icon is disposed first so it
            // leaves the notification area before the application shuts down.
            if (MessageBox.Show("确定要退出蓝天财税服务平台系统吗？", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                notifyIcon.Dispose();
                Application.Current.Shutdown();
            }
        }

        private void ShowAnnocement(object sender, EventArgs e)
        {

            forceShowAnnoncement();
        }

        private void Relogin(object sender, EventArgs e)
        {
              doLogin();
        }



        /// <summary>
        /// 调用Autoupdate.exe自动更新程序
        /// </summary>
        private void callAutoupdate()
        {

            //获得当前根目录
            string appPath = System.Windows.Forms.Application.StartupPath;
            ProcessStartInfo processStartInfo = new ProcessStartInfo(appPath + "\\AutoUpdate.exe");

            //启动进程
            Process.Start(processStartInfo);

        }



        private void runGetAnnoucement()
        {
            // The timer path stays silent until a tax office code is known: null, empty or
            // whitespace-only such as "  " returns without touching the form.
            if (BaseFrmInterf.LoginInfoBean.GetInstance().Swjgdm == null
                || BaseFrmInterf.LoginInfoBean.GetInstance().Swjgdm.Trim().Length == 0)
            {
                return;
            }

            // Both this method and forceShowAnnoncement create the same lazily built form; only
            // this path takes the lock.
            lock (this)
            {
                if (annoucementListForm == null)
                {
                    annoucementListForm = new AnnoucementListForm();
                }
                // Passes false here, while forceShowAnnoncement passes true with the same code;
                // the forced path also skips the empty-code check above.
                annoucementListForm.showAnnoucementListForm(BaseFrmInterf.LoginInfoBean.GetInstance().Swjgdm, false);
            }

        }


        private void AnnoucementTimer_Tick(object sender, EventArgs e)
        {
            runGetAnnoucement();
        }





        /// <summary>
        /// Rebuilds both texts from the current clock and the singleton's UserName on every call,
        /// so calling it from GotFocus refreshes the date after midnight and the name after a
        /// relogin; the weekday name comes from the current culture.
        /// </summary>
        private void initTitle(TextBlock tbDate, TextBlock tbWelcome)
        {
            DateTime now = DateTime.Now;
            tbWelcome.Text = "欢迎您：【 " + BaseFrmInterf.LoginInfoBean.GetInstance().UserName + " 】 ";
            tbDate.Text = "今天是：" + now.ToShortDateString() + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DateTime.Now.DayOfWeek);
        }

        /// <summary>
        /// Each tab button only selects one TabItem of its tab control; the ctnBtn handlers inside
        /// the tab content do the actual work.
        /// </summary>
        private void btnKprj_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabKprj;
        }
        private void btnWssb_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabWssb;
        }
        private void btnWsrz_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabWsrz;
        }
        private void btnWscb_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabWscb;
        }
        private void btnWlfp_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabWlfp;

        }
        private void btnFpcx_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabFpcx;
        }



        //开票软件
        private void ctnBtnKprj_Click(object sender, RoutedEventArgs e)
        {

            // The window is minimized only when OpenKprj reports success, so a failed launch
            // leaves it in view.
            if (global::RalvoNo.CSBG.KprjUtils.OpenKprj())
            {
                minizedMainForm();
            }
        }
        private void ctnBtnWssb_Click(object sender, RoutedEventArgs e)
        {
            WssbUtils.execWssb();
        }
        //发票查询
        private void ctnBtnFpcx_Click(object sender, RoutedEventArgs e)
        {


            // A new non-modal form is shown on each click, so several can be open at once.
            frmFpcx f = new frmFpcx();
            f.Show();


        }
        private void ctnBtnWscb_Click(object sender, RoutedEventArgs e)
        {
            Wscb.gotoWscb();
        }
        private void ctnBtnWsrz_Click(object sender, RoutedEventArgs e)
        {
            WsrzUtils.execWsrz();
        }
        //网络开票
        private void ctnBtnWlfp_Click(object sender, RoutedEventArgs e)
        {
            string str = "http://wlkpc.taxportal.example/wlkpClient/home.do";
            // Opens the page in a separate IEXPLORE.EXE process rather than in an embedded
            // browser.
            ProcessStartInfo psi = new ProcessStartInfo("IEXPLORE.EXE", str);
            Process.Start(psi);
        }


        private void btnYjxf_Click(object sender, RoutedEventArgs e)
        {
            tabControl_sjbb.SelectedItem = tabYjxf;

        }
        //声明报表备份
        private void btnBbbf_Click(object sender, RoutedEventArgs e)
        {
            tabControl_sjbb.SelectedItem = tabBbbf;

        }
        //声明报表回迁
        private void btnHybb_Click(object sender, RoutedEventArgs e)
        {
            tabControl_sjbb.SelectedItem = tabBbhy;

        }
        //删除报表      
        private void btnDeleteReport_Click(object sender, RoutedEventArgs e)
        {
            tabControl_sjbb.SelectedItem = tabBbsc;

        }

        private void btnYjjc_Click(object sender, RoutedEventArgs e)
        {
            tabControl_aqjc.SelectedItem = tabYjjc;
        }


        #region webnsrxt浏览器

        private void btnNsrxt_Click(object sender, RoutedEventArgs e)
        {
            nsrxtWbo.ShowWebBrowser();
        }




        /// <summary>
        /// The embedded WinForms browser is hidden when its tab loses focus; this is the
        /// counterpart of the ShowWebBrowser call in the GotFocus handler.
        /// </summary>
        private void tabItemNsrxt_LostFocus(object sender, RoutedEventArgs e)
        {


            nsrxtWbo.HiddenWebBrowser();
        }
        private void tabItemNsrxt_GotFocus(object sender, RoutedEventArgs e)
        {
            //纳税人学堂
            Task.Factory.StartNew(() =>
            {
                nsrxtWbo.ShowWebBrowser();

                // Both events lead to ShowHxxtWeb, so a single page load can reach it more than
                // once; ShowHxxtWeb handles the repeated call.
                nsrxtWebBrowser.DocumentCompleted += nsrxtWeb_DocumentCompleted;
                nsrxtWebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(nsrxtWeb_Navigated);
                nsrxtWebBrowser.ScrollBarsEnabled = false;
                string urlPath = "http://wlkp.taxportal.example:8083/nsrxt/school/index";

                nsrxtWebBrowser.Navigate(urlPath);
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            // The browser belongs to the UI thread, so the task above is queued there; this line
            // runs at once, without waiting for it.
            initTitle(this.textBlock_day_nsrxt, this.textBlock_welcome_nsrxt);
        }

        private void nsrxtWeb_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {

            ShowHxxtWeb();
        }

        private void nsrxtWeb_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            ShowHxxtWeb();
        }

        /// <summary>
        /// Trims the school page inside the embedded browser: it falls back to a local image when
        /// there is no document, otherwise it removes known page parts and injects a script that
        /// hides more.
        /// </summary>
        private void ShowHxxtWeb()
        {
            System.Windows.Forms.WebBrowser wwWeb = this.nsrxtWebBrowser;

            // With no document loaded yet, the browser is sent to slider1.jpg in the program
            // folder instead.
            if (null == wwWeb.Document)
            {

                string appPath = System.Windows.Forms.Application.StartupPath;

                wwWeb.Navigate("file:///" + appPath + "\\slider1.jpg");

                return;

            }
            System.Windows.Forms.HtmlElement heFrame = wwWeb.Document.GetElementById("schheader");

            // All the trimming depends on "schheader": once it is removed, later calls no longer
            // find it and do nothing. The same holds for the second event of the same load and for
            // the local image page.
            if (null != heFrame)
            {
                // Setting OuterHtml to an empty string removes the element itself from the live
                // DOM, not just its content.
                heFrame.OuterHtml = "";
                heFrame = wwWeb.Document.GetElementById("schnaver");

                if (null != heFrame)
                {
                    heFrame.OuterHtml = "";
                }
                heFrame = wwWeb.Document.GetElementById("loginForm");

                if (null != heFrame)
                {
                    heFrame.OuterHtml = "";
                }



                heFrame = wwWeb.Document.GetElementById("footer");

                if (null != heFrame)
                {
                    heFrame.OuterHtml = "";
                }

                // The injected function calls $ with attribute selectors, so it works only if the
                // loaded page defines a jQuery-style $ function.
                System.Windows.Forms.HtmlElement sc = wwWeb.Document.CreateElement("script");
                sc.SetAttribute("type", "text/javascript");
                StringBuilder builder = new StringBuilder();

                builder.Append("function hiddenDiv() {");
               
                builder.Append("$(\"div[class='indexkc']\").hide();");
                builder.Append("$(\"div[class='indexxz']\").hide();");
                builder.Append("$(\"dialog\").hide();");
                builder.Append("$(\"div[class='hr-15']\").hide();");
                builder.Append("$(\"div[class='fr indexf1_R']\").hide();");
                builder.Append("$(\"div[class='fl']\").hide();");
                builder.Append("$(\"div[class='fr']\").hide();");



                builder.Append("}");

                sc.SetAttribute("text", builder.ToString());
                wwWeb.Document.Body.AppendChild(sc);

                // InvokeScript calls the function by name, so the script element has to be
                // appended to the body first.
                wwWeb.Document.InvokeScript("hiddenDiv");


            }


        }


        private void btnLoginXt_Click(object sender, RoutedEventArgs e)
        {
            string urlPath = "http://wlkp.taxportal.example:8083/nsrxt/school";
            // A logged-in user is sent to ythlogin with nsrsbh set to their UserId, e.g. user "A1"
            // gives "/ythlogin?nsrsbh=A1"; a tourist gets the plain "/index" page.
            if (!BaseFrmInterf.LoginInfoBean.GetInstance().IsTourist)
            {
                urlPath += ("/ythlogin?nsrsbh=" + BaseFrmInterf.LoginInfoBean.GetInstance().UserId);
            }
            else
            {
                urlPath += "/index";
            }
            System.Diagnostics.Process.Start("IEXPLORE.EXE", urlPath);
        }
        #endregion


        #region 开发中心
        private void btnJstx_Click(object sender, RoutedEventArgs e)
        {
            tabControl_kfzx.SelectedItem = tabJstx;
        }
        private void btnQyqq_Click(object sender, RoutedEventArgs e)
        {
            tabControl_kfzx.SelectedItem = tabQyqq;

        }
        private void btnLxwm_Click(object sender, RoutedEventArgs e)
        {
            tabControl_kfzx.SelectedItem = tabLxwm;

        }

        private void ctnBtnJstx_Click(object sender, RoutedEventArgs e)
        {
            Jstx.OpenJstx();
        }


        private void ctnBtnQyqq_Click(object sender, RoutedEventArgs e)
        {

            Qyqq.OpenQyqq();
        }

        private void ctnBtnLxwm_Click(object sender, RoutedEventArgs e)
        {

            frmofficeContact frmC = new frmofficeContact();
            frmC.Show();



        }
        #endregion



        #region web平台工具

        private void btnYhlj_Click(object sender, RoutedEventArgs e)
        {

            tabControl_ptgj.SelectedItem = tabYhlj;
        }
        #endregion



        #region webzzfw浏览器


        /// <summary>
        /// Each self-service button shows the shared overlay and then navigates the same browser,
        /// so the last button clicked decides the page.
        /// </summary>
        private void btnZcmsq_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SQ_SR_AllInOne/Manager.aspx");
        }

        private void btnZcmsqJdc_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SQ_SR_JDC/Manager.aspx");
        }

        private void btnRzzc_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SQ_SR_WSRZ/Manager.aspx");
        }

        private void btnCbzc_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SQ_SR_YCCB/Manager.aspx");
        }

        private void btnZcmxz_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SR_ZCM_Manager/Default.aspx");
        }

        private void btnJdcx_Click(object sender, RoutedEventArgs e)
        {
            zzfwWBo.ShowWebBrowser();
            zzfwWebBrowser.Navigate(BASE_URL + "SQ_SR_AllInOne/ProcessQuery.aspx");
        }



        #endregion




        /// <summary>
        /// Each tab's GotFocus rewrites that tab's own date and welcome blocks through initTitle.
        /// </summary>
        private void tabSjbb_GotFocus(object sender, RoutedEventArgs e)
        {
            initTitle(this.textBlock_day_ssbb, this.textBlock_welcome_ssbb);

        }

        private void tabAqtj_GotFocus(object sender, RoutedEventArgs e)
        {
            initTitle(this.textBlock_day_aqti, this.textBlock_welcome_aqtj);
        }



        private void tabKfzx_GotFocus(object sender, RoutedEventArgs e)
        {
            initTitle(this.textBlock_day_kfzx, this.textBlock_welcome_kfzx);
        }
        private void tabPtgj_GotFocus(object sender, RoutedEventArgs e)
        {
            initTitle(this.textBlock_day_ptgj, this.textBlock_welcome_ptgj);
        }
        private void tabZzfw_GotFocus(object sender, RoutedEventArgs e)
        {
            initTitle(this.textBlock_day_zzfw, this.textBlock_welcome_zzfw);
        }

        /// <summary>
        /// Hides the self-service browser so it is not drawn over whichever tab takes focus next.
        /// </summary>
        private void DazzleTabItem_LostFocus(object sender, RoutedEventArgs e)
        {

            zzfwWBo.HiddenWebBrowser();
        }

        private void tabCsbg_GotFocus(object sender, RoutedEventArgs e)
        {

            initTitle(this.textNow_csbg, this.textWelcome_csbg);
        }



        /// <summary>
        /// The button opens the XAML context menu directly by setting IsOpen, instead of waiting
        /// for a right click.
        /// </summary>
        private void btnMore_Click(object sender, RoutedEventArgs e)
        {
            contextmenu.IsOpen = true;
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            String appPath = System.Windows.Forms.Application.StartupPath;
            // Process.Start with a file path opens help.chm through its shell file association.
            System.Diagnostics.Process.Start(appPath + "/help.chm");
        }
        private void miToAnnoucement_Click(object sender, RoutedEventArgs e)
        {
            forceShowAnnoncement();
        }


        /// <summary>
        /// Shows the announcement list on demand, with true as the second argument, and creates the
        /// shared form first if neither path has done so yet.
        /// </summary>
        private void forceShowAnnoncement()
        {
            if (annoucementListForm == null)
            {
                annoucementListForm = new AnnoucementListForm();
            }
            annoucementListForm.showAnnoucementListForm(BaseFrmInterf.LoginInfoBean.GetInstance().Swjgdm, true);
        }

        #region 企业管理软件
        private void buttonCwrj_Click(object sender, RoutedEventArgs e)
        {
            tabControl_csbg.SelectedItem = tabQyglrj;
        }

        private void ctnBtnA3_Click(object sender, RoutedEventArgs e)
        {
            Cwrj.gotoA3();
        }

        private void ctnBtnA6_Click(object sender, RoutedEventArgs e)
        {
            Cwrj.gotoA6();
        }
        #endregion


        #region  重连   方法
        private void miToReLogin_Click(object sender, RoutedEventArgs e)
        {
            doLogin();

        }



        private void doLogin()
        {
            FrmLogin loginForm = new FrmLogin();
            // Shows the login dialog again with no owner window and does not read its result.
            // Afterwards only the first tab's header is rewritten; other tabs show the new name
            // when they next gain focus.
            loginForm.ShowDialog(null);
            initTitle(this.textNow_csbg, this.textWelcome_csbg);
        }
        #endregion


        #region 网页 文件下载
        private void linkCheckTaxDisk_Click(object sender, RoutedEventArgs e)
        {
            // Each download link creates its own FTP helper and passes a fixed code together with
            // the same relative target folder.
            Aisino.utils.FTP ftp = new Aisino.utils.FTP();
            String target_path = "财税服务平台\\download\\";
            ftp.showDownload("0004", target_path);
        }

        private void linkTaxDigitalCertificate_Click(object sender, RoutedEventArgs e)
        {
            Aisino.utils.FTP ftp = new Aisino.utils.FTP();
            String target_path = "财税服务平台\\download\\";
            ftp.showDownload("0005", target_path);
        }

        private void linkPrintDoc_Click(object sender, RoutedEventArgs e)
        {
            Aisino.utils.FTP ftp = new Aisino.utils.FTP();
            String target_path = "财税服务平台\\download\\";
            ftp.showDownload("0006", target_path);
        }
        #endregion




        #region 主面板界面UI方法
        private void toMin_Click(object sender, RoutedEventArgs e)
        {
            minizedMainForm();
        }
        /// <summary>
        /// Shows a tray balloon, minimizes the window and removes it from the taskbar; the window
        /// comes back through the tray's open item or a left double click on the icon.
        /// </summary>
        private void minizedMainForm()
        {
            notifyIcon.ShowBalloonTip(5, "提示", "蓝天财税服务平台系统后台运行！\n如要打开主界面，请双击图标", System.Windows.Forms.ToolTipIcon.Info);
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;
        }

        private void toMax_Click(object sender, RoutedEventArgs e)
        {

            // Normal becomes Maximized; any other state, including Minimized, becomes Normal.
            if (WindowState == System.Windows.WindowState.Normal)
            {
                this.WindowState = WindowState.Maximized;
                return;
            }
            this.WindowState = WindowState.Normal;

        }

        /// <summary>
        /// The title bar's close button does the same as minimizedMainForm, so the application
        /// keeps running in the tray.
        /// </summary>
        private void toClose_Click(object sender, RoutedEventArgs e)
        {
            notifyIcon.ShowBalloonTip(5, "提示", "蓝天财税服务平台系统后台运行！\n如要打开主界面，请双击图标", System.Windows.Forms.ToolTipIcon.Info);
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;
        }
        #endregion


    }

}
