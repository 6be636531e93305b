/*
 * Property-tax calculator. The radio buttons choose the formula, and the button reads only that
 * mode's inputs. For example, an original value of 1,000,000 with the default deduction of 30
 * gives 1,000,000 × 0.7 × 0.012 = 8400.00. A rent of 50,000 gives 6000.00.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    /// <summary>
    /// 房产税计算器：从价计征 原值 × (1 − 扣除比例) × 1.2%，从租计征 租金 × 12%。
    /// </summary>
    public class FrmFCSF : Form
    {
        public FrmFCSF()
        {
            this.InitializeComponent();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            decimal yz = 0, kcbl = 0, zj = 0;
            // && stops at the first failed read, so a bad original value skips reading the
            // deduction.
            bool ok = this.rbCj.Checked
                ? SfjsqUtils.ReadNumber(this.txtYz, "房产原值", out yz) && SfjsqUtils.ReadNumber(this.txtKcbl, "扣除比例", out kcbl)
                : SfjsqUtils.ReadNumber(this.txtZj, "租金收入", out zj);
            // After a failed read, the label keeps its previous result.
            if (ok)
            {
                this.lblResult.Text = string.Format("应纳房产税：{0:0.00} 元", Fcs(this.rbCj.Checked, yz, kcbl, zj));
            }
        }

        //扣除比例以百分数输入
        private static decimal Fcs(bool cj, decimal yz, decimal kcbl, decimal zj)
        {
            // The deduction is divided by 100 because it is entered as a percentage. Decimal
            // arithmetic keeps the rates exact before the result is formatted to two places.
            return cj ? yz * (1 - kcbl / 100) * 0.012m : zj * 0.12m;
        }

        private RadioButton rbCj;
        private RadioButton rbCz;
        private Label lblYz;
        private TextBox txtYz;
        private Label lblKcbl;
        private TextBox txtKcbl;
        private Label lblZj;
        private TextBox txtZj;
        private Button btnCalc;
        private Label lblResult;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.rbCj = new RadioButton();
            this.rbCz = new RadioButton();
            this.lblYz = new Label();
            this.txtYz = new TextBox();
            this.lblKcbl = new Label();
            this.txtKcbl = new TextBox();
            this.lblZj = new Label();
            this.txtZj = new TextBox();
            this.btnCalc = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.rbCj.Checked = true;
            this.rbCj.Location = new Point(20, 15);
            this.rbCj.Name = "rbCj";
            this.rbCj.Size = new Size(90, 20);
            this.rbCj.Text = "从价计征";
            this.rbCz.Location = new Point(120, 15);
            this.rbCz.Name = "rbCz";
            this.rbCz.Size = new Size(90, 20);
            this.rbCz.Text = "从租计征";
            this.lblYz.Location = new Point(20, 48);
            this.lblYz.Size = new Size(95, 20);
            this.lblYz.Text = "房产原值（元）：";
            this.txtYz.Location = new Point(120, 45);
            this.txtYz.Name = "txtYz";
            this.txtYz.Size = new Size(150, 21);
            this.lblKcbl.Location = new Point(20, 78);
            this.lblKcbl.Size = new Size(95, 20);
            this.lblKcbl.Text = "扣除比例（%）：";
            this.txtKcbl.Location = new Point(120, 75);
            this.txtKcbl.Name = "txtKcbl";
            this.txtKcbl.Size = new Size(150, 21);
            this.txtKcbl.Text = "30";
            this.lblZj.Location = new Point(20, 108);
            this.lblZj.Size = new Size(95, 20);
            this.lblZj.Text = "租金收入（元）：";
            this.txtZj.Location = new Point(120, 105);
            this.txtZj.Name = "txtZj";
            this.txtZj.Size = new Size(150, 21);
            this.btnCalc.Location = new Point(120, 140);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(75, 25);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lblResult.Location = new Point(20, 175);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(270, 20);
            this.AcceptButton = this.btnCalc;
            this.ClientSize = new Size(300, 210);
            this.Controls.AddRange(new Control[] { this.rbCj, this.rbCz, this.lblYz, this.txtYz, this.lblKcbl, this.txtKcbl,
                this.lblZj, this.txtZj, this.btnCalc, this.lblResult });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmFCSF";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "房产税计算器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
