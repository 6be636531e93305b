/*
 * Starts a locally installed client whose executable path is taken from the default value of the
 * IMMain\DefaultIcon key under HKEY_CLASSES_ROOT. When no path is found or the launch fails,
 * downLoadSoft asks the user and, on OK, opens the client's download page.
 */
using System;
using Aisino.FrmSjbb.plugin;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
namespace RalvoNo.KFZX
{
    class Jstx
    {
        /// <summary>
        /// 签约用户端下载链接
        /// </summary>
        private static void downLoadSoft(){
            DialogResult res = MessageBox.Show("检测到本计算机没有安装【Contoso在线服务平台客户端】，点击“确定”下载。", "下载【Contoso在线服务平台客户端】", MessageBoxButtons.OKCancel);
            if (res == DialogResult.OK)
            {
                Process.Start("http://www.service-portal.example/fwzx/cpzx_zxfwpt.html");
            }
        }

        public static void OpenJstx()
        {
            string execPath = string.Empty;
            try
            {
                using (RegistryKey subRegKey = Registry.ClassesRoot.OpenSubKey("IMMain\\DefaultIcon"))
                if (subRegKey != null)
                {
                    object value = subRegKey.GetValue("");
                    if (value != null)
                    {
                        // An icon entry has the form path,index, so only the part before the first
                        // comma is kept; for example, C:\App\im.exe,0 gives C:\App\im.exe.
                        execPath = value.ToString().Split(',')[0];
                    }
                }
            }
            catch (Exception)
            {
            }

            // A missing key, an empty value or a registry error all leave execPath empty and lead
            // to the download prompt.
            if (string.IsNullOrEmpty(execPath))
            {
                downLoadSoft();
                return;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = execPath;
                startInfo.Arguments = "";
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                //调用exe文件
                Process.Start(startInfo);
            }
            catch (Exception)
            {
                downLoadSoft();
            }
            return;
        }
    }
}
