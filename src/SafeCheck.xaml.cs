/*
 * Shows a list of checks and runs them when the button is clicked. The list is built in the
 * constructor and becomes the list control's source on Loaded. Each item's DoCheck runs on a
 * thread-pool task, and its Status change updates the bound row.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoNo.Entity;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace RalvoNo
{
    /// <summary>
    /// Interaction logic for SafeCheck.xaml
    /// </summary>
    public partial class SafeCheck : Page
    {
        private ObservableCollection<CheckItem> checkItemList = new ObservableCollection<CheckItem>();
        internal ObservableCollection<CheckItem> CheckItemList
        {
            get { return checkItemList; }
            set { checkItemList = value; }
        }

        public SafeCheck()
        {
            InitializeComponent();
            InitCheckList();
        }

        private void InitCheckList()
        {
            // 时间服务器地址取自ythHelper.ini的TimeServer
            string timeServer = new Aisino.utils.Config().TimeServer;
            // The only item: a TCP check against the configured host on a fixed port.
            CheckItemList.Add(new TcpCheckItem("系统时间检测", "未检测", timeServer, "37"));
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            ListCheckItems.ItemsSource = CheckItemList;
        }

        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            // Each click starts one task per item without waiting for earlier rounds. Any
            // exception thrown by DoCheck stays inside its task.
            foreach (CheckItem checkItem in CheckItemList)
            {
                // 在线程池中检测，不阻塞界面
                Task.Factory.StartNew(() =>
                {
                    checkItem.DoCheck();
                });
            }
        }
    }
}
