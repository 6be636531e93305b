/*
 * Static helpers for the local machine: one checks whether a TCP port already has a listener, one
 * probes a URL by requesting it, one deletes named shortcut files from the user and all-users
 * desktops, and one reads a key from the "report" configuration section. The methods share no
 * state and can be called in any order.
 */
using System;
using System.Net.NetworkInformation;
using System.Net;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;

namespace RalvoNo
{
    class CommonUtils
    {
        /// <summary>
        /// 判断端口是否被占用
        /// </summary>
        /// <param name="port">端口地址</param>
        /// <returns></returns>
        public static bool PortInUse(int port)
        {
            bool inUse = false;

            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            // Only endpoints in the listening state are returned, on any local address. Outgoing
            // TCP connections and UDP ports on the same number do not count as in use.
            IPEndPoint[] ipEndPoints = ipProperties.GetActiveTcpListeners();
            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }
            return inUse;
        }

        public static bool pingUrlSuccess(string AURL)
        {
            try
            {
                // True only if a response arrives. An invalid URL, a failed connection or an HTTP
                // error status makes WebRequest throw, and the catch turns that into false.
                WebRequest myWebRequest = WebRequest.Create(AURL);
                WebResponse myWebResponse = myWebRequest.GetResponse();
                // Closing the response releases its connection.
                myWebResponse.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除指定名称快捷方式
        /// </summary>
        /// <param name="shotcutName">快捷方式名称</param>
        /// <returns></returns>
        public static bool deleteShotCut(string shotcutName)
        {
            string desktopDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//获取桌面文件存放路径
            // AllDirectories also searches subfolders, so matching shortcuts nested there are
            // deleted too. Exceptions from GetFiles or Delete are not caught here.
            string[] fileList = Directory.GetFiles(desktopDir, "*.lnk", SearchOption.AllDirectories);
            string[] urlFileList = Directory.GetFiles(desktopDir, "*.url", SearchOption.AllDirectories);


            string commonDesktopDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDesktopDirectory);//获取桌面文件存放的公共目录
            string[] bjb_fileList = Directory.GetFiles(commonDesktopDir, "*.lnk", SearchOption.AllDirectories);
            string[] bjb_urlFileList = Directory.GetFiles(commonDesktopDir, "*.url", SearchOption.AllDirectories);

            foreach (var file in fileList)//用户目录下的快捷方式
            {
                String f_name = Path.GetFileNameWithoutExtension(file);//去掉文件名中扩展名后的文件名部分
                // The match is exact and case-sensitive on the name without its extension, so
                // "Foo" removes Foo.lnk and Foo.url but not foo.lnk.
                if (f_name == shotcutName)
                {
                    File.Delete(file);
                }
            }
            foreach (var file in bjb_fileList)//公共目录下的快捷方式
            {
                String f_name = Path.GetFileNameWithoutExtension(file);//去掉文件名中扩展名后的文件名部分
                if (f_name == shotcutName)//比较两个string字符串的值是否相等
                {
                    File.Delete(file);
                }
            }
            foreach (var file in urlFileList)//用户目录下的快捷方式连接文件
            {
                String f_name = Path.GetFileNameWithoutExtension(file);//去掉文件名中扩展名后的文件名部分
                if (f_name == shotcutName)//比较两个string字符串的值是否相等
                {
                    File.Delete(file);
                }
            }
            foreach (var file in bjb_urlFileList)//公共目录下的快捷方式连接文档
            {
                String f_name = Path.GetFileNameWithoutExtension(file);//去掉文件名中扩展名后的文件名部分
                if (f_name == shotcutName)//比较两个string字符串的值是否相等
                {
                    File.Delete(file);
                }
            }
            // Returns true whether or not any file matched.
            return true;
        }
        /// <summary>
        /// 读取配置文件（默认是Exe文件同名的config文件）中
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static String GetReportConfig(String strKey)
        {
            // The cast succeeds only if the section's handler produces a NameValueCollection. A
            // key that is not in the section yields null.
            NameValueCollection configurationAppSettings = (NameValueCollection)ConfigurationManager.GetSection("report");
            return configurationAppSettings[strKey];
        }
    }

}
