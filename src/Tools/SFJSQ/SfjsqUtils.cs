/*
 * Shared input check for the calculator forms: each click handler calls ReadNumber once per field
 * and goes on only while it returns true.
 */
using System.Windows.Forms;

namespace Aisino.FrmTools.plugin.SFJSQ
{
    static class SfjsqUtils
    {
        /// <summary>
        /// 读取输入框中的数字；为空或不是数字时提示并返回false。
        /// </summary>
        public static bool ReadNumber(TextBox box, string name, out decimal value)
        {
            value = 0;
            string text = box.Text.Trim();
            if (text.Length == 0)
            {
                MessageBox.Show("请输入" + name + "！", "提示");
                return false;
            }
            // Parsing uses the current culture's number format; when it fails, TryParse leaves
            // value at 0.
            if (!decimal.TryParse(text, out value))
            {
                MessageBox.Show(name + "必须是数字！", "提示");
                return false;
            }
            return true;
        }
    }
}
