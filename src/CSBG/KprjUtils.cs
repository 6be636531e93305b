using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;

namespace RalvoNo.CSBG
{
    public class KprjUtils
    {
        /// <summary>
        /// 启动开票软件：its folder is read from its App Paths registry key (as WsrzUtils finds
        /// RzCliNt), and Kprj.exe is appended. True when started; a missing key means the program
        /// is not installed.
        /// </summary>
        public static bool OpenKprj()
        {
            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Kprj");
            if (subKey == null)
            {
                MessageBox.Show("未安装开票软件，请联系000000！", "错误");
                return false;
            }
            //得到Kprj.exe的绝对路径。
            string path = subKey.GetValue("Path") as string;
            if (path == null)
            {
                MessageBox.Show("启动开票软件失败！", "错误");
                return false;
            }
            ProcessStartInfo prs = new ProcessStartInfo()
            {
                FileName = path + @"\Kprj.exe",
                Arguments = "",
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Normal,
            };
            // Process.Start throws if no executable exists at the built path.
            Process.Start(prs);
            return true;
        }
    }
}
