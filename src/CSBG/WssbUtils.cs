/*
 * Opens the online tax service in its default handler. Logged-in users who are not tourists get
 * the integrated service hall URL with their ReqSbCode as userid; tourists get the plain service
 * URL.
 */
using System.Diagnostics;
using BaseFrmInterf;

namespace RalvoNo.CSBG
{
    public class WssbUtils
    {

        public static void execWssb()
        {
            if (!LoginInfoBean.GetInstance().IsTourist)
            {
                // 判断是不是游客，不是游客访问自动登录
                string url = Constants.YTH_BSDT_URL + "?userid=" + LoginInfoBean.GetInstance().ReqSbCode;
                Process.Start(url); 
            }
            else
            {
                Process.Start(Constants.WSBS_URL);
            }


        }

    }
}
