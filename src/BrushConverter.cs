/*
 * Maps a repair result text to a brush for WPF bindings. The failure text gives red and the
 * success text gives green. Null, empty or any other value gives black. Converting back always
 * returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace RalvoNo
{
    public class BrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == "" || value == null)
            {
                return Brushes.Black;
            }
            else if (value.ToString() == "修复失败")
                return Brushes.Red;
            else if (value.ToString() == "修复成功")
                return Brushes.Green;
            return Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;


        }
    }
}
