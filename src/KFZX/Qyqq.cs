/*
 * Opens the address from the QyqqUrl setting in Internet Explorer; nothing is checked or returned.
 */
using System.Diagnostics;

namespace RalvoNo.KFZX
{
    class Qyqq
    {
        /// <summary>
        /// 企业QQ：在IE中打开ythHelper.ini的QyqqUrl。
        /// </summary>
        public static void OpenQyqq()
        {
            string url = new Aisino.utils.Config().QyqqUrl;
            Process.Start("IEXPLORE.EXE", url);
        }
    }
}
