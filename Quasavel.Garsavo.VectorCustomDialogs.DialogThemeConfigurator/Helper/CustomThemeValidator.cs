using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper
{
    /// <summary>
    /// Checks the values of a custom theme and marks every entry with its error state: a colour
    /// is "#" and 3, 4, 6 or 8 hexadecimal digits, a font family is not empty, a font size is a
    /// positive number with "." as decimal sign.
    /// </summary>
    public static class CustomThemeValidator
    {
        private static readonly Regex ColorPattern = new Regex("^#([0-9A-Fa-f]{3,4}|[0-9A-Fa-f]{6}|[0-9A-Fa-f]{8})$");

        /// <summary>
        /// Returns false if any entry is invalid.
        /// </summary>
        public static bool Validate(CustomThemeViewItem customTheme)
        {
            var areColorsValid = Validate(customTheme.Colors, value => value != null && ColorPattern.IsMatch(value));
            var areFontFamiliesValid = Validate(customTheme.FontFamily, value => !string.IsNullOrWhiteSpace(value));
            var areFontSizesValid = Validate(customTheme.FontSize, value =>
                double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var fontSize) && fontSize > 0);

            return areColorsValid && areFontFamiliesValid && areFontSizesValid;
        }

        private static bool Validate(IEnumerable<Entry> entries, Func<string, bool> isValid)
        {
            var areValid = true;
            foreach (var entry in entries.OfType<EntryViewItem>())
            {
                entry.HasError = !isValid(entry.Value);
                areValid &= !entry.HasError;
            }

            return areValid;
        }
    }
}
