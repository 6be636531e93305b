/*
 * Works out stamp duty for a chosen contract type. The constructor fills the drop-down from two
 * parallel static arrays and selects the first item. The click handler multiplies the amount read
 * by SfjsqUtils.ReadNumber by the rate at the selected index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    /// <summary>
    /// 印花税计算器：计税金额 × 所选合同类型在印花税税目税率表中的税率。
    /// </summary>
    public class FrmYHS : Form
    {
        //印花税税目及税率（%），与下拉框各项一一对应
        private static readonly string[] Smmc = { "购销合同", "加工承揽合同", "建设工程勘察设计合同", "建筑安装工程承包合同", "财产租赁合同",
            "货物运输合同", "仓储保管合同", "借款合同", "财产保险合同", "技术合同", "产权转移书据" };
        /// <summary>
        /// Must keep the same length and order as Smmc, because the combo box index is used
        /// directly as the index into this array.
        /// </summary>
        private static readonly decimal[] Sl = { 0.03m, 0.05m, 0.05m, 0.03m, 0.1m, 0.05m, 0.1m, 0.005m, 0.1m, 0.03m, 0.05m };

        public FrmYHS()
        {
            this.InitializeComponent();
            for (int i = 0; i < Smmc.Length; i++)
            {
                this.cmbSm.Items.Add(Smmc[i] + "（" + Sl[i] + "%）");
            }
            // A DropDownList cannot be cleared by the user, so preselecting an item keeps
            // SelectedIndex valid for Yhs.
            this.cmbSm.SelectedIndex = 0;
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            decimal je;
            if (SfjsqUtils.ReadNumber(this.txtJe, "计税金额", out je))
            {
                this.lblResult.Text = string.Format("应纳印花税：{0:0.00} 元", Yhs(je, this.cmbSm.SelectedIndex));
            }
        }

        private static decimal Yhs(decimal je, int sm)
        {
            // Rates are held in percent, so 10000 at 0.03 gives 10000 × 0.03 / 100 = 3.
            return je * Sl[sm] / 100;
        }

        private Label lblSm;
        private ComboBox cmbSm;
        private Label lblJe;
        private TextBox txtJe;
        private Button btnCalc;
        private Label lblResult;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblSm = new Label();
            this.cmbSm = new ComboBox();
            this.lblJe = new Label();
            this.txtJe = new TextBox();
            this.btnCalc = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            this.lblSm.Location = new Point(20, 23);
            this.lblSm.Size = new Size(95, 20);
            this.lblSm.Text = "合同类型：";
            this.cmbSm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSm.Location = new Point(120, 20);
            this.cmbSm.Name = "cmbSm";
            this.cmbSm.Size = new Size(200, 20);
            this.lblJe.Location = new Point(20, 53);
            this.lblJe.Size = new Size(95, 20);
            this.lblJe.Text = "计税金额（元）：";
            this.txtJe.Location = new Point(120, 50);
            this.txtJe.Name = "txtJe";
            this.txtJe.Size = new Size(200, 21);
            this.btnCalc.Location = new Point(120, 85);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(75, 25);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new EventHandler(this.btnCalc_Click);
            this.lblResult.Location = new Point(20, 120);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(300, 20);
            this.AcceptButton = this.btnCalc;
            this.ClientSize = new Size(340, 155);
            this.Controls.AddRange(new Control[] { this.lblSm, this.cmbSm, this.lblJe, this.txtJe, this.btnCalc, this.lblResult });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmYHS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "印花税计算器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
