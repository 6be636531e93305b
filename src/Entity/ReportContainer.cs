/*
 * Lists the files in the configured report folder as ReportEntity rows. The same list is refilled
 * in place, so bindings keep the same reference.
 */
using System.Collections.Generic;
using System.IO;
using Aisino.FrmSjbb.plugin.SJBB;

namespace RalvoNo.Entity
{
    /// <summary>
    /// 报表目录下的报表文件。
    /// </summary>
    public class ReportContainer
    {
        private List<ReportEntity> reportFiles = new List<ReportEntity>();

        /// <summary>
        /// 同一个列表，每次FetchAllReport重新填充，绑定它的列表刷新即可。
        /// </summary>
        public List<ReportEntity> ReportFiles
        {
            get { return reportFiles; }
        }

        public void FetchAllReport()
        {
            // The list is cleared first, so a missing folder leaves it empty rather than stale.
            reportFiles.Clear();
            DirectoryInfo dir = new DirectoryInfo(ReportBackUpAndReduction.ReportDir);
            if (!dir.Exists)
            {
                return;
            }
            // Only files directly in the folder are listed; subfolders are not searched.
            foreach (FileInfo file in dir.GetFiles())
            {
                reportFiles.Add(new ReportEntity
                {
                    ReportName = file.Name,
                    LastAccessTime = file.LastAccessTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    LastFullReportFileName = file.FullName
                });
            }
        }
    }
}
