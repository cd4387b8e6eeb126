/*
 * Maps settings both ways, building a new settings object on each call. The theme file path is
 * copied unchanged, and the theme is handed to CustomThemeConverter.
 */
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper
{
    /// <summary>
    /// Converts between the stored settings and the ones the configurator edits, with their
    /// theme. Null stays null.
    /// </summary>
    public static class ThemeSettingsConverter
    {
        public static ThemeSettingsViewItem ToThemeSettingsViewItem(ThemeSettings themeSettings)
        {
            if (themeSettings == null)
            {
                return null;
            }

            return new ThemeSettingsViewItem
            {
                CustomThemeFullFileName = themeSettings.CustomThemeFullFileName,
                CustomTheme = CustomThemeConverter.ToCustomThemeViewItem(themeSettings.CustomTheme)
            };
        }

        public static ThemeSettings ToThemeSettings(ThemeSettingsViewItem themeSettingsViewItem)
        {
            if (themeSettingsViewItem == null)
            {
                return null;
            }

            // If the theme is not a CustomThemeViewItem, the as cast gives null and ToCustomTheme
            // returns null, so the ?? keeps that same theme object; a null theme stays null.
            return new ThemeSettings
            {
                CustomThemeFullFileName = themeSettingsViewItem.CustomThemeFullFileName,
                CustomTheme = CustomThemeConverter.ToCustomTheme(themeSettingsViewItem.CustomTheme as CustomThemeViewItem)
                              ?? themeSettingsViewItem.CustomTheme
            };
        }
    }
}
