using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Quasavel.Garsavo.VectorCustomDialogs.Converter
{
    /// <summary>
    /// Collapses control if value of Converter is empty (or 0), otherwise it will show up
    /// </summary>
    public class CollapseOnBlankConverter : IValueConverter
    {
        #region Public Functions

        /// <summary>
        /// Returns whether passed value is empty (empty string, null, 0 etc.)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsBlank(object value)
        {
            // Only bool, string, int, double, decimal and DateTime have a blank value here. Values
            // such as a long or float 0, or a string of spaces, are never blank and stay visible.
            return value == null ||
                        (value is bool && !(bool) value) ||
                        (value is string && ((string) value).Length == 0) ||
                        (value is int && (int) value == 0) ||
                        (value is double && (double) value == 0) ||
                        (value is decimal && (decimal) value == 0) ||
                        (value is DateTime && (DateTime) value == DateTime.MinValue);
        }

        #region IvalueConverter Members

        /// <summary>
        /// Converter function. Converts an empty value to a Visibility.Collapsed.
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Visibility.Visible or Visibility.Collapsed if input value is null, empty, false or 0</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Blank values collapse the control, so it takes no layout space, not just becomes
            // invisible.
            if (IsBlank(value))
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This converter works one way only. A two-way binding that writes back through it
            // throws.
            throw new NotSupportedException("unexpected Convertback");
        }
        #endregion

        #endregion
    }
}
