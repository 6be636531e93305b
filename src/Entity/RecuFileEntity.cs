/*
 * One row of the restore list: a backup file's name, its modification date already as text, and
 * the drive folder it was found on.
 */
namespace RalvoNo.Entity
{
    /// <summary>
    /// 还原列表的一行：备份文件名、日期及所在磁盘。
    /// </summary>
    public class RecuFileEntity
    {
        public string FileName { get; set; }
        public string ModifyDate { get; set; }
        public string FromDiskDir { get; set; }

        public RecuFileEntity(string fileName, string modifyDate, string fromDiskDir)
        {
            this.FileName = fileName;
            this.ModifyDate = modifyDate;
            this.FromDiskDir = fromDiskDir;
        }
    }
}
