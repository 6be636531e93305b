/*
 * Exposes settings from the sysconfig section of ythHelper.ini as read-only properties. Each
 * getter calls IniFiles.ReadString again, so changes to the file show up on the next read. A
 * missing key gives an empty string, except for RefreshRate.
 */
using System.IO;
using RalvoNo.Utils;

namespace Aisino.utils
{
    /// <summary>
    /// 用户配置：ythHelper.ini（工作目录）的sysconfig节。
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The path is fixed from the working directory at construction, not from the exe's folder,
        /// so a process started elsewhere reads a different file or none, and then gets the
        /// defaults.
        /// </summary>
        private IniFiles iniFile = new IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini"));

        /// <summary>
        /// 公告轮询间隔（秒），缺省或非数字时为60。
        /// </summary>
        public int RefreshRate
        {
            get
            {
                int rate;
                // A value such as "30s" fails the parse and gives 60; zero and negative numbers
                // pass through unchanged.
                return int.TryParse(iniFile.ReadString("sysconfig", "RefreshRate", "60"), out rate) ? rate : 60;
            }
        }

        //一体化平台地址
        public string YthUrl
        {
            get { return iniFile.ReadString("sysconfig", "YthUrl", ""); }
        }

        //重置密码地址
        public string ResetPassUrl
        {
            get { return iniFile.ReadString("sysconfig", "ResetPassUrl", ""); }
        }

        //网上综合办税地址
        public string WsbsUrl
        {
            get { return iniFile.ReadString("sysconfig", "WsbsUrl", ""); }
        }

        //发票查询地址
        public string FpcxUrl
        {
            get { return iniFile.ReadString("sysconfig", "FpcxUrl", ""); }
        }

        //企业QQ地址
        public string QyqqUrl
        {
            get { return iniFile.ReadString("sysconfig", "QyqqUrl", ""); }
        }

        //联系我们地址
        public string ContactUrl
        {
            get { return iniFile.ReadString("sysconfig", "ContactUrl", ""); }
        }

        //时间服务器地址
        public string TimeServer
        {
            get { return iniFile.ReadString("sysconfig", "TimeServer", ""); }
        }

        //一体化平台业务控件的文件名
        public string YthControl
        {
            get { return iniFile.ReadString("sysconfig", "YthControl", ""); }
        }
    }
}
