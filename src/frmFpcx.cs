using System.IO;
using System.Windows.Forms;

namespace RalvoNo
{
    /// <summary>
    /// 发票查询：a WebContent on the invoice query page, whose address is FpcxUrl in ythHelper.ini.
    /// The page is asked for here; the caller shows the window.
    /// </summary>
    public class frmFpcx : WebContent
    {
        public frmFpcx()
        {
            string url = new RalvoNo.Utils.IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini")).ReadString("sysconfig", "FpcxUrl", "");
            this.Text = "发票查询";
            ((WebBrowser)this.Controls["webBrowserContent"]).Navigate(url);
        }
    }
}
