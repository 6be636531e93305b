// Placeholder until issue 7 lands: signatures only.
using System;

namespace RalvoNo.KFZX
{
    public class Qyqq
    {
        public static void OpenQyqq() { throw new NotImplementedException(); }
    }
}

namespace RalvoNo
{
    public class frmofficeContact : WebContent { }
}

namespace Aisino.FrmTools.plugin.BankLinks
{
    public enum BANK_NAME { BOCOM, HB, CGB, SPDB, CITIC, CMB, ABC, CCB, ICBC, BOC }

    public class BankLinkUtils
    {
        public static void ExecBankLinkOp(BANK_NAME bankName) { throw new NotImplementedException(); }
    }
}

namespace Aisino.FrmTools.plugin.SFJSQ
{
    public class FrmYYS : System.Windows.Forms.Form { }
    public class FrmYHS : System.Windows.Forms.Form { }
    public class FrmFCSF : System.Windows.Forms.Form { }
    public class FrmSFZNJ : System.Windows.Forms.Form { }
    public class FrmYGZFS : System.Windows.Forms.Form { }
}

namespace WebBrowserOnTransparentWindow
{
    public class WebBrowserOverlayWF
    {
        public WebBrowserOverlayWF(System.Windows.FrameworkElement placementTarget) { throw new NotImplementedException(); }
        public System.Windows.Forms.WebBrowser WebBrowser { get; private set; }
        public void ShowWebBrowser() { throw new NotImplementedException(); }
        public void HiddenWebBrowser() { throw new NotImplementedException(); }
    }
}
