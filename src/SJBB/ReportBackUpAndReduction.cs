/*
 * Backs the report folder up to a zip named by timestamp, in a backup folder on the chosen drive.
 * It also lists those zips and extracts a chosen one back over the report folder. Both folder
 * settings are read from configuration on every call. The WPF-facing methods report results in a
 * message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using RalvoNo;

namespace Aisino.FrmSjbb.plugin.SJBB
{
    /// <summary>
    /// 报表备份与还原：报表目录打包成zip，放在所选磁盘的备份目录下。
    /// 报表目录(ReportDir)与备份目录名(BackupDirName)取自程序配置文件的report节。
    /// </summary>
    public class ReportBackUpAndReduction
    {
        /// <summary>
        /// 报表目录，可含环境变量。
        /// </summary>
        internal static string ReportDir
        {
            // Expanded each time it is read, so environment variables resolve for the current
            // user.
            get { return Environment.ExpandEnvironmentVariables(CommonUtils.GetReportConfig("ReportDir")); }
        }

        private static string BackupDir(string drive)
        {
            // Path.Combine joins the drive and the folder name. A drive of D:\ with a folder name
            // of Bak gives D:\Bak.
            return Path.Combine(drive, CommonUtils.GetReportConfig("BackupDirName"));
        }

        /// <summary>
        /// 备份报表到所选磁盘，进度条置满并提示结果。
        /// </summary>
        public static void WPFExecReportBackUpOp(string drive, System.Windows.Controls.ProgressBar bar)
        {
            string msg = ExecReportBackUp(drive);
            // The backup has already finished synchronously, so the bar jumps straight to full,
            // even on failure.
            bar.Value = bar.Maximum;
            System.Windows.Forms.MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// 报表目录打包为"yyyyMMddHHmmss.zip"，返回提示信息。
        /// </summary>
        internal static string ExecReportBackUp(string drive)
        {
            string reportDir = ReportDir;
            if (!Directory.Exists(reportDir))
            {
                // 不留下空的备份文件
                return "报表备份失败：未找到报表目录" + reportDir;
            }
            try
            {
                string dir = BackupDir(drive);
                Directory.CreateDirectory(dir);
                // Names are unique only to the second. A second backup in the same second makes
                // CreateFromDirectory throw because the file exists, and that becomes a failure
                // message.
                string zipFile = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
                // This overload stores the folder's contents without the folder itself, so restore
                // extracts entries straight into ReportDir.
                ZipFile.CreateFromDirectory(reportDir, zipFile);
                return "报表备份成功，备份文件：" + zipFile;
            }
            catch (Exception ex)
            {
                return "报表备份失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 所选磁盘备份目录下的备份文件，没有备份目录时为null。
        /// </summary>
        public static List<FileInfo> WPFInitRecuFileList(string drive)
        {
            DirectoryInfo dir = new DirectoryInfo(BackupDir(drive));
            if (!dir.Exists)
            {
                return null;
            }
            // An existing but empty backup folder gives an empty list, not null. Only top-level
            // zip files are returned.
            return dir.GetFiles("*.zip").ToList();
        }

        /// <summary>
        /// 把备份解压覆盖到报表目录，并提示结果。
        /// </summary>
        public static void WPFReportResetOp(string drive, string fileName)
        {
            string msg;
            try
            {
                string reportDir = ReportDir;
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(BackupDir(drive), fileName)))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string target = Path.Combine(reportDir, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // Entries with an empty Name are folder entries, so only their directory
                        // is created.
                        if (entry.Name != "")
                        {
                            // Existing files are overwritten. Files in the report folder that the
                            // archive does not contain stay in place.
                            entry.ExtractToFile(target, true);
                        }
                    }
                }
                msg = "报表还原成功，已还原到：" + reportDir;
            }
            catch (Exception ex)
            {
                msg = "报表还原失败：" + ex.Message;
            }
            System.Windows.Forms.MessageBox.Show(msg, "提示");
        }
    }
}
