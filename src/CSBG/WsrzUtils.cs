/*
 * Starts an installed client program by reading its install folder from the "Path" value of the
 * RzCliNt key under App Paths in HKEY_LOCAL_MACHINE, then launching RzCliNt.exe from that folder
 * through the shell. If the key is missing, or it has no string "Path" value, it shows an error
 * message box instead. The one static method needs no setup.
 */
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;

namespace RalvoNo.CSBG
{
    public class WsrzUtils
    {

        public static void execWsrz()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey subKey = localMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\RzCliNt");
            if (subKey != null)
            {
                //得到RzCliNt.exe的绝对路径。
                string path = subKey.GetValue("Path") as string;
                if (path != null) {
                    // The file name is joined to the folder with a backslash, so a Path of C:\Rz
                    // gives C:\Rz\RzCliNt.exe.
                    string str = path + @"\RzCliNt.exe";

                    ProcessStartInfo prs = new ProcessStartInfo()
                    {
                        FileName = str,
                        Arguments = "",
                        UseShellExecute = true,
                        WindowStyle = ProcessWindowStyle.Normal,
                    };

                    // Process.Start returns once the process is launched and does not wait for the
                    // client to exit.
                    Process.Start(prs);
                } else {
                    MessageBox.Show("启动网上认证程序失败！", "错误");
                }
            }
            else
            {
                MessageBox.Show("未安装网上认证程序，请联系000000！", "错误");
            }
        }
    }
}
