using System;
using System.Globalization;
using System.Windows.Data;

namespace Quasavel.Garsavo.VectorCustomDialogs.Converter
{
    /// <summary>
    /// Gives a list column the width 0 where its name (or visibility flag) is blank, as
    /// CollapseOnBlankConverter.IsBlank decides, and an automatic width otherwise.
    /// </summary>
    public class ColumnNameToWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return CollapseOnBlankConverter.IsBlank(value) ? 0.0 : double.NaN;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("unexpected Convertback");
        }
    }
}
