using System.IO;

namespace RalvoNo
{
    /// <summary>
    /// 联系我们：显示ythHelper.ini中ContactUrl的联系页面。
    /// </summary>
    public class frmofficeContact : WebContent
    {
        public frmofficeContact()
        {
            this.Text = "联系我们";
            string url = new RalvoNo.Utils.IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini")).ReadString("sysconfig", "ContactUrl", "");
            // 窗口显示后再打开页面。
            this.Shown += (s, e) => this.gotoUrl(url);
        }
    }
}
