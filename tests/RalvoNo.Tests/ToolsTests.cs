/*
 * Tests for the 工具 menu: the bank links, the 企业QQ address and five tax calculators. The bank and
 * QQ tests read IE launches from the Launches log. Calc fills a calculator form's controls by
 * name, clicks btnCalc, and returns lblResult's text followed by any message box as
 * "caption|text". In the refusal cases the expected string is the dialog alone, so lblResult is
 * empty there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Aisino.FrmTools.plugin.BankLinks;
using Aisino.FrmTools.plugin.SFJSQ;
using RalvoNo.KFZX;
using Xunit;

namespace RalvoNo.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void EachBankOpensItsHomePageInIe()
        {
            using (var l = new Launches())
            {
                // Opens each BANK_NAME value in turn, so the ten expected addresses mean ten enum
                // members.
                foreach (BANK_NAME bank in Enum.GetValues(typeof(BANK_NAME)))
                {
                    BankLinkUtils.ExecBankLinkOp(bank);
                }
                // Launch order doesn't matter: the prefix is stripped and the lines sorted by
                // ordinal order before comparing.
                Assert.Equal(new[] { "http://www.abchina.com/", "http://www.bankcomm.com/", "http://www.boc.cn/", "http://www.ccb.com/",
                    "http://www.cgbchina.com.cn/", "http://www.citicbank.com/", "http://www.cmbchina.com/", "http://www.hxb.com.cn/",
                    "http://www.icbc.com.cn/", "http://www.spdb.com.cn/" },
                    l.Wait(10).Select(s => s.Replace("IEXPLORE.EXE ", "")).OrderBy(s => s, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void OpenQyqqOpensTheSettingsAddressInIe()
        {
            using (var l = new Launches())
            {
                Qyqq.OpenQyqq();
                // The address comes from the shipped settings, on the port of the local platform
                // server.
                Assert.Equal(new[] { "IEXPLORE.EXE http://127.0.0.1:18700/qyqq" }, l.Wait(1));
            }
        }

        // Fills the named inputs (name, text, ...), clicks 计算, and returns the result and the message boxes answered.
        private static string Calc(Form form, Action<Form> setup, params string[] inputs)
        {
            using (form)
            {
                // The inputs come in name/value pairs; Controls[name] finds only the form's direct
                // children.
                for (int i = 0; i < inputs.Length; i += 2)
                {
                    form.Controls[inputs[i]].Text = inputs[i + 1];
                }
                // setup runs after the text inputs, so it can choose combo items, radio buttons or
                // dates on top of them.
                setup?.Invoke(form);
                form.Show();
                var dialogs = TestSupport.AnswerDialogs(() => ((Button)form.Controls["btnCalc"]).PerformClick());
                // Calc disposes the form it is given through using, so each call needs a new form.
                return form.Controls["lblResult"].Text + string.Concat(dialogs);
            }
        }

        [Fact]
        public void YysIsTurnoverTimesRate()
        {
            // 100000 × 5% = 5000.00; an all-blank turnover counts as empty.
            Assert.Equal("应纳营业税：5000.00 元", Calc(new FrmYYS(), null, "txtYye", "100000", "txtSl", "5"));
            Assert.Equal("提示|请输入营业额！", Calc(new FrmYYS(), null, "txtYye", " ", "txtSl", "5"));
        }

        [Fact]
        public void YhsUsesTheChosenContractTypesRate()
        {
            Action<Form> loan = f => ((ComboBox)f.Controls["cmbSm"]).SelectedIndex = 7;
            // With index 7 chosen, the expected 50.00 on 1000000 is a rate of 0.005%; a
            // non-numeric amount is refused.
            Assert.Equal("应纳印花税：50.00 元", Calc(new FrmYHS(), loan, "txtJe", "1000000"));
            Assert.Equal("提示|计税金额必须是数字！", Calc(new FrmYHS(), null, "txtJe", "一百万"));
        }

        [Fact]
        public void FcsIsByValueOrByRent()
        {
            // By value: 1000000 × (1 − 30%) × 1.2% = 8400.00.
            Assert.Equal("应纳房产税：8400.00 元", Calc(new FrmFCSF(), null, "txtYz", "1000000", "txtKcbl", "30"));
            Action<Form> rent = f => ((RadioButton)f.Controls["rbCz"]).Checked = true;
            // By rent, with the value left empty: 10000 × 12% = 1200.00.
            Assert.Equal("应纳房产税：1200.00 元", Calc(new FrmFCSF(), rent, "txtYz", "", "txtZj", "10000"));
            Assert.Equal("提示|扣除比例必须是数字！", Calc(new FrmFCSF(), null, "txtYz", "1000000", "txtKcbl", "30%"));
        }

        [Fact]
        public void ZnjCountsTheDaysFromDueToPaid()
        {
            Action<Form> late = f =>
            {
                ((DateTimePicker)f.Controls["dtpYj"]).Value = new DateTime(2016, 1, 15);
                ((DateTimePicker)f.Controls["dtpSj"]).Value = new DateTime(2016, 3, 1);
            };
            // The dates are 46 days apart, and 10000 × 46 × 0.05% = 230.00.
            Assert.Equal("滞纳金：230.00 元", Calc(new FrmSFZNJ(), late, "txtSk", "10000"));
            Action<Form> early = f => ((DateTimePicker)f.Controls["dtpYj"]).Value = DateTime.Today.AddDays(3);
            // With the due date after the pay date the surcharge is 0.00, not negative.
            Assert.Equal("滞纳金：0.00 元", Calc(new FrmSFZNJ(), early, "txtSk", "10000"));
            Assert.Equal("提示|请输入税款！", Calc(new FrmSFZNJ(), late, "txtSk", ""));
        }

        [Fact]
        public void YgzShowsVatBesideBusinessTax()
        {
            // 106000 / 1.06 × 6% = 6000, minus 1340 input tax = 4660.00; the old business tax is
            // 106000 × 5% = 5300.00.
            Assert.Equal("应纳增值税：4660.00 元，原应纳营业税：5300.00 元",
                Calc(new FrmYGZFS(), null, "txtHsxse", "106000", "txtJxse", "1340", "txtYye", "106000"));
            Assert.Equal("提示|进项税额必须是数字！", Calc(new FrmYGZFS(), null, "txtHsxse", "106000", "txtJxse", "abc", "txtYye", "106000"));
        }
    }
}
