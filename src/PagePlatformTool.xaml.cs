/*
 * WPF page of platform tool buttons. Five buttons open calculator forms from the imported tool
 * plugins as modal dialogs, and ten hand a BANK_NAME value to BankLinkUtils.ExecBankLinkOp. The
 * page keeps no state: each click creates a new form or makes one call.
 */
using System.Windows;
using System.Windows.Controls;
using Aisino.FrmTools.plugin.BankLinks;
using Aisino.FrmTools.plugin.SFJSQ;
using System.Windows.Forms;

namespace RalvoNo
{
    /// <summary>
    /// PagePlatformTool.xaml 的交互逻辑
    /// </summary>
    public partial class PagePlatformTool : Page
    {

        public PagePlatformTool()
        {
            InitializeComponent();
        }

        private void ctnBtnYysjsq_Click(object sender, RoutedEventArgs e)
        {
            FrmYYS frmYys = new FrmYYS();
            // ShowDialog blocks this handler until the form is closed, and a new form is created
            // on every click.
            frmYys.ShowDialog();
        }

        private void ctnBtnYhsjsq_Click(object sender, RoutedEventArgs e)
        {
            FrmYHS fmYHS = new FrmYHS();
            fmYHS.ShowDialog();
        }

        private void ctnBtnYfznj_Click(object sender, RoutedEventArgs e)
        {
            FrmFCSF fmFCSF = new FrmFCSF();
            fmFCSF.ShowDialog();
        }

        private void ctnBtnSfznj_Click(object sender, RoutedEventArgs e)
        {
            FrmSFZNJ fmSFZNJ = new FrmSFZNJ();
            // Like the other calculator buttons, this form is modal and discarded after it closes.
            fmSFZNJ.ShowDialog();   
        }

        private void ctnBtnYgzsf_Click(object sender, RoutedEventArgs e)
        {
            FrmYGZFS fmYGZFS = new FrmYGZFS();
            fmYGZFS.ShowDialog();
        }
        /// <summary>
        /// The ten bank handlers differ only in the BANK_NAME value they pass. The pairing of each
        /// button with its bank exists only in these methods, so a wrong value here opens the wrong
        /// bank.
        /// </summary>
        private void ctnBtnJtyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.BOCOM);
        }

        private void ctnBtnHxyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.HB);
        }

        private void ctnBtnGfyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.CGB);
        }

        private void ctnBtnPfyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.SPDB);
        }

        private void ctnBtnZxyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.CITIC);
        }

        private void ctnBtnZsyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.CMB);
        }

        private void ctnBtnNyyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.ABC);
        }

        private void ctnBtJsyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.CCB);
        }

        private void ctnBtGsyh_Click(object sender, RoutedEventArgs e)
        {
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.ICBC);
        }

        private void ctnBtZgyh_Click(object sender, RoutedEventArgs e)
        {
            // Last of the bank buttons; like the others, it returns as soon as ExecBankLinkOp
            // returns.
            BankLinkUtils.ExecBankLinkOp(BANK_NAME.BOC);
        }

        

    }
}
