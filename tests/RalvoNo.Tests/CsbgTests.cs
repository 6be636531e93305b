/*
 * Tests for the 财税办公 jobs. Each test runs a job as MainWindow would and reads which programs or
 * URLs it launched from the log that Launches keeps. The tests use three kinds of setup. WithKey
 * plants a registry value and takes it away afterwards. WithFtp runs a local FTP server over a
 * temporary root while the job downloads. Plant puts a recording program both in that root and at
 * the spot where the download lands, so running the fetched file leaves a log line. Launches swaps
 * PATH, so each launch check sits inside its own using block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using BaseFrmInterf;
using Microsoft.Win32;
using RalvoNo.CSBG;
using RalvoNo.KFZX;
using Xunit;

namespace RalvoNo.Tests
{
    /// <summary>财税办公 jobs, run as MainWindow calls them.</summary>
    public class CsbgTests
    {
        /// <summary>
        /// Registry path prefix under which a program's folder goes in a "Path" value; the tests
        /// expect the job to start the executable from that folder.
        /// </summary>
        const string AppPaths = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";
        /// <summary>
        /// Folder passed to showDownload with backslashes; on the server side Plant and the content
        /// check use the same folder with '/' in place of '\\'.
        /// </summary>
        const string FtpDir = "财税服务平台\\download\\";

        [Fact]
        public void ExecWssbOpensTheHallWithSbCodeOrTheTaxHallForATourist()
        {
            LoginInfoBean user = LoginInfoBean.GetInstance();
            using (var l = new Launches())
            {
                // ExpectUrl plants a script named after each URL, because under Mono
                // Process.Start(url) runs the URL as a program; both are planted before either
                // call.
                string hall = Constants.YTH_BSDT_URL + "?userid=SB0001";
                l.ExpectUrl(hall);
                l.ExpectUrl(Constants.WSBS_URL);
                // The finally clears the shared LoginInfoBean singleton, so later tests don't
                // start as a user with a 申报 code or as a tourist.
                try
                {
                    user.ReqSbCode = "SB0001";
                    WssbUtils.execWssb();
                    // Exactly one line means only the hall with userid=SB0001 opened, not the tax
                    // hall as well.
                    Assert.Equal(new[] { "URL " + hall }, l.Wait(1));
                    // The tourist flag alone switches the target: ReqSbCode is still "SB0001"
                    // here.
                    user.IsTourist = true;
                    WssbUtils.execWssb();
                    // The log keeps the first launch, so this waits for a second line and checks
                    // only that it is there.
                    Assert.Contains("URL " + Constants.WSBS_URL, l.Wait(2));
                }
                finally { user.ReqSbCode = null; user.IsTourist = false; }
            }
        }

        [Fact]
        public void ExecWsrzStartsRzCliNtFromItsAppPathsFolder()
        {
            using (var l = new Launches())
            {
                // The recording program logs its name and an empty argument list, which gives the
                // trailing space in "RzCliNt.exe ".
                l.AddProgram(Path.Combine(l.Dir, "wsrz", "RzCliNt.exe"));
                WithKey(Registry.LocalMachine, AppPaths + "RzCliNt", "Path", Path.Combine(l.Dir, "wsrz"), WsrzUtils.execWsrz);
                Assert.Equal(new[] { "RzCliNt.exe " }, l.Wait(1));
            }
        }

        [Fact]
        public void OpenKprjStartsTheInstalledProgramElseSaysItIsMissing()
        {
            using (var l = new Launches())
            {
                l.AddProgram(Path.Combine(l.Dir, "kprj", "Kprj.exe"));
                bool started = false;
                // OpenKprj runs inside WithKey so the App Paths value exists during the call; the
                // lambda keeps its return value.
                WithKey(Registry.LocalMachine, AppPaths + "Kprj", "Path", Path.Combine(l.Dir, "kprj"), () => started = KprjUtils.OpenKprj());
                Assert.True(started);
                Assert.Equal(new[] { "Kprj.exe " }, l.Wait(1));
            }
            // WithKey has removed the key by now and no Launches is active, so the call takes the
            // not-installed branch, as long as the machine has no Kprj entry of its own.
            bool opened = true;
            Assert.Equal(new[] { "错误|未安装开票软件，请联系000000！" }, TestSupport.AnswerDialogs(() => opened = KprjUtils.OpenKprj()));
            Assert.False(opened);
        }

        [Fact]
        public void OpenJstxStartsTheProgramOfItsIcon()
        {
            using (var l = new Launches())
            {
                string exe = Path.Combine(l.Dir, "im", "IMMain.exe");
                l.AddProgram(exe);
                // The DefaultIcon default value is "path,0"; the test expects the program before
                // the icon index to be started.
                WithKey(Registry.ClassesRoot, @"IMMain\DefaultIcon", "", exe + ",0", Jstx.OpenJstx);
                Assert.Equal(new[] { "IMMain.exe " }, l.Wait(1));
            }
        }

        [Fact]
        public void DownloadFetchesTheFileOfItsCodeAndOpensIt()
        {
            using (var l = new Launches())
            {
                // saved is the local download path, which already holds an executable file reading
                // "stale".
                string root = TestSupport.TempDir(), saved = Plant(l, root, "TaxDiskCheck.exe");
                WithFtp(root, () => Assert.Empty(TestSupport.AnswerDialogs(() => new Aisino.utils.FTP().showDownload("0004", FtpDir))));
                // Equal contents show that the download overwrote the stale file instead of
                // leaving it in place.
                Assert.Equal(File.ReadAllText(Path.Combine(root, FtpDir.Replace('\\', '/'), "TaxDiskCheck.exe")), File.ReadAllText(saved));
                Assert.Equal(new[] { "TaxDiskCheck.exe " }, l.Wait(1));
                // The saved file sits in the shared download folder under BaseDirectory, so it is
                // removed here for later runs.
                File.Delete(saved);
            }
        }

        [Fact]
        public void DownloadFailuresShowTheirReason()
        {
            string root = TestSupport.TempDir();
            // No FTP server is running here: an unknown code is refused with its own message
            // before any connection.
            var seen = TestSupport.AnswerDialogs(() => new Aisino.utils.FTP().showDownload("0009", FtpDir));
            Assert.Equal(new[] { "下载失败|未找到编号为0009的下载文件！" }, seen);
            // The root is empty, so the server refuses the CertDriver.exe transfer; 550 is the FTP
            // reply for an unavailable file.
            WithFtp(root, () => seen = TestSupport.AnswerDialogs(() => new Aisino.utils.FTP().showDownload("0005", FtpDir)));
            Assert.StartsWith("下载失败|下载CertDriver.exe失败：", Assert.Single(seen));
            Assert.Contains("550", seen[0]);
        }

        [Fact]
        public void GotoA3OpensA3WhenReachableElseDownloadsItsSetup()
        {
            using (var l = new Launches())
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:18701/A3/");
                http.Start();
                // Answers exactly one request, which lets the job's reachability check pass and
                // nothing more.
                Task.Run(() => http.GetContext().Response.Close());
                Cwrj.gotoA3();
                Assert.Equal(new[] { "IEXPLORE.EXE http://127.0.0.1:18701/A3/" }, l.Wait(1));
            }
            using (var l = new Launches())
            {
                string root = TestSupport.TempDir(), saved = Plant(l, root, "A3Setup.exe");
                // Nothing listens on 18701 any longer, so gotoA3 falls back to fetching and
                // running A3Setup.exe, with no dialog.
                WithFtp(root, () => Assert.Empty(TestSupport.AnswerDialogs(Cwrj.gotoA3)));
                Assert.Equal(new[] { "A3Setup.exe " }, l.Wait(1));
                File.Delete(saved);
            }
        }

        [Fact]
        public void GotoA6UnreachableOpensTheA6DownloadPage()
        {
            using (var l = new Launches())
            {
                // With no server running for it, gotoA6 opens the download page in IE instead.
                Cwrj.gotoA6();
                Assert.Equal(new[] { "IEXPLORE.EXE http://www.downloads.example/index.php/gongjuruanjian-view-id-32.html" }, l.Wait(1));
            }
        }

        [Fact]
        public void GotoWscbOpensTheCopyReportLogin()
        {
            using (var l = new Launches())
            {
                Wscb.gotoWscb();
                Assert.Equal(new[] { "IEXPLORE.EXE http://taxportal.example/wsbsdt/login.jsp" }, l.Wait(1));
            }
        }

        // Serves a recording program as name under the FTP folder, and leaves a stale executable
        // where the download lands: Mono opens a file by running it, so the saved file keeps that mode.
        static string Plant(Launches l, string root, string name)
        {
            l.AddProgram(Path.Combine(root, FtpDir.Replace('\\', '/'), name));
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "download", name);
            l.AddProgram(saved);
            File.WriteAllText(saved, "stale");
            return saved;
        }

        // Debian's pyftpdlib serves root on FtpUrl (127.0.0.1:2121) while the action runs.
        static void WithFtp(string root, Action action)
        {
            var info = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 2121 -u ythftp -P ythftp -w -d \"" + root + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process ftp = Process.Start(info))
            {
                try
                {
                    // The action would race the server's start-up without this wait.
                    TestSupport.WaitForPort(2121);
                    action();
                }
                finally { ftp.Kill(); ftp.WaitForExit(); }
            }
        }

        // Sets one value under root\path for the action, then removes the keys it created.
        static void WithKey(RegistryKey root, string path, string name, object value, Action action)
        {
            // Taken before CreateSubKey, so it names the topmost key that this call is about to
            // create, or null when the whole path already exists.
            string created = TestSupport.TopMissingKey(root, path);
            using (RegistryKey k = root.CreateSubKey(path)) k.SetValue(name, value);
            try { action(); }
            finally
            {
                // A created branch is deleted as a whole; when the path existed before, only the
                // value goes.
                if (created != null) root.DeleteSubKeyTree(created);
                else using (RegistryKey k = root.OpenSubKey(path, true)) k.DeleteValue(name);
            }
        }
    }
}
