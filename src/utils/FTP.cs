using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using RalvoNo.Utils;

namespace Aisino.utils
{
    /// <summary>
    /// 文件下载：fetches a file from the FTP server in ythHelper.ini (FtpUrl, FtpUser, FtpPassword)
    /// into the download folder beside the exe, and opens it.
    /// </summary>
    public class FTP
    {
        private IniFiles iniFile = new IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini"));

        /// <summary>
        /// code names the file in the [download] section; remoteDir is its folder on the server,
        /// written with backslashes. A failure shows its reason.
        /// </summary>
        public void showDownload(string code, string remoteDir)
        {
            string fileName = iniFile.ReadString("download", code, "");
            if (fileName == "")
            {
                MessageBox.Show("未找到编号为" + code + "的下载文件！", "下载失败");
                return;
            }
            string url = iniFile.ReadString("sysconfig", "FtpUrl", "").TrimEnd('/') + "/"
                + remoteDir.Replace('\\', '/').Trim('/') + "/" + fileName;
            string localFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "download", fileName);
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.Credentials = new NetworkCredential(iniFile.ReadString("sysconfig", "FtpUser", ""),
                    iniFile.ReadString("sysconfig", "FtpPassword", ""));
                using (WebResponse response = request.GetResponse())
                using (Stream remote = response.GetResponseStream())
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                    using (FileStream local = File.Create(localFile))
                    {
                        remote.CopyTo(local);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载" + fileName + "失败：" + ex.Message, "下载失败");
                return;
            }
            try
            {
                // 打开下载的文件
                Process.Start(localFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show("文件已保存到" + localFile + "，但无法打开：" + ex.Message, "打开失败");
            }
        }
    }
}
