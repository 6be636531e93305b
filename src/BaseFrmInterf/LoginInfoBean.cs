/*
 * Keeps the current user's details in one shared instance created by the static initializer. The
 * private constructor prevents other instances, and callers reach it through GetInstance.
 */
namespace BaseFrmInterf
{
    /// <summary>
    /// 当前登录用户信息，全程序一个实例，由登录窗口填写。
    /// </summary>
    public class LoginInfoBean
    {
        private static readonly LoginInfoBean instance = new LoginInfoBean();

        private LoginInfoBean()
        {
        }

        public static LoginInfoBean GetInstance()
        {
            return instance;
        }

        //纳税人名称
        public string UserName { get; set; }
        //纳税人识别号
        public string UserId { get; set; }
        //税务机关代码
        public string Swjgdm { get; set; }
        public string ReqSbCode { get; set; }
        //是否游客
        public bool IsTourist { get; set; }
    }
}
