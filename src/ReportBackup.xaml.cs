/*
 * A page that backs up reports to a drive picked from a combo box of drive roots. The backup
 * button hands the drive path and the page's progress bar to
 * ReportBackUpAndReduction.WPFExecReportBackUpOp. Before that call, a background task posts
 * progress values to the bar through the bar's dispatcher. With no drive picked, the button only
 * shows a prompt.
 */
using Aisino.FrmSjbb.plugin.SJBB;
using BaseFrmInterf;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace RalvoNo
{
    /// <summary>
    /// ReportBackup.xaml 的交互逻辑
    /// </summary>
    public partial class ReportBackup : Page
    {
        public ReportBackup()
        {
            InitializeComponent();
        }

        private delegate void ChangeProgress(double value);

        ChangeProgress changeProgressHandler;

        DispatcherTimer timer = new DispatcherTimer();


        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();  //array of all drive;
            this.comboBoxDisk.Items.Clear();
            foreach (DriveInfo drive in drives)
            {
                this.comboBoxDisk.Items.Add(drive.Name);
            }
        }

        /// <summary>
        /// This sets a UI control, so it must run on the UI thread; the click handler only reaches
        /// it through the bar's dispatcher.
        /// </summary>
        private void ChangeBar(double value) {
            this.progressBarBackup.Value = value;
        }

        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            // 设定初值
            progressBarBackup.Maximum = 100;
            // With a maximum of 100, the posted values 20, 40 and 100 read as percentages of the
            // bar.
            if (comboBoxDisk.SelectedItem != null)
            {
                string path = comboBoxDisk.SelectedItem.ToString();
                changeProgressHandler = new ChangeProgress(ChangeBar);
                this.progressBarBackup.Dispatcher.BeginInvoke(changeProgressHandler, System.Windows.Threading.DispatcherPriority.Inactive);
                Task.Factory.StartNew(() =>
                {
                    // These calls only post work from the background task; the dispatcher runs
                    // them in posting order when the UI thread is free.
                    this.progressBarBackup.Dispatcher.BeginInvoke(changeProgressHandler, 20);
                    this.progressBarBackup.Dispatcher.BeginInvoke(changeProgressHandler, 40);
                    this.progressBarBackup.Dispatcher.BeginInvoke(changeProgressHandler, 100);
                });
                // The backup call runs on the UI thread inside the click handler, and it receives
                // the progress bar itself.
                ReportBackUpAndReduction.WPFExecReportBackUpOp(path, progressBarBackup);
                return;
            }

            // This is reached only when no drive is selected, because the branch above returns.
            MessageBox.Show("请选择报表备份的磁盘！");
        }
    }
}
