#pragma warning disable 1591

using System;
using System.IO;
using System.Windows;

namespace RalvoNo {
    
    
    /// <summary>
    /// ReportClear
    /// </summary>
    public class ReportClear : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        
        private RalvoNo.Entity.ReportContainer reportContainer;
        
        #line 34 "reportclear.xaml"
        internal WPF.DazzleUI2.Controls.DazzleButton btnDeleteReport;
        
        #line default
        #line hidden
        
        
        #line 40 "reportclear.xaml"
        internal System.Windows.Controls.ListView listLastReport;
        
        #line default
        #line hidden
        
        
        #line 49 "reportclear.xaml"
        internal WPF.DazzleUI2.Controls.DazzleButton btnRefreshReport;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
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
            if (selectedReport == null) {
                MessageBox.Show("没有可以删除的报表！");
                return;
            }
			string message = "确定要删除报表[" + selectedReport.ReportName + "],修改时间["+ selectedReport.LastAccessTime + "]吗？一旦删除将无法恢复，如果删除请点击“是”！";
            if (MessageBox.Show(message, "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                try {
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
                    string msg = "删除报表失败，请退出IE浏览器后重新执行此操作" + char.ConvertFromUtf32(13) + "异常信息:" + ex.Message;
                    MessageBox.Show(msg);
                }
            }
            
            reportContainer.FetchAllReport();
            listLastReport.Items.Refresh();

        }
        
        private void btnRefreshReport_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.reportContainer.FetchAllReport();
            this.listLastReport.ItemsSource = this.reportContainer.ReportFiles;
            this.listLastReport.Items.Refresh();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1032:实现标准异常构造函数", Justification="这是 XAML 类的默认构造函数，因此不能添加参数")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/RalvoNo;component/reportclear.xaml", System.UriKind.Relative);
            
            #line 1 "reportclear.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:接口方法应可由子类型调用", Justification="由 WPF 生成的代码—不打算供直接调用")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:避免过多的复杂性", Justification="由 WPF 生成的代码—无法修改")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((ReportClear)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Page_Loaded);
            return;
            case 2:
            this.btnDeleteReport = ((WPF.DazzleUI2.Controls.DazzleButton)(target));
            
            #line 34 "reportclear.xaml"
            this.btnDeleteReport.Click += new System.Windows.RoutedEventHandler(this.btnDeleteReport_Click);
            
            #line default
            #line hidden
            return;
            case 3:
            this.listLastReport = ((System.Windows.Controls.ListView)(target));
            return;
            case 4:
            this.btnRefreshReport = ((WPF.DazzleUI2.Controls.DazzleButton)(target));
            
            #line 49 "reportclear.xaml"
            this.btnRefreshReport.Click += new System.Windows.RoutedEventHandler(this.btnRefreshReport_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
