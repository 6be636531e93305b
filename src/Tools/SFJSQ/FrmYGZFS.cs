/*
 * Compares the VAT owed after the switch with the business tax that would have been owed. The
 * click handler reads five fields in order through SfjsqUtils.ReadNumber, and the && chain stops
 * at the first empty or non-numeric one, so only one prompt appears. Sfcs returns both amounts as
 * a tuple, which the handler formats into the result label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    /// <summary>
    /// 营改增税负测算：增值税 含税销售额 ÷ (1 + 增值税率) × 增值税率 − 进项税额，对照营业税 营业额 × 营业税率。
    /// </summary>
    public class FrmYGZFS : Form
    {
        public FrmYGZFS()
        {
            this.InitializeComponent();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            decimal hsxse, zzsl, jxse, yye, yysl;
            if (SfjsqUtils.ReadNumber(this.txtHsxse, "含税销售额", out hsxse) && SfjsqUtils.ReadNumber(this.txtZzsl, "增值税率", out zzsl)
                && SfjsqUtils.ReadNumber(this.txtJxse, "进项税额", out jxse) && SfjsqUtils.ReadNumber(this.txtYye, "营业额", out yye)
                && SfjsqUtils.ReadNumber(this.txtYysl, "营业税率", out yysl))
            {
                var sf = Sfcs(hsxse, zzsl, jxse, yye, yysl);
                this.lblResult.Text = string.Format("应纳增值税：{0:0.00} 元，原应纳营业税：{1:0.00} 元", sf.zzs, sf.yys);
            }
        }

        //税率以百分数输入
        private static (decimal zzs, decimal yys) Sfcs(decimal hsxse, decimal zzsl, decimal jxse, decimal yye, decimal yysl)
        {
            // The tax is backed out of the tax-inclusive amount before the rate is applied: 10600
            // at 6 gives 10600 / 1.06 × 0.06 = 600, less input tax. The VAT figure goes negative
            // when input tax is larger.
            return (hsxse / (1 + zzsl / 100) * zzsl / 100 - jxse, yye * yysl / 100);
        }

        private Label lblHsxse;
        private TextBox txtHsxse;
        private Label lblZzsl;
        private TextBox txtZzsl;
        private Label lblJxse;
        private TextBox txtJxse;
        private Label lblYye;
        private TextBox txtYye;
        private Label lblYysl;
        private TextBox txtYysl;
        private Button btnCalc;
        private Label lblResult;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblHsxse = new Label();
            this.txtHsxse = new TextBox();
            this.lblZzsl = new Label();
            this.txtZzsl = new TextBox();
            this.lblJxse = new Label();
            this.txtJxse = new TextBox();
            this.lblYye = new Label();
            this.txtYye = new TextBox();
            this.lblYysl = new Label();
            this.txtYysl = new TextBox();
            this.btnCalc = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.lblHsxse.Location = new Point(20, 23);
            this.lblHsxse.Size = new Size(115, 20);
            this.lblHsxse.Text = "含税销售额（元）：";
            this.txtHsxse.Location = new Point(140, 20);
            this.txtHsxse.Name = "txtHsxse";
            this.txtHsxse.Size = new Size(150, 21);
            this.lblZzsl.Location = new Point(20, 53);
            this.lblZzsl.Size = new Size(115, 20);
            this.lblZzsl.Text = "增值税率（%）：";
            this.txtZzsl.Location = new Point(140, 50);
            this.txtZzsl.Name = "txtZzsl";
            this.txtZzsl.Size = new Size(150, 21);
            this.txtZzsl.Text = "6";
            this.lblJxse.Location = new Point(20, 83);
            this.lblJxse.Size = new Size(115, 20);
            this.lblJxse.Text = "进项税额（元）：";
            this.txtJxse.Location = new Point(140, 80);
            this.txtJxse.Name = "txtJxse";
            this.txtJxse.Size = new Size(150, 21);
            this.lblYye.Location = new Point(20, 113);
            this.lblYye.Size = new Size(115, 20);
            this.lblYye.Text = "营业额（元）：";
            this.txtYye.Location = new Point(140, 110);
            this.txtYye.Name = "txtYye";
            this.txtYye.Size = new Size(150, 21);
            this.lblYysl.Location = new Point(20, 143);
            this.lblYysl.Size = new Size(115, 20);
            this.lblYysl.Text = "营业税率（%）：";
            this.txtYysl.Location = new Point(140, 140);
            this.txtYysl.Name = "txtYysl";
            this.txtYysl.Size = new Size(150, 21);
            this.txtYysl.Text = "5";
            this.btnCalc.Location = new Point(140, 175);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(75, 25);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lblResult.Location = new Point(20, 210);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(320, 20);
            this.AcceptButton = this.btnCalc;
            this.ClientSize = new Size(360, 245);
            this.Controls.AddRange(new Control[] { this.lblHsxse, this.txtHsxse, this.lblZzsl, this.txtZzsl, this.lblJxse, this.txtJxse,
                this.lblYye, this.txtYye, this.lblYysl, this.txtYysl, this.btnCalc, this.lblResult });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmYGZFS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "营改增税负测算";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
