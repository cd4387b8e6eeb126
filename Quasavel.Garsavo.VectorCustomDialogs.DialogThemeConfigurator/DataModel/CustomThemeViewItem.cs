using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel
{
    /// <summary>
    /// A custom theme as the configurator edits it: its lists hold EntryViewItems, which carry
    /// the error state and the colour guide. CustomThemeConverter turns it into a plain
    /// CustomTheme for saving.
    /// </summary>
    public class CustomThemeViewItem : CustomTheme
    {
    }
}
