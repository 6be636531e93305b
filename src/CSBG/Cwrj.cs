/*
 * Opens the A3 or A6 address configured in ythHelper.ini in Internet Explorer when a reachability
 * check on it succeeds, and otherwise falls back to a download: A3 through an FTP download dialog,
 * A6 through a fixed web page. Both entry points share one static ini reader.
 */
using Aisino.FrmSjbb.plugin;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RalvoNo.CSBG
{
    class Cwrj
    {
        /// <summary>
        /// The path is resolved against the working directory when the class is first used, so a
        /// later change of directory does not move the file.
        /// </summary>
        private static RalvoNo.Utils.IniFiles iniFile = new Utils.IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini"));
        //用友下载地址
        private static string A3DownloadUrl = @"http://www.downloads.example/index.php/gongjuruanjian-view-id-31.html";
        private static string A6DownloadUrl = @"http://www.downloads.example/index.php/gongjuruanjian-view-id-32.html";
        public static void gotoA3()
        {
            string a3Url = iniFile.ReadString("sysconfig", "A3URL", "");
            if (CommonUtils.pingUrlSuccess(a3Url))
            {
                System.Diagnostics.Process.Start("IEXPLORE.EXE", a3Url);
            }
            else
            {
                Aisino.utils.FTP ftp = new Aisino.utils.FTP();
                string remoteDir = "财税服务平台\\download\\";
                ftp.showDownload("0002", remoteDir);
            }
        }
        public static void gotoA6()
        {
            string a6Url = iniFile.ReadString("sysconfig", "A6URL", "");
            if (CommonUtils.pingUrlSuccess(a6Url))
            {
                System.Diagnostics.Process.Start("IEXPLORE.EXE", a6Url);
            }
            else
            {
                System.Diagnostics.Process.Start("IEXPLORE.EXE", A6DownloadUrl);
            }
        }
    }
}
