/*
 * A web window titled for contact that reads ContactUrl from Config when it is built and navigates
 * there once it is shown.
 */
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
            string url = new Aisino.utils.Config().ContactUrl;
            // 窗口显示后再打开页面。
            this.Shown += (s, e) => this.gotoUrl(url);
        }
    }
}
