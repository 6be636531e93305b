/*
 * A Windows Forms window that holds a single WebBrowser control filling its client area. gotoUrl
 * starts navigation and then shows the window modelessly. Dispose releases the components
 * container when it exists, then lets the base form dispose its child controls, including the
 * browser.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoNo
{
    public class WebContent : Form
    {
        public WebContent()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Show is modeless and Navigate loads asynchronously, so this returns before the page has
        /// loaded. Calling it again while the window is open reuses it.
        /// </summary>
        public void gotoUrl(string url)
        {
            this.webBrowserContent.Navigate(url);
            this.Show();
        }

        /// <summary>
        /// Nothing here assigns components, so it stays null and Dispose skips that branch.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowserContent;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from finalization, and managed objects are
            // not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose also disposes the controls added to Controls, which covers the
            // browser.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowserContent = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowserContent
            // 
            this.webBrowserContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserContent.Location = new System.Drawing.Point(0, 0);
            this.webBrowserContent.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserContent.Name = "webBrowserContent";
            this.webBrowserContent.ScriptErrorsSuppressed = true;
            this.webBrowserContent.Size = new System.Drawing.Size(731, 366);
            this.webBrowserContent.TabIndex = 0;
            // 
            // WebContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 366);
            this.Controls.Add(this.webBrowserContent);
            this.Name = "WebContent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例财税服务平台";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
