/*
 * Tests for the 数据报表 repair items, report backup and restore, and report listing. Each test runs
 * with USERPROFILE pointed at a fresh folder and gets back the old value afterwards. Dispose also
 * deletes the control file and the registry keys that the fixes created under HKCU. Launches
 * records the regsvr32 calls, and AnswerDialogs answers the restore message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aisino.FrmSjbb.plugin.SJBB;
using Aisino.utils;
using Microsoft.Win32;
using RalvoNo.Entity;
using Xunit;

namespace RalvoNo.Tests
{
    /// <summary>
    /// 数据报表: 一键修复, 报表备份/还原, 删除报表. USERPROFILE, read for Java's site list and (through
    /// this assembly's App.config) for the report folder, points at a temporary folder.
    /// </summary>
    public class SjbbTests : IDisposable
    {
        private const string IE = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private const string LAYERS = @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
        /// <summary>
        /// Read in a field initialiser, before the constructor changes USERPROFILE, so Dispose can
        /// put back the real value.
        /// </summary>
        private readonly string oldProfile = Environment.GetEnvironmentVariable("USERPROFILE");
        private readonly string profile = TestSupport.TempDir();
        private readonly string control = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YthCtrl.ocx");
        /// <summary>
        /// The report folder follows the temporary profile, so each test starts with no YthReport
        /// folder. The created keys below are worked out when the class is built, before any fix
        /// runs, so only keys that were absent then get deleted.
        /// </summary>
        private string Reports { get { return Path.Combine(profile, "YthReport"); } }

        // The topmost keys the fixes will create, removed afterwards.
        private readonly string[] created = new[] { IE + @"\ZoneMap\Domains\127.0.0.1", IE + @"\Zones\2", LAYERS }
            .Select(k => TestSupport.TopMissingKey(Registry.CurrentUser, k)).Where(k => k != null).Distinct().ToArray();

        public SjbbTests()
        {
            Environment.SetEnvironmentVariable("USERPROFILE", profile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("USERPROFILE", oldProfile);
            // Removes the control file, so each test starts without it; xUnit builds a new
            // instance, with a new profile, for each test.
            File.Delete(control);
            foreach (string key in created)
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }

        [Fact]
        public void DoFixRepairsEveryItem()
        {
            // The control only has to exist; regsvr32 is a recording program, so the file's
            // contents are never read.
            File.WriteAllText(control, "");
            string security = Path.Combine(profile, "AppData", "LocalLow", "Sun", "Java", "Deployment", "security");
            Directory.CreateDirectory(security);
            // A site that is already listed, so the later check can show that the fix appends and
            // keeps it.
            File.WriteAllText(Path.Combine(security, "exception.sites"), "https://other.example/");
            using (Launches l = new Launches())
            {
                // Named regsvr32 with no extension, placed first on PATH, so the ActiveX fix
                // launches this script.
                l.AddProgram(Path.Combine(l.Dir, "regsvr32"));
                foreach (XFItemType type in Enum.GetValues(typeof(XFItemType)))
                {
                    FixItem item = new FixItem("", "", type);
                    item.doFix();
                    // All three fields are joined into one string, so a failing item names itself.
                    // The trailing space stands for an empty FixErrMsg.
                    Assert.Equal(type + " 已处理 修复成功 ", type + " " + item.Status + " " + item.FixResult + " " + item.FixErrMsg);
                }
                // Only one regsvr32 launch across all the items, with /s and the control's full
                // path.
                Assert.Equal(new[] { "regsvr32 /s " + control }, l.Wait(1));
            }
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(IE + @"\ZoneMap\Domains\127.0.0.1"))
                Assert.Equal(2, k.GetValue("http"));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(IE + @"\Zones\2"))
                Assert.All(new[] { "1001", "1004", "1200", "1201", "1405" }, n => Assert.Equal(0, k.GetValue(n)));
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(LAYERS))
                Assert.Equal("RUNASADMIN", k.GetValue(Application.ExecutablePath));
            // A second run adds the tax hall's address no more; the list's other sites stay.
            Assert.Equal("", YJXFUtils.WPFExecXfCmd(XFItemType.JDK));
            Assert.Equal(new[] { "https://other.example/", new Config().WsbsUrl }, File.ReadAllLines(Path.Combine(security, "exception.sites")));

            // Mono has no Internet cache folder: the clearing itself, on a temporary one.
            string cache = TestSupport.TempDir();
            Directory.CreateDirectory(Path.Combine(cache, "Content.IE5"));
            File.WriteAllText(Path.Combine(cache, "Content.IE5", "a.htm"), "");
            File.WriteAllText(Path.Combine(cache, "b.js"), "");
            // Everything under the folder goes, files in subfolders such as Content.IE5 included.
            YJXFUtils.ClearFolder(cache);
            Assert.Empty(Directory.GetFiles(cache, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void ControlMissingOrRefusedIsAFailure()
        {
            // Without YthCtrl.ocx in BaseDirectory the fix fails, and the message names the full
            // path it looked for.
            FixItem item = new FixItem("修复一体化平台的业务控件", "ACTIVEX", XFItemType.ACTIVEXCTROL_YTH);
            item.doFix();
            Assert.Equal("修复失败", item.FixResult);
            Assert.Equal("未找到控件文件：" + control, item.FixErrMsg);

            File.WriteAllText(control, "");
            using (Launches l = new Launches())
            {
                string regsvr32 = Path.Combine(l.Dir, "regsvr32");
                l.AddProgram(regsvr32);
                // The appended "exit 5" makes the script log and then return 5, which the fix
                // reports as the registration return code.
                File.AppendAllText(regsvr32, "exit 5\n");
                Assert.Equal("控件注册失败，返回码：5", YJXFUtils.WPFExecXfCmd(XFItemType.ACTIVEXCTROL_YTH));
            }
        }

        [Fact]
        public void BackupListsAndRestoresOverChangedReports()
        {
            string drive = TestSupport.TempDir();
            // With no backup folder on the drive the list is null, not empty; the backup itself
            // fails because the profile has no YthReport yet.
            Assert.Null(ReportBackUpAndReduction.WPFInitRecuFileList(drive));
            Assert.Equal("报表备份失败：未找到报表目录" + Reports, ReportBackUpAndReduction.ExecReportBackUp(drive));

            Directory.CreateDirectory(Path.Combine(Reports, "2024"));
            File.WriteAllText(Path.Combine(Reports, "a.xls"), "A");
            File.WriteAllText(Path.Combine(Reports, "2024", "b.xls"), "B");
            string msg = ReportBackUpAndReduction.ExecReportBackUp(drive);
            // Exactly one zip, placed in the drive's YthReportBackup folder, with the file name
            // the success message names.
            FileInfo zip = Assert.Single(ReportBackUpAndReduction.WPFInitRecuFileList(drive));
            Assert.Equal("报表备份成功，备份文件：" + Path.Combine(drive, "YthReportBackup", zip.Name), msg);

            File.WriteAllText(Path.Combine(Reports, "a.xls"), "changed");
            File.Delete(Path.Combine(Reports, "2024", "b.xls"));
            // The restore's message box is answered with OK; restoring puts back a.xls's old text
            // and the deleted b.xls in its subfolder.
            var seen = TestSupport.AnswerDialogs(() => ReportBackUpAndReduction.WPFReportResetOp(drive, zip.Name), DialogResult.OK);
            Assert.Equal(new[] { "提示|报表还原成功，已还原到：" + Reports }, seen);
            Assert.Equal("A", File.ReadAllText(Path.Combine(Reports, "a.xls")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(Reports, "2024", "b.xls")));
        }

        [Fact]
        public void FetchAllReportRefillsAfterDelete()
        {
            Directory.CreateDirectory(Reports);
            File.WriteAllText(Path.Combine(Reports, "a.xls"), "");
            File.WriteAllText(Path.Combine(Reports, "b.xls"), "");
            ReportContainer container = new ReportContainer();
            // Lists every file in the report folder; the order isn't fixed, so the names are
            // sorted before comparing.
            container.FetchAllReport();
            var list = container.ReportFiles;
            Assert.Equal(new[] { "a.xls", "b.xls" }, list.Select(r => r.ReportName).OrderBy(n => n));

            File.Delete(list.Single(r => r.ReportName == "a.xls").LastFullReportFileName);
            container.FetchAllReport();
            // A second fetch refills the same list instance instead of making a new one, and drops
            // the report whose file was deleted.
            Assert.Same(list, container.ReportFiles);
            Assert.Equal("b.xls", Assert.Single(list).ReportName);
        }
    }
}
