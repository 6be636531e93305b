using System.IO;
using RalvoNo.Utils;

namespace Aisino.utils
{
    /// <summary>
    /// 用户配置：ythHelper.ini（工作目录）的sysconfig节。
    /// </summary>
    public class Config
    {
        private IniFiles iniFile = new IniFiles(Path.Combine(Directory.GetCurrentDirectory(), "ythHelper.ini"));

        /// <summary>
        /// 公告轮询间隔（秒），缺省或非数字时为60。
        /// </summary>
        public int RefreshRate
        {
            get
            {
                int rate;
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
    }
}
