/*
 * Applies one-click repair items chosen by XFItemType. The items clear the IE cache, write
 * per-user IE zone settings, register the platform control with regsvr32, set a compatibility flag
 * for this program and add a site to Java's exception list. ForseShowTrustWnd asks for consent
 * first. WPFExecXfCmd then runs one item per call and turns any exception into the returned
 * message, so callers check the return value instead of catching.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aisino.utils;
using Microsoft.Win32;

namespace Aisino.FrmSjbb.plugin.SJBB
{
    /// <summary>
    /// 一键修复：IE、控件、兼容性与Java的设置。
    /// </summary>
    public class YJXFUtils
    {
        /// <summary>
        /// All IE settings are written under HKEY_CURRENT_USER, so they affect only the current
        /// Windows user.
        /// </summary>
        private const string IE_SETTINGS = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        /// <summary>
        /// 告知用户修复将改动的内容，确定时返回true。
        /// </summary>
        public static bool ForseShowTrustWnd()
        {
            string msg = "一键修复将对本机做以下修改：\n"
                + "1. 清空IE缓存；\n"
                + "2. 将企业一体化平台地址加入IE受信任站点；\n"
                + "3. 启用受信任站点的ActiveX控件；\n"
                + "4. 注册一体化平台业务控件；\n"
                + "5. 设置本程序以管理员身份运行（兼容性）；\n"
                + "6. 将网上办税平台地址加入Java例外站点列表。\n"
                + "是否继续？";
            // Cancel and closing the box both return false.
            return MessageBox.Show(msg, "一键修复", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// 执行一项修复：成功返回""，否则返回失败原因。
        /// </summary>
        public static string WPFExecXfCmd(XFItemType type)
        {
            try
            {
                switch (type)
                {
                    case XFItemType.IE_CLEAR_CACHE:
                        // ClearFolder skips locked or protected files, so this case reports
                        // success even when some files remain.
                        ClearFolder(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache));
                        return "";
                    case XFItemType.IE_TRUSTED_SITE:
                        // A YthUrl that is not an absolute URI makes the constructor throw, and
                        // the catch below returns the message.
                        Uri ythUri = new Uri(new Config().YthUrl);
                        // One key is made per host, with a value named after the scheme. Other
                        // schemes for the same host are not touched.
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(IE_SETTINGS + @"\ZoneMap\Domains\" + ythUri.Host))
                        {
                            // 2 = 受信任的站点区域
                            key.SetValue(ythUri.Scheme, 2, RegistryValueKind.DWord);
                        }
                        return "";
                    case XFItemType.IE_ACTIVEX_SET:
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(IE_SETTINGS + @"\Zones\2"))
                        {
                            // 运行ActiveX、下载签名控件、脚本控件等，0 = 启用
                            foreach (string action in new[] { "1001", "1004", "1200", "1201", "1405" })
                            {
                                key.SetValue(action, 0, RegistryValueKind.DWord);
                            }
                        }
                        return "";
                    case XFItemType.ACTIVEXCTROL_YTH:
                        return RegisterYthControl();
                    case XFItemType.WIN7COMPATIBLEMODE:
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers"))
                        {
                            // The value name is the full path of the running executable, so the
                            // flag applies only to the program at that exact path.
                            key.SetValue(Application.ExecutablePath, "RUNASADMIN");
                        }
                        return "";
                    case XFItemType.JDK:
                        AddJavaExceptionSite(RalvoNo.Constants.WSBS_URL);
                        return "";
                }
                // Reached only for a value outside the handled members, such as an integer cast to
                // XFItemType.
                return "未知的修复项";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 删除目录下的全部文件，正在使用的文件跳过。
        /// </summary>
        internal static void ClearFolder(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            // Files in subfolders are deleted too, but the folders themselves are kept.
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// 用regsvr32注册程序目录下的平台控件（文件名见ythHelper.ini的YthControl）。
        /// </summary>
        private static string RegisterYthControl()
        {
            string name = new Config().YthControl;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            // With an empty name, Path.Combine returns the program folder, and that path is
            // reported as not found.
            if (name == "" || !File.Exists(file))
            {
                return "未找到控件文件：" + file;
            }
            // /s silences regsvr32's dialogs, and the quotes keep paths with spaces in one piece.
            ProcessStartInfo info = new ProcessStartInfo("regsvr32", "/s \"" + file + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(info))
            {
                // Blocks the caller until regsvr32 exits. Any exit code other than 0 is returned
                // in the message.
                process.WaitForExit();
                return process.ExitCode == 0 ? "" : "控件注册失败，返回码：" + process.ExitCode;
            }
        }

        /// <summary>
        /// 把地址加入用户目录下Java的exception.sites，已有时不重复添加。
        /// </summary>
        private static void AddJavaExceptionSite(string url)
        {
            // %USERPROFILE% 即用户目录
            string dir = Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "AppData", "LocalLow", "Sun", "Java", "Deployment", "security");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "exception.sites");
            List<string> sites = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
            // Lines are trimmed but compared exactly and case-sensitively, so a different case or
            // a trailing slash adds a second entry.
            if (!sites.Any(s => s.Trim() == url))
            {
                sites.Add(url);
                // The file is rewritten with the existing lines in order and the new address last.
                File.WriteAllLines(file, sites);
            }
        }
    }
}
