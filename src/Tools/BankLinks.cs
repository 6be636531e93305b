/*
 * Opens a bank's portal site in Internet Explorer, taking the address from a fixed table keyed by
 * the BANK_NAME enum.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Aisino.FrmTools.plugin.BankLinks
{
    /// <summary>
    /// Every member has exactly one entry in BankUrls, so the lookup succeeds for any defined
    /// value.
    /// </summary>
    public enum BANK_NAME { BOCOM, HB, CGB, SPDB, CITIC, CMB, ABC, CCB, ICBC, BOC }

    public class BankLinkUtils
    {
        //各银行门户网站
        private static readonly Dictionary<BANK_NAME, string> BankUrls = new Dictionary<BANK_NAME, string>
        {
            { BANK_NAME.BOCOM, "http://www.bankcomm.com/" },   //交通银行
            { BANK_NAME.HB, "http://www.hxb.com.cn/" },        //华夏银行
            { BANK_NAME.CGB, "http://www.cgbchina.com.cn/" },  //广发银行
            { BANK_NAME.SPDB, "http://www.spdb.com.cn/" },     //浦发银行
            { BANK_NAME.CITIC, "http://www.citicbank.com/" },  //中信银行
            { BANK_NAME.CMB, "http://www.cmbchina.com/" },     //招商银行
            { BANK_NAME.ABC, "http://www.abchina.com/" },      //农业银行
            { BANK_NAME.CCB, "http://www.ccb.com/" },          //建设银行
            { BANK_NAME.ICBC, "http://www.icbc.com.cn/" },     //工商银行
            { BANK_NAME.BOC, "http://www.boc.cn/" },           //中国银行
        };

        /// <summary>
        /// 在IE中打开该银行的门户网站。
        /// </summary>
        public static void ExecBankLinkOp(BANK_NAME bankName)
        {
            // An undefined value cast to BANK_NAME throws KeyNotFoundException here. The URL is
            // passed to IE as its only argument.
            Process.Start("IEXPLORE.EXE", BankUrls[bankName]);
        }
    }
}
