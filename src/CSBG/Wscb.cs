/*
 * Opens the tax portal login page in Internet Explorer as a separate process.
 */
using System.Diagnostics;

namespace RalvoNo.CSBG
{
    class Wscb
    {
        public static void gotoWscb()
        {

            Process.Start("IEXPLORE.EXE", "http://taxportal.example/wsbsdt/login.jsp"); 
        }


    }
}
