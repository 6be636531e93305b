namespace RalvoNo
{
    /// <summary>
    /// 发票查询：a WebContent on the invoice query page, whose address is FpcxUrl in ythHelper.ini.
    /// </summary>
    public class frmFpcx : WebContent
    {
        public frmFpcx()
        {
            this.Text = "发票查询";
            string url = new Aisino.utils.Config().FpcxUrl;
            // 窗口显示后再打开页面。
            this.Shown += (s, e) => this.gotoUrl(url);
        }
    }
}
