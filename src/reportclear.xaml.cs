/*
 * Shows the report files gathered by ReportContainer in a list and lets the user refresh it or
 * delete the selected file. The container is created on page load and fetched again after each
 * delete or refresh. The list is then redrawn from the container's ReportFiles.
 */
using System;
using System.IO;
using System.Windows;

namespace RalvoNo {
    
    
    /// <summary>
    /// ReportClear
    /// </summary>
    public partial class ReportClear : System.Windows.Controls.Page {
        
        private RalvoNo.Entity.ReportContainer reportContainer;
        
        private System.Collections.ObjectModel.ObservableCollection<RalvoNo.Entity.ReportEntity> reportFileList = new System.Collections.ObjectModel.ObservableCollection<RalvoNo.Entity.ReportEntity>();
        
        /// <summary>
        /// ReportClear
        /// </summary>
        public ReportClear() {
            this.InitializeComponent();
        }
        
        internal System.Collections.ObjectModel.ObservableCollection<RalvoNo.Entity.ReportEntity> ReportFileList {
            get {
                return this.reportFileList;
            }
            set {
                this.reportFileList = value;
            }
        }
        
        /// <summary>
        ///系统异常报表整理模块初始化
        /// </summary>
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // A new container is created on every Loaded event, so returning to the page rebuilds
            // the list.
            this.reportContainer = new Entity.ReportContainer();
            reportContainer.FetchAllReport();
            this.listLastReport.ItemsSource = this.reportContainer.ReportFiles;
        }
        
        /// <summary>
        /// 检查项
        /// </summary>
        private void DoCheck(Entity.CheckItem checkItem) {
            System.Threading.Tasks.Task.Factory.StartNew(() => {
				});
        }
        
        private void btnDeleteReport_Click(object sender, System.Windows.RoutedEventArgs e) {
            Entity.ReportEntity selectedReport = (Entity.ReportEntity)listLastReport.SelectedItem;
            // SelectedItem is null when the list has no selection, including when it is empty.
            if (selectedReport == null) {
                MessageBox.Show("没有可以删除的报表！");
                return;
            }
			string message = "确定要删除报表[" + selectedReport.ReportName + "],修改时间["+ selectedReport.LastAccessTime + "]吗？一旦删除将无法恢复，如果删除请点击“是”！";
            if (MessageBox.Show(message, "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                try {
                    // The file is located through LastFullReportFileName, and a path that no
                    // longer exists is reported rather than treated as an error.
                    if (File.Exists(selectedReport.LastFullReportFileName))
                    {
                        File.Delete(selectedReport.LastFullReportFileName);
                        MessageBox.Show("报表删除成功！");

                    }
                    else
                    {
                        MessageBox.Show("未找到指定报表！");
                    }
                }
                catch (Exception ex) {                    
                    // Character 13 is a carriage return, which puts the exception text on its own
                    // line.
                    string msg = "删除报表失败，请退出IE浏览器后重新执行此操作" + char.ConvertFromUtf32(13) + "异常信息:" + ex.Message;
                    MessageBox.Show(msg);
                }
            }
            
            // This runs whether the user answered yes or no and whether the delete succeeded.
            // Unlike the refresh handler, it keeps the existing ItemsSource and only redraws it.
            reportContainer.FetchAllReport();
            listLastReport.Items.Refresh();

        }
        
        private void btnRefreshReport_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.reportContainer.FetchAllReport();
            this.listLastReport.ItemsSource = this.reportContainer.ReportFiles;
            this.listLastReport.Items.Refresh();
        }
    }
}
