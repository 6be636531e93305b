/*
 * A page for restoring report backups from a chosen drive. Drive roots fill a combo box. Picking
 * one wraps each file returned by WPFInitRecuFileList in a RecuFileEntity holding its name,
 * last-access date and drive. These entities fill the shared observable collection that backs the
 * list view. The restore button passes the selected entry's drive and file name to
 * WPFReportResetOp.
 */
using Aisino.FrmSjbb.plugin.SJBB;
using RalvoNo.Entity;
using BaseFrmInterf;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace RalvoNo
{
    /// <summary>
    /// PageReportRecovery.xaml 的交互逻辑
    /// </summary>
    public partial class PageReportRecovery : Page
    {
        /// <summary>
        /// The same collection instance is cleared and refilled on every drive change, so the list
        /// view bound to it sees the updates.
        /// </summary>
        ObservableCollection<RecuFileEntity> recuFileList = new ObservableCollection<RecuFileEntity>();
        /// <summary>
        /// Replacing the collection through the setter does not rebind the list view; only
        /// InitReportResetListView assigns ItemsSource.
        /// </summary>
        internal ObservableCollection<RecuFileEntity> RecuFileList
        {
            get { return recuFileList; }
            set { recuFileList = value; }
        }

        public PageReportRecovery()
        {
            InitializeComponent();
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();  //array of all drive;
            // Clearing the items also clears the selection, which raises SelectionChanged with no
            // selection; InitReportResetListView then does nothing.
            comboBoxRecuFromDir.Items.Clear();
            foreach (DriveInfo drive in drives)
            {
                comboBoxRecuFromDir.Items.Add(drive.Name);
            }
        }

        public void InitReportResetListView()
        {
            // An empty string stands for "no drive chosen". In that case the list keeps whatever
            // entries it already shows.
            string fromDir = "";
            if (this.comboBoxRecuFromDir.SelectedItem != null)
            {
                fromDir = comboBoxRecuFromDir.SelectedItem.ToString();
            }
            if (fromDir != "")
            {
                List<FileInfo> arrFiles = ReportBackUpAndReduction.WPFInitRecuFileList(fromDir);
                recuFileList.Clear();
                // When the lookup returns null, the list stays cleared, and ItemsSource is not
                // reassigned.
                if (arrFiles != null)
                {
                    foreach (FileInfo file in arrFiles)
                    {
                        // ToLongDateString follows the current culture, so the date text shown
                        // depends on system settings.
                        RecuFileEntity recuFile = new RecuFileEntity(file.Name, file.LastAccessTime.ToLongDateString(), fromDir);
                        recuFileList.Add(recuFile);
                    }
                    listViewRecuFile.ItemsSource = recuFileList;
                }
            }

        }

        private void comboBoxRecuFromDir_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InitReportResetListView();
        }

        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {
            int iSelectCount = listViewRecuFile.SelectedItems.Count;

            if (iSelectCount <= 0)
            {
                MessageBox.Show("没有选择需要还原的备份文件！", "提示");
                return;
            }
            // With several rows selected, SelectedItem is the first one, so only that backup is
            // restored.
            RecuFileEntity selectObj = listViewRecuFile.SelectedItem as RecuFileEntity;
            ReportBackUpAndReduction.WPFReportResetOp(selectObj.FromDiskDir, selectObj.FileName);
        }
    }
}
