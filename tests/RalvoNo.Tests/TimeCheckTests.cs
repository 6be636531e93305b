using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using RalvoNo.Entity;
using Xunit;

namespace RalvoNo.Tests
{
    public class TimeCheckTests
    {
        // A TIME (RFC 868) server on 127.0.0.1:37 that answers one client with the given time, then stops.
        static Task Serve(DateTime utc, out TcpListener l)
        {
            var srv = l = new TcpListener(IPAddress.Loopback, 37);
            srv.Start();
            uint secs = (uint)(utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            return Task.Run(() =>
            {
                using (var c = srv.AcceptTcpClient())
                    c.GetStream().Write(new[] { (byte)(secs >> 24), (byte)(secs >> 16), (byte)(secs >> 8), (byte)secs }, 0, 4);
                srv.Stop();
            });
        }

        static string Check(DateTime? served)
        {
            var item = new TcpCheckItem("系统时间检测", "未检测", "127.0.0.1", "37");
            TcpListener l = null;
            Task t = served.HasValue ? Serve(served.Value, out l) : null;
            try { item.DoCheck(); t?.Wait(5000); }
            finally { l?.Stop(); }
            return item.Status;
        }

        [Fact]
        public void CurrentTimeShowsNoDifferenceBeyondASecond()
        {
            // The protocol has whole seconds; the served time is rounded to the nearest one, so the clocks
            // differ by a fraction of a second, which is 正常.
            Assert.Equal("正常", Check(DateTime.UtcNow.AddMilliseconds(500)));
        }

        [Fact]
        public void TimeADayBehindShowsOneDay()
        {
            // The server sends whole seconds (rounded down), so a day behind reads 1天, a day ahead 0天23小时….
            Assert.StartsWith("时间差:1天", Check(DateTime.UtcNow.AddDays(-1)));
        }

        [Fact]
        public void NoServerShowsTheWarning()
        {
            Assert.Contains("获取网络时间异常，请自行检查本地时间是否准确", Check(null));
        }
    }
}
