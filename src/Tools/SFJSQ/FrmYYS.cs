/*
 * Works out business tax as turnover times a percentage rate. The click handler reads both fields
 * through SfjsqUtils.ReadNumber, stops at the first bad one, and shows the result of Yys in the
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    /// <summary>
    /// 营业税计算器：营业额 × 税率。
    /// </summary>
    public class FrmYYS : Form
    {
        public FrmYYS()
        {
            this.InitializeComponent();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            decimal yye, sl;
            if (SfjsqUtils.ReadNumber(this.txtYye, "营业额", out yye) && SfjsqUtils.ReadNumber(this.txtSl, "税率", out sl))
            {
                this.lblResult.Text = string.Format("应纳营业税：{0:0.00} 元", Yys(yye, sl));
            }
        }

        //税率以百分数输入
        private static decimal Yys(decimal yye, decimal sl)
        {
            // With the default rate 5, a turnover of 20000 gives 20000 × 5 / 100 = 1000.00.
            return yye * sl / 100;
        }

        private Label lblYye;
        private TextBox txtYye;
        private Label lblSl;
        private TextBox txtSl;
        private Button btnCalc;
        private Label lblResult;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblYye = new Label();
            this.txtYye = new TextBox();
            this.lblSl = new Label();
            this.txtSl = new TextBox();
            this.btnCalc = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.lblYye.Location = new Point(20, 23);
            this.lblYye.Size = new Size(95, 20);
            this.lblYye.Text = "营业额（元）：";
            this.txtYye.Location = new Point(120, 20);
            this.txtYye.Name = "txtYye";
            this.txtYye.Size = new Size(150, 21);
            this.lblSl.Location = new Point(20, 53);
            this.lblSl.Size = new Size(95, 20);
            this.lblSl.Text = "税率（%）：";
            this.txtSl.Location = new Point(120, 50);
            this.txtSl.Name = "txtSl";
            this.txtSl.Size = new Size(150, 21);
            this.txtSl.Text = "5";
            this.btnCalc.Location = new Point(120, 85);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(75, 25);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lblResult.Location = new Point(20, 120);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(270, 20);
            this.AcceptButton = this.btnCalc;
            this.ClientSize = new Size(300, 155);
            this.Controls.AddRange(new Control[] { this.lblYye, this.txtYye, this.lblSl, this.txtSl, this.btnCalc, this.lblResult });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmYYS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "营业税计算器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
