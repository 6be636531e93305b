/*
 * A WPF page whose one working action opens a web address in Internet Explorer. The address starts
 * from a fixed base URL. It ends in /index for a tourist login, or in /ythlogin with the current
 * user id as a query value for a real login. Page_Loaded queues the empty DoShow on the page's
 * dispatcher, and the navigation handlers are empty. ConvertExtendedASCII is a separate private
 * helper that turns non-ASCII characters into numeric character references.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Diagnostics;
using BaseFrmInterf;

namespace RalvoNo
{
    /// <summary>
    /// PageNsrxt.xaml 的交互逻辑
    /// </summary>
    public partial class PageNsrxt : Page
    {
        public PageNsrxt()
        {
            InitializeComponent();
        }
        private delegate void ShowNsrxxWorkDelegate();
        private ShowNsrxxWorkDelegate showNsrxxWorkHandle;

        private void btnLoginXt_Click(object sender, RoutedEventArgs e)
        {
            string urlPath = "http://wlkp.tax-service.example:8083/nsrxt/school";
            // LoginInfoBean is read as a singleton, so the choice follows whatever login state
            // that shared instance holds at click time.
            if (LoginInfoBean.GetInstance().IsTourist)
            {
                urlPath += "/index";
            }
            else
            {
                // The user id is percent-escaped, so "A B" becomes "A%20B". A null id is sent as
                // an empty value, giving "...?nsrsbh=".
                urlPath = urlPath + "/ythlogin?nsrsbh="+ Uri.EscapeDataString(LoginInfoBean.GetInstance().UserId ?? "");
            }
            // Windows resolves IEXPLORE.EXE by name and passes the URL as its argument; the call
            // does not wait for the browser.
            Process.Start("IEXPLORE.EXE", urlPath);
            return;
        }

        /// <summary>
        /// The method works on UTF-16 code units, so a character above U+FFFF produces two
        /// references. For example, "a中" gives "a&amp;#20013;" because 中 is code 20013.
        /// </summary>
        private static string ConvertExtendedASCII(string HTML)
        {
            string outputString = "";
            char[] p = HTML.ToCharArray();

            foreach (char c in p)
            {
                if (System.Convert.ToInt32(c) > 127)
                {
                    outputString += "&#" + System.Convert.ToInt32(c) + ";";
                }
                else
                {
                    outputString += c;
                }
            }
            return outputString;
        }

        private void hiddenDiv()
        {
            
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            showNsrxxWorkHandle = new ShowNsrxxWorkDelegate(DoShow);
            // BeginInvoke only queues DoShow, so the Loaded handler returns before DoShow runs on
            // the UI thread.
            this.Dispatcher.BeginInvoke(this.showNsrxxWorkHandle);
        }
        private void DoShow()
        {
        }

        private void webBrowserNsrxt_LoadCompleted(object sender, NavigationEventArgs e)
        {
        }

        private void webBrowserNsrxt_Navigated(object sender, NavigationEventArgs e)
        {

        }
    }
}
