namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel
{
    /// <summary>
    /// The settings as the configurator edits them: their theme is a CustomThemeViewItem.
    /// ThemeSettingsConverter turns them into plain ThemeSettings for saving.
    /// </summary>
    public class ThemeSettingsViewItem : ThemeSettings
    {
    }
}
