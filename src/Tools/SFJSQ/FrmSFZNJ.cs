/*
 * Works out a late-payment surcharge from a tax amount and two dates. The click handler reads the
 * amount through SfjsqUtils.ReadNumber, passes it with both picker values to Znj, and writes the
 * formatted result to the result label; bad input leaves the label as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    /// <summary>
    /// 税费滞纳金计算器：税款 × 0.05% × 应缴日期至实缴日期的天数。
    /// </summary>
    public class FrmSFZNJ : Form
    {
        public FrmSFZNJ()
        {
            this.InitializeComponent();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            decimal sk;
            if (SfjsqUtils.ReadNumber(this.txtSk, "税款", out sk))
            {
                this.lblResult.Text = string.Format("滞纳金：{0:0.00} 元", Znj(sk, this.dtpYj.Value, this.dtpSj.Value));
            }
        }

        //实缴日期不晚于应缴日期时没有滞纳
        private static decimal Znj(decimal sk, DateTime yj, DateTime sj)
        {
            // Only the calendar dates count, so any time of day is dropped. A tax of 1000 paid 10
            // days late gives 1000 × 0.0005 × 10 = 5.00, and a negative day count is clamped to 0.
            return sk * 0.0005m * Math.Max(0, (sj.Date - yj.Date).Days);
        }

        private Label lblSk;
        private TextBox txtSk;
        private Label lblYj;
        private DateTimePicker dtpYj;
        private Label lblSj;
        private DateTimePicker dtpSj;
        private Button btnCalc;
        private Label lblResult;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblSk = new Label();
            this.txtSk = new TextBox();
            this.lblYj = new Label();
            this.dtpYj = new DateTimePicker();
            this.lblSj = new Label();
            this.dtpSj = new DateTimePicker();
            this.btnCalc = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.lblSk.Location = new Point(20, 23);
            this.lblSk.Size = new Size(95, 20);
            this.lblSk.Text = "税款（元）：";
            this.txtSk.Location = new Point(120, 20);
            this.txtSk.Name = "txtSk";
            this.txtSk.Size = new Size(150, 21);
            this.lblYj.Location = new Point(20, 53);
            this.lblYj.Size = new Size(95, 20);
            this.lblYj.Text = "应缴日期：";
            this.dtpYj.Location = new Point(120, 50);
            this.dtpYj.Name = "dtpYj";
            this.dtpYj.Size = new Size(150, 21);
            this.lblSj.Location = new Point(20, 83);
            this.lblSj.Size = new Size(95, 20);
            this.lblSj.Text = "实缴日期：";
            this.dtpSj.Location = new Point(120, 80);
            this.dtpSj.Name = "dtpSj";
            this.dtpSj.Size = new Size(150, 21);
            this.btnCalc.Location = new Point(120, 115);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(75, 25);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lblResult.Location = new Point(20, 150);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(270, 20);
            this.AcceptButton = this.btnCalc;
            this.ClientSize = new Size(300, 185);
            this.Controls.AddRange(new Control[] { this.lblSk, this.txtSk, this.lblYj, this.dtpYj, this.lblSj, this.dtpSj, this.btnCalc, this.lblResult });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSFZNJ";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "税费滞纳金计算器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
