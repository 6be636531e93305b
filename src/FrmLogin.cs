/*
 * Signs a taxpayer in by posting the id and password to the platform, or lets them in as a
 * tourist. Either path fills the shared LoginInfoBean and then sets DialogResult to OK. login
 * returns error text instead of throwing, so btnLogin_Click only shows that text and keeps the
 * dialog open. The forgotten-password link opens a reset address in Internet Explorer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using BaseFrmInterf;

namespace RalvoNo
{
    /// <summary>
    /// 登录窗口：纳税人登录一体化平台，或以游客身份进入。成功时填写LoginInfoBean并以DialogResult.OK关闭。
    /// </summary>
    public class FrmLogin : Form
    {
        public FrmLogin()
        {
            this.InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string nsrsbh = this.txtNsrsbh.Text.Trim();
            string password = this.txtPassword.Text;
            // The id is trimmed but the password is not, so spaces count as part of the password.
            // If either field is empty, nothing is sent.
            if (nsrsbh.Length == 0 || password.Length == 0)
            {
                MessageBox.Show("请输入纳税人识别号和密码！", "提示");
                return;
            }
            string error = login(nsrsbh, password);
            if (error != null)
            {
                MessageBox.Show(error, "登录失败");
                return;
            }
            // Reached only when login returned null. When the form is shown modally, setting
            // DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Posts the credentials to the platform. Returns null when signed in (LoginInfoBean filled), else the reason.
        /// </summary>
        private string login(string nsrsbh, string password)
        {
            Dictionary<string, object> answer;
            try
            {
                using (WebClient client = new WebClient())
                {
                    NameValueCollection form = new NameValueCollection { { "nsrsbh", nsrsbh }, { "password", password } };
                    // UploadValues sends the pair as a form-encoded POST and returns the raw reply
                    // bytes, which are decoded as UTF-8 below.
                    byte[] reply = client.UploadValues(Constants.YTH_LOGIN_URL, form);
                    answer = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(reply));
                }
            }
            catch (Exception ex)
            {
                // Network failures and replies that are not valid JSON both end here with the
                // exception's message.
                return "无法连接一体化平台：" + ex.Message;
            }
            // Only a JSON boolean true counts as success. A string "true" or the number 1 is
            // treated as a failure.
            if (!true.Equals(answer["success"]))
            {
                return answer.ContainsKey("msg") ? (string)answer["msg"] : "登录失败";
            }
            // The shared bean is written only after success, so a failed attempt leaves the
            // earlier values unchanged.
            LoginInfoBean bean = LoginInfoBean.GetInstance();
            bean.UserId = nsrsbh;
            bean.UserName = (string)answer["nsrmc"];
            bean.Swjgdm = (string)answer["swjgdm"];
            bean.ReqSbCode = (string)answer["sbcode"];
            bean.IsTourist = false;
            return null;
        }

        private void btnTourist_Click(object sender, EventArgs e)
        {
            // 游客没有税务机关代码，因此不轮询公告。
            LoginInfoBean bean = LoginInfoBean.GetInstance();
            // Every field is reset, so details from an earlier sign-in in the same run do not
            // remain.
            bean.UserId = null;
            bean.UserName = "游客";
            bean.Swjgdm = null;
            bean.ReqSbCode = null;
            bean.IsTourist = true;
            this.DialogResult = DialogResult.OK;
        }

        internal void linkForgetPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("IEXPLORE.EXE", Constants.RESET_PASS_URL);
        }

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.TextBox txtNsrsbh;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Button btnLogin;
        internal System.Windows.Forms.Button btnTourist;
        private System.Windows.Forms.Label lblNsrsbh;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.LinkLabel linkForgetPass;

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
            this.lblNsrsbh = new System.Windows.Forms.Label();
            this.txtNsrsbh = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnTourist = new System.Windows.Forms.Button();
            this.linkForgetPass = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblNsrsbh
            // 
            this.lblNsrsbh.AutoSize = true;
            this.lblNsrsbh.Location = new System.Drawing.Point(30, 33);
            this.lblNsrsbh.Name = "lblNsrsbh";
            this.lblNsrsbh.Text = "纳税人识别号：";
            // 
            // txtNsrsbh
            // 
            this.txtNsrsbh.Location = new System.Drawing.Point(125, 30);
            this.txtNsrsbh.Name = "txtNsrsbh";
            this.txtNsrsbh.Size = new System.Drawing.Size(180, 21);
            this.txtNsrsbh.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(30, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(125, 65);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(125, 105);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(80, 25);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnTourist
            // 
            this.btnTourist.Location = new System.Drawing.Point(225, 105);
            this.btnTourist.Name = "btnTourist";
            this.btnTourist.Size = new System.Drawing.Size(80, 25);
            this.btnTourist.TabIndex = 3;
            this.btnTourist.Text = "游客登录";
            this.btnTourist.Click += new System.EventHandler(this.btnTourist_Click);
            // 
            // linkForgetPass
            // 
            this.linkForgetPass.AutoSize = true;
            this.linkForgetPass.Location = new System.Drawing.Point(315, 68);
            this.linkForgetPass.Name = "linkForgetPass";
            this.linkForgetPass.TabIndex = 4;
            this.linkForgetPass.Text = "忘记密码";
            this.linkForgetPass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkForgetPass_LinkClicked);
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 155);
            this.Controls.Add(this.lblNsrsbh);
            this.Controls.Add(this.txtNsrsbh);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnTourist);
            this.Controls.Add(this.linkForgetPass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "蓝天财税服务平台 - 登录";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
