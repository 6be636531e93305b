/*
 * Login and notice tests that drive FrmLogin and AnswerDialogs the way a user would. They run
 * against a local platform server that YthServerFixture starts once for the whole LoginTests
 * class. The tests share the LoginInfoBean singleton, so each test's Dispose clears the fields a
 * sign-in fills. Dialogs come back as "caption|text" strings, with several joined by ';'.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aisino.utils;
using BaseFrmInterf;
using Xunit;

namespace RalvoNo.Tests
{
    /// <summary>
    /// Runs the platform stand-in (stubs/YthServer) on the port ythHelper.ini names, in its own process:
    /// System.Web, loaded in this one, would take over Mono's configuration system.
    /// </summary>
    public sealed class YthServerFixture : IDisposable
    {
        /// <summary>
        /// The server is launched while the field is initialised, before the constructor waits for
        /// its port; UseShellExecute=false starts mono directly.
        /// </summary>
        private readonly Process server = Process.Start(new ProcessStartInfo("mono",
            "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YthServer.exe") + "\" 18700") { UseShellExecute = false });

        public YthServerFixture()
        {
            TestSupport.WaitForPort(18700);
        }

        public void Dispose()
        {
            // Kill, then wait, so the port is free before another fixture or run starts a new
            // server.
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// IClassFixture shares one YthServerFixture across all tests here; IDisposable lets xUnit call
    /// Dispose after each test.
    /// </summary>
    public class LoginTests : IClassFixture<YthServerFixture>, IDisposable
    {
        private const string Hefei = "13401000000";

        public void Dispose()
        {
            // Without this reset a successful sign-in would leave UserId set, and the null check
            // in the wrong-password test would then fail.
            LoginInfoBean bean = LoginInfoBean.GetInstance();
            bean.UserId = bean.UserName = bean.Swjgdm = bean.ReqSbCode = null;
            bean.IsTourist = false;
        }

        // Fills the fields and clicks 登录 as a user would; returns the dialogs shown and the form's result.
        private static Tuple<string, DialogResult> Login(string nsrsbh, string password)
        {
            using (FrmLogin form = new FrmLogin())
            {
                // The form is shown before its fields are filled, so the login click runs on a
                // live form.
                form.Show();
                form.txtNsrsbh.Text = nsrsbh;
                form.txtPassword.Text = password;
                var seen = TestSupport.AnswerDialogs(() => form.btnLogin.PerformClick());
                // The dialog list is joined with ';', so an empty string means no dialog appeared.
                return Tuple.Create(string.Join(";", seen), form.DialogResult);
            }
        }

        [Fact]
        public void KnownUserSignsInAndFillsLoginInfo()
        {
            var r = Login("913401000000000001", "123456");
            Assert.Equal("", r.Item1);
            Assert.Equal(DialogResult.OK, r.Item2);
            LoginInfoBean bean = LoginInfoBean.GetInstance();
            Assert.Equal("913401000000000001", bean.UserId);
            Assert.Equal("合肥示例商贸有限公司", bean.UserName);
            Assert.Equal(Hefei, bean.Swjgdm);
            Assert.Equal("SB0001", bean.ReqSbCode);
            Assert.False(bean.IsTourist);
        }

        [Fact]
        public void WrongPasswordShowsTheRefusalAndStaysOpen()
        {
            var r = Login("913401000000000001", "wrong");
            Assert.Equal("登录失败|纳税人识别号或密码错误", r.Item1);
            // DialogResult.None means the form stays open for another try.
            Assert.Equal(DialogResult.None, r.Item2);
            Assert.Null(LoginInfoBean.GetInstance().UserId);
        }

        [Fact]
        public void EmptyFieldIsRefusedBeforeAnyRequest()
        {
            // The empty password stops the login before any request, so the server's answer plays
            // no part.
            var r = Login("913401000000000001", "");
            Assert.Equal("提示|请输入纳税人识别号和密码！", r.Item1);
            Assert.Equal(DialogResult.None, r.Item2);
        }

        [Fact]
        public void UnreachablePlatformShowsTheReason()
        {
            string url = Constants.YTH_LOGIN_URL;
            // Port 1 on loopback normally refuses the connection; the static URL is restored in
            // finally, because the other tests read it too.
            Constants.YTH_LOGIN_URL = "http://127.0.0.1:1/csptctl/csptLogin";
            try
            {
                var r = Login("913401000000000001", "123456");
                Assert.StartsWith("登录失败|无法连接一体化平台：", r.Item1);
                Assert.Equal(DialogResult.None, r.Item2);
            }
            finally
            {
                Constants.YTH_LOGIN_URL = url;
            }
        }

        [Fact]
        public void TouristSignsInWithoutTaxOffice()
        {
            // Swjgdm is preset so the assertion below shows that signing in as a tourist clears
            // it.
            LoginInfoBean.GetInstance().Swjgdm = Hefei;
            using (FrmLogin form = new FrmLogin())
            {
                form.Show();
                form.btnTourist.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.True(LoginInfoBean.GetInstance().IsTourist);
            Assert.Null(LoginInfoBean.GetInstance().Swjgdm);
        }

        [Fact]
        public void ForgetPasswordOpensResetPageInIE()
        {
            using (var l = new Launches())
            using (FrmLogin form = new FrmLogin())
            {
                // The handler is called directly with null sender and args, so the form never
                // needs to be shown.
                form.linkForgetPass_LinkClicked(null, null);
                Assert.Equal(new[] { "IEXPLORE.EXE http://127.0.0.1:18700/csptctl/resetPass" }, l.Wait());
            }
        }

        [Fact]
        public void PollShowsNewNoticesOnceAndNotAgain()
        {
            using (AnnoucementListForm form = new AnnoucementListForm())
            {
                // The first poll for this tax office finds two notices, so the list opens with no
                // message box.
                var seen = TestSupport.AnswerDialogs(() => form.showAnnoucementListForm(Hefei, false));
                Assert.Empty(seen);
                Assert.True(form.Visible);
                Assert.Equal(2, form.listViewNotice.Items.Count);
                Assert.Equal("办税服务厅节假日安排", form.listViewNotice.Items[1].Text);
                Assert.Equal("2024-03-05", form.listViewNotice.Items[1].SubItems[1].Text);
                Assert.Equal("http://127.0.0.1:18700/csptctl/noticeView?id=2", form.listViewNotice.Items[1].Tag);
                form.Close();
                Assert.False(form.Visible);
                // A second poll with force=false finds nothing new and keeps the closed form
                // hidden.
                form.showAnnoucementListForm(Hefei, false);
                Assert.False(form.Visible);
                // 公告 menu: shown again although nothing is new
                form.showAnnoucementListForm(Hefei, true);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void ForcedShowWithNoNoticesSaysSo()
        {
            using (AnnoucementListForm form = new AnnoucementListForm())
            {
                // A null office with force=true finds no notices, so a message box replaces the
                // list.
                var seen = TestSupport.AnswerDialogs(() => form.showAnnoucementListForm(null, true));
                Assert.Equal(new[] { "公告|暂无公告。" }, seen);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void ConfigReadsTheShippedSettings()
        {
            Config config = new Config();
            // These values come from the settings shipped beside the tests, the same ones that
            // name port 18700.
            Assert.Equal(60, config.RefreshRate);
            Assert.Equal("http://127.0.0.1:18700", config.YthUrl);
            Assert.Equal("http://127.0.0.1:18700/csptctl/resetPass", config.ResetPassUrl);
            Assert.Equal("http://127.0.0.1:18700/wsbs/index.html", config.WsbsUrl);
            Assert.Equal("http://127.0.0.1:18700/csptctl/csptLogin", Constants.YTH_LOGIN_URL);
        }
    }
}
