using System.Diagnostics;
using System.IO;

namespace RalvoNo.KFZX
{
    class Qyqq
    {
        /// <summary>
        /// 企业QQ：在IE中打开ythHelper.ini的QyqqUrl。
        /// </summary>
        public static void OpenQyqq()
        {
            string url = new RalvoNo.Utils.IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini")).ReadString("sysconfig", "QyqqUrl", "");
            Process.Start("IEXPLORE.EXE", url);
        }
    }
}
