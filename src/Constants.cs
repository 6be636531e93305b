/*
 * Builds lookup tables that map button names to integer indexes for the main, contact, Sjbb and
 * Nsrxt menus, with one table for the left image and one for the page of each, and sets the
 * service addresses. All of this happens once in the static constructor. The dictionaries are
 * created first, the init methods fill them, and the URL fields are then overwritten from Config,
 * so readers see finished tables and configured addresses on first access to the class.
 */
using System.Collections.Generic;
using Aisino.utils;

namespace RalvoNo
{
    public class Constants
    {
        // Main leftImage and page's map
        public static Dictionary<string, int> mainPageMenuMap;
        public static Dictionary<string, int> mainImageMenuMap;
        public static Dictionary<string, int> contactmainImageMenuMap;
        public static Dictionary<string, int> contactmainPageMenuMap;
        // Sjbb leftImage and page's map
        public static Dictionary<string, int> SjbbImageWithMenuMap;
        public static Dictionary<string, int> SjbbPageWithMenuMap;
        // Nsrxt leftImage and page's map
        public static Dictionary<string, int> NsrxtImageWithMenuMap;
        public static Dictionary<string, int> NsrxtPageWithMenuMap;
        //安徽应用通登录页地址
        public static string YTH_LOGIN_URL = "";
        //安徽应用通事务大厅地址
        public static string YTH_BSDT_URL = "http://192.168.3.59:7001/ahwsbsdt/index.jsp";
        /// <summary>
        /// This is kept after construction, but only the static constructor reads from it.
        /// </summary>
        private static Aisino.utils.Config config;
        //重置密码地址
        public static string RESET_PASS_URL = "";
        //网上综合办税地址
        public static string WSBS_URL = "";
        private static void initContactLeftImage() {
            // Contact
            contactmainImageMenuMap.Add("btnMessaging", 0);
            contactmainImageMenuMap.Add("btnRemote", 1);
            contactmainImageMenuMap.Add("btnEnterpriseQQ", 2);
            contactmainImageMenuMap.Add("btnContact", 3);
        }
        // initContact
        private static void initContact() {
            // Contact
            contactmainPageMenuMap.Add("btnMessaging", 0);
            contactmainPageMenuMap.Add("btnRemote", 1);
            contactmainPageMenuMap.Add("btnEnterpriseQQ", 2);
            contactmainPageMenuMap.Add("btnContact", 3);
        }

        private static void initSjbbImage() {
            SjbbImageWithMenuMap.Add("btnSelYjxf", 0);
            SjbbImageWithMenuMap.Add("btnSelBbbf", 1);
            SjbbImageWithMenuMap.Add("btnSelHybb", 2);
        }
        private static void initSjbbPage() {
            SjbbPageWithMenuMap.Add("btnSelYjxf", 0);
            SjbbPageWithMenuMap.Add("btnSelBbbf", 1);
            SjbbPageWithMenuMap.Add("btnSelHybb", 2);
        }
        private static void initNsrxtImage()
        {
            NsrxtImageWithMenuMap.Add("btnNsrxt", 0);
        }
        private static void initNsrxtPage()
        {
            NsrxtPageWithMenuMap.Add("btnNsrxt", 0);
        }
        private static void initMain()
        {
            // Main leftImage and page map
            mainPageMenuMap.Add("btnFwsk", 0);
            mainPageMenuMap.Add("btnWssb", 1);
            mainPageMenuMap.Add("btnWsrz", 2);
            mainPageMenuMap.Add("btnWscb", 3);
            mainPageMenuMap.Add("btnQyglrj", 4);
            mainPageMenuMap.Add("btnWlfp", 5);
            mainPageMenuMap.Add("btnFpcx", 6);
            mainPageMenuMap.Add("btnZzfw1", 7);

        }
        private static void initLeftImage()
        {
            mainImageMenuMap.Add("btnFwsk", 0);
            mainImageMenuMap.Add("btnWssb", 1);
            mainImageMenuMap.Add("btnWsrz", 2);
            mainImageMenuMap.Add("btnWscb", 3);
            mainImageMenuMap.Add("btnQyglrj", 4);
            mainImageMenuMap.Add("btnWlfp", 5);
            mainImageMenuMap.Add("btnFpcx", 6);
            mainImageMenuMap.Add("btnZzfw1", 7);
            // btnTools shares index 6 with btnFpcx here and has no entry in mainPageMenuMap, so a
            // lookup of btnTools in the page table finds nothing.
            mainImageMenuMap.Add("btnTools", 6);
        }

        static Constants()
        {
            mainPageMenuMap = new Dictionary<string, int>();
            mainImageMenuMap = new Dictionary<string, int>();
            // Contact
            contactmainImageMenuMap = new Dictionary<string, int>();
            contactmainPageMenuMap = new Dictionary<string, int>();
            // Sjbb leftImage and page map
            SjbbImageWithMenuMap = new Dictionary<string, int>();
            SjbbPageWithMenuMap = new Dictionary<string, int>();
            // Nsrxt map
            NsrxtImageWithMenuMap = new Dictionary<string, int>();
            NsrxtPageWithMenuMap = new Dictionary<string, int>();

            // The init calls run only after every dictionary above exists, because calling one
            // earlier would hit a null field.
            initMain();
            initSjbbImage();
            initSjbbPage();
            initLeftImage();
            initContact();
            initContactLeftImage();
            initNsrxtImage();
            initNsrxtPage();

            config = new Aisino.utils.Config();
            // Static field initializers run before this constructor, so the literal values
            // declared above are replaced here. For example, a configured base of X yields X
            // followed by /csptctl/csptLogin, and X followed by /csptctl/toSb for the hall
            // address.
            YTH_LOGIN_URL = config.YthUrl + "/csptctl/csptLogin";
            YTH_BSDT_URL = config.YthUrl + "/csptctl/toSb";
            RESET_PASS_URL = config.ResetPassUrl;
            WSBS_URL = config.WsbsUrl;
        }
    }
}
