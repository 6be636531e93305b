// Placeholder until issue 5 lands: signatures only.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aisino.FrmSjbb.plugin.SJBB
{
    public enum XFItemType { IE_CLEAR_CACHE, IE_TRUSTED_SITE, IE_ACTIVEX_SET, ACTIVEXCTROL_YTH, WIN7COMPATIBLEMODE, JDK }

    public class YJXFUtils
    {
        public static bool ForseShowTrustWnd() { throw new NotImplementedException(); }
        public static string WFPExecXfCmd(XFItemType type) { throw new NotImplementedException(); }
    }

    public class ReportBackUpAndReduction
    {
        public static void WPFExecReportBackUpOp(string drive, System.Windows.Controls.ProgressBar bar) { throw new NotImplementedException(); }
        public static List<FileInfo> WPFInitRecuFileList(string drive) { throw new NotImplementedException(); }
        public static void WPFReportResetOp(string drive, string fileName) { throw new NotImplementedException(); }
    }
}

namespace RalvoNo.Entity
{
    public class RecuFileEntity
    {
        public RecuFileEntity(string fileName, string modifyDate, string fromDiskDir) { }
        public string FileName { get; set; }
        public string ModifyDate { get; set; }
        public string FromDiskDir { get; set; }
    }

    public class ReportEntity
    {
        public string ReportName { get; set; }
        public string LastAccessTime { get; set; }
        public string LastFullReportFileName { get; set; }
    }

    public class ReportContainer
    {
        public List<ReportEntity> ReportFiles { get; set; }
        public void FetchAllReport() { throw new NotImplementedException(); }
    }
}
