/*
 * Fetches the tax office's notice list as JSON and shows it in one reusable window, either after a
 * silent poll or on a menu request. showAnnoucementListForm calls fetchNotices, then uses the
 * force flag and the set of ids already shown to decide whether to show anything. It then refills
 * the list and keeps each notice's url in the row's Tag for the double-click handler. When the
 * user closes the window it is only hidden, so the set of shown ids carries over from one poll to
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace RalvoNo
{
    /// <summary>
    /// 公告列表：税务机关的公告（标题、日期），双击在WebContent中打开公告页面。
    /// One instance is kept by MainWindow and reused; closing it only hides it.
    /// </summary>
    public class AnnoucementListForm : Form
    {
        // 已显示过的公告编号
        private HashSet<string> shownIds = new HashSet<string>();

        public AnnoucementListForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// force false (the poll): shows the list only when a notice came that was not shown before; a failed fetch is silent.
        /// force true (the 公告 menus): always shows the list, or says that there is none, or why the fetch failed.
        /// </summary>
        public void showAnnoucementListForm(string swjgdm, bool force)
        {
            List<Dictionary<string, object>> notices;
            try
            {
                notices = fetchNotices(swjgdm);
            }
            catch (Exception ex)
            {
                if (force) MessageBox.Show("获取公告失败：" + ex.Message, "公告");
                return;
            }
            // Worked out before the force checks. It is false for an empty list, so a poll that
            // finds no notices returns quietly. Ids are never removed, so an id counts as new only
            // once for the life of this instance.
            bool hasNew = notices.Any(n => !shownIds.Contains((string)n["id"]));
            if (force && notices.Count == 0)
            {
                MessageBox.Show("暂无公告。", "公告");
                return;
            }
            if (!force && !hasNew)
            {
                return;
            }
            // The whole list is redrawn, not just the new rows. If a and b were shown before and a
            // poll returns a, b and c, all three appear and c is added to shownIds.
            this.listViewNotice.Items.Clear();
            foreach (Dictionary<string, object> n in notices)
            {
                ListViewItem item = new ListViewItem(new string[] { (string)n["title"], (string)n["date"] });
                item.Tag = n["url"];
                this.listViewNotice.Items.Add(item);
                shownIds.Add((string)n["id"]);
            }
            this.Show();
            // Activate brings the reused window to the front when it is already visible.
            this.Activate();
        }

        private List<Dictionary<string, object>> fetchNotices(string swjgdm)
        {
            // A null code becomes an empty query value. Network and JSON errors are not caught
            // here; they reach the catch in showAnnoucementListForm.
            string url = new Aisino.utils.Config().YthUrl + "/csptctl/notice?swjgdm=" + Uri.EscapeDataString(swjgdm ?? "");
            using (WebClient client = new WebClient())
            {
                // The reply bytes are decoded as UTF-8 whatever charset the server declares.
                string reply = Encoding.UTF8.GetString(client.DownloadData(url));
                return new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(reply);
            }
        }

        private void listViewNotice_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewNotice.SelectedItems.Count > 0)
            {
                new WebContent().gotoUrl((string)this.listViewNotice.SelectedItems[0].Tag);
            }
        }

        private void AnnoucementListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 关闭只隐藏，轮询时再次使用同一窗口
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only closes started by the user become a hide. Other reasons, such as the
                // application exiting, let the form close.
                e.Cancel = true;
                this.Hide();
            }
        }

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.ListView listViewNotice;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ColumnHeader columnDate;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewNotice = new System.Windows.Forms.ListView();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewNotice
            // 
            this.listViewNotice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnTitle, this.columnDate });
            this.listViewNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewNotice.FullRowSelect = true;
            this.listViewNotice.MultiSelect = false;
            this.listViewNotice.Name = "listViewNotice";
            this.listViewNotice.TabIndex = 0;
            this.listViewNotice.View = System.Windows.Forms.View.Details;
            this.listViewNotice.DoubleClick += new System.EventHandler(this.listViewNotice_DoubleClick);
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "标题";
            this.columnTitle.Width = 340;
            // 
            // columnDate
            // 
            this.columnDate.Text = "日期";
            this.columnDate.Width = 100;
            // 
            // AnnoucementListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.listViewNotice);
            this.Name = "AnnoucementListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "公告";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnnoucementListForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
