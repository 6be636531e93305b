namespace Aisino.FrmSjbb.plugin.SJBB
{
    /// <summary>
    /// 一键修复的修复项。
    /// </summary>
    public enum XFItemType
    {
        /// <summary>
        /// WPFExecXfCmd switches on each member. A new member without a case returns the
        /// unknown-item message.
        /// </summary>
        IE_CLEAR_CACHE,      //清空IE缓存
        IE_TRUSTED_SITE,     //一体化平台地址加入受信任站点
        IE_ACTIVEX_SET,      //受信任站点启用ActiveX
        ACTIVEXCTROL_YTH,    //注册一体化平台业务控件
        WIN7COMPATIBLEMODE,  //本程序的兼容性设置
        JDK                  //网上办税平台加入Java例外站点
    }
}
