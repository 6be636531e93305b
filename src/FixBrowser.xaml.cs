/*
 * WPF page that lists six fixed repair entries and runs all of them when the fix button is
 * pressed. The constructor builds the list, and Page_Loaded binds it to ListFixItems. After that,
 * each FixItem's change notifications update its own row. btnFix_Click goes ahead only if
 * ForseShowTrustWnd returns true. It then walks the list on a pool thread, 100 ms apart, starting
 * each repair as a task and moving the progress bar on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Aisino.FrmSjbb.plugin.SJBB;
using RalvoNo.Entity;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace RalvoNo
{
    /// <summary>
    /// Interaction logic for FixBrowser.xaml
    /// </summary>
    public partial class FixBrowser : Page
    {
        private ObservableCollection<FixItem> fixItemList = new ObservableCollection<FixItem>();
        internal ObservableCollection<FixItem> FixItemList
        {
            get { return fixItemList; }
            set { fixItemList = value; }

        }
        public FixBrowser()
        {
            InitializeComponent();
            InitFixList();
        }


        private void InitFixList()
        {
            FixItem fixGqhc = new FixItem("自动清空IE缓存", "IE设置",XFItemType.IE_CLEAR_CACHE);
            FixItem fixsxrz = new FixItem("企业一体化平台地址添加到受信任名单", "IE设置", "WIN7及以上系统，请将IE“受信任站点需要https验证的站点”勾选去掉",XFItemType.IE_TRUSTED_SITE);
            FixItem fixkjqy = new FixItem("信任站点的ACTIVEX控件启用", "IE设置", XFItemType.IE_ACTIVEX_SET);
            FixItem fixywkj = new FixItem("修复一体化平台的业务控件", "ACTIVEX", XFItemType.ACTIVEXCTROL_YTH);
            FixItem fixcxx = new FixItem("修复WIN7及以上操作系统的程序兼容性", "其他", XFItemType.WIN7COMPATIBLEMODE);
            FixItem fixWssbKjs = new FixItem("修复网上办税平台控件", "其他", XFItemType.JDK);

            FixItemList.Add(fixGqhc);
            FixItemList.Add(fixsxrz);
            FixItemList.Add(fixkjqy);
            FixItemList.Add(fixywkj);
            FixItemList.Add(fixcxx);
            FixItemList.Add(fixWssbKjs);

        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The same collection instance is bound, so entries added to FixItemList later would
            // appear in the list.
            ListFixItems.ItemsSource = FixItemList;
        }

        private void btnFix_Click(object sender, RoutedEventArgs e)
        {
            // When this returns false, the progress bar is left as it was and no repair starts.
            if (!YJXFUtils.ForseShowTrustWnd())
            {
                return;
            }
                // The maximum equals the item count, so the bar is full once every repair has been
                // started. It counts starts, not finished repairs, because the value is raised
                // before the task completes.
                progressBarFix.Maximum = FixItemList.Count;
                progressBarFix.Value = 0;
                ThreadPool.QueueUserWorkItem(o =>
                {
                    foreach (FixItem fixItem in FixItemList)
                    {

                        Thread.Sleep(100);
                        // The progress bar belongs to the UI thread and must be changed through
                        // Dispatcher. The repair itself goes to a separate task, so a slow repair
                        // does not hold the UI thread.
                        this.Dispatcher.Invoke(new Action(() =>
                            {
                                // 开启线程执行动作
                                Task.Factory.StartNew(() =>
                                        {
                                            fixItem.doFix();
                                        });
                                // 进度条加1               
                                progressBarFix.Value += 1;
                            }));
                    }


                });
            


        }








    }

}
