/*
 * Row data for a report file: its name, its last access time as text, and its full path.
 */
namespace RalvoNo.Entity
{
    /// <summary>
    /// 删除报表列表的一行。
    /// </summary>
    public class ReportEntity
    {
        public string ReportName { get; set; }
        public string LastAccessTime { get; set; }
        public string LastFullReportFileName { get; set; }
    }
}
