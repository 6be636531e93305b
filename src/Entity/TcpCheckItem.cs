/*
 * Compares the local clock with a server using the TCP Time protocol on port 37 and stores the
 * outcome in Status. DoCheck sends AccessIp to CheckTimeSyncResult. An empty answer becomes 正常;
 * any other text is shown after 时间差:. DateDiff formats the gap between two DateTimes in the same
 * day, hour, minute and second text.
 */
using System;
using System.Net.Sockets;

namespace RalvoNo.Entity
{
    public class TcpCheckItem :CheckItem
    {
        /// <summary>
        /// Returns null if anything inside throws. For example, a gap of 90061 seconds gives
        /// 1天1小时1分钟1秒.
        /// </summary>
        private string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {

            string dateDiff = null;
            try
            {
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                // Duration makes the gap non-negative, so the order of the two arguments does not
                // matter.
                TimeSpan ts = ts1.Subtract(ts2).Duration();
                dateDiff = ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟" + ts.Seconds.ToString() + "秒";
            }
            catch
            {

            }
            return dateDiff;

        }


        private string CheckTimeSyncResult(string ip)
        {
            TcpClient tcpc = null;
            try
            {
                tcpc = new TcpClient(); //根据NISTaddress和NISTport定义连接点
                tcpc.Connect(ip, 37); //使用TCP连接
                NetworkStream ns = tcpc.GetStream(); //创建一个网络流
                // ReadBytes reads until it has four bytes or the stream ends; a short answer fails at
                // rdate[3] below and gives the warning.
                byte[] rdate = new System.IO.BinaryReader(ns).ReadBytes(4);  //读数据，返回32位时间值
                tcpc.Close(); //关闭连接
                //计算1900年1月1日到读出的时间值的秒数
                uint t1900 = ((uint)rdate[0] << 24) + ((uint)rdate[1] << 16) + ((uint)rdate[2] << 8) + (uint)rdate[3];
                //定义NIST时间的起始点1900年1月1日
                DateTime dt = new DateTime(1900, 1, 1, 0, 0, 0,0);
                // ToLocalTime treats a DateTime of unspecified kind as UTC, so the server's UTC
                // seconds become local time before they are compared with DateTime.Now.
                dt = dt.AddSeconds(t1900).ToLocalTime();//计算标准时间并转换成本地时间
                //获取本机系统时间
                DateTime dtNow = DateTime.Now;
                TimeSpan tsNow = new TimeSpan(dtNow.Ticks);
                TimeSpan tsDate = new TimeSpan(dt.Ticks);
                // The gap is absolute, so a clock 75 seconds ahead or behind gives the same
                // 0天0小时1分钟15秒.
                TimeSpan ts = tsDate.Subtract(tsNow).Duration();
                // Empty when the clocks agree within the protocol's whole second. Any failure returns
                // the warning text instead, which DoCheck shows after "时间差:".
                if (ts.TotalSeconds >= 1)
                 return ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟" + ts.Seconds.ToString() + "秒";
                else
                    return "";
            }
            catch (System.Exception)
            {
                return "获取网络时间异常，请自行检查本地时间是否准确";
            }
            finally
            {
                // Runs on every path, so the socket is released even when connecting, reading or
                // parsing throws.
                if (tcpc != null) tcpc.Close();
            }
        }

        public TcpCheckItem(string ACheckName,string AStatus, string AccessIp, string AAccessPort):
            base(ACheckName,AStatus,AccessIp,AAccessPort)
        {
        }

        public override void DoCheck()
        {
            string timeDiff  = CheckTimeSyncResult(this.AccessIp);
            if (timeDiff != "")
            {
                this.Status = "时间差:" + timeDiff;
            }
            else
            {
                this.Status = "正常";
            }
        }
    }
}
