/*
 * A page that lists drive roots in a combo box and shows the files found on the chosen drive as a
 * tree. Either picking a drive or pressing the scan button calls InitListPaymentCollectionFile.
 * That method asks ReportBackUpAndReduction.WPFInitRecuFileList for files and rebuilds the tree.
 * The tree has one root node named after the drive and one child node per file, holding its full
 * path. The upload handler only disables and re-enables its button.
 */
using Aisino.FrmSjbb.plugin.SJBB;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace RalvoNo
{
    /// <summary>
    /// PagePaymentCollection.xaml 的交互逻辑
    /// </summary>
    public partial class PagePaymentCollection : Page
    {
        public PagePaymentCollection()
        {
            InitializeComponent();
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Drive names come as roots such as "C:\", and that string is later passed on as the
            // directory to search.
            DriveInfo[] drives = DriveInfo.GetDrives();  //array of all drive;
            // Clearing first keeps drives from doubling when the page is loaded again.
            comboBoxRecuFromDir.Items.Clear();
            foreach (DriveInfo drive in drives)
            {
                this.comboBoxRecuFromDir.Items.Add(drive.Name);
            }
            btnScan.IsEnabled = true;
            btnUpLoad.IsEnabled = true;
        }

        public void InitListPaymentCollectionFile()
        {
            // With no drive chosen, the scan button shows a prompt and leaves the tree unchanged.
            if (comboBoxRecuFromDir.SelectedItem == null)
            {
                MessageBox.Show("请选择文件位置！");
                return;
            }
            string fromDir = comboBoxRecuFromDir.SelectedItem.ToString();
            // A null result is treated as no files, so the tree still shows the drive root with no
            // children.
            List<FileInfo> arrFiles = ReportBackUpAndReduction.WPFInitRecuFileList(fromDir) ?? new List<FileInfo>();
            // The tree is cleared before rebuilding, so repeated scans replace the earlier result
            // rather than add to it.
            trvPaymentCollectionFile.Items.Clear();
            TreeViewItem root = new TreeViewItem();
            root.Header = fromDir;
            trvPaymentCollectionFile.Items.Add(root);
            foreach (FileInfo file in arrFiles)
            {
                this.AddChildNode(root, file.FullName);
            }
        }

        /// <summary>
        /// Each child's header is the plain path string; the node carries no other data.
        /// </summary>
        void AddChildNode(TreeViewItem node, string dir)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = dir;
            node.Items.Add(item);
        }

        private void comboBoxRecuFromDir_SelectionChanged1(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the list on a reload deselects the drive; that is no pick.
            if (comboBoxRecuFromDir.SelectedItem != null) InitListPaymentCollectionFile();
        }

        private void btnScan_Click(object sender, RoutedEventArgs e)
        {
            // The scan runs on the UI thread between these two lines, so the button is off only
            // while InitListPaymentCollectionFile runs.
            btnScan.IsEnabled = false;
            InitListPaymentCollectionFile();

            btnScan.IsEnabled = true;
        }

        private void btnUpLoad_Click(object sender, RoutedEventArgs e)
        {
            btnUpLoad.IsEnabled = false;
            btnUpLoad.IsEnabled = true;
        }


    }
}
