using System;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel
{
    /// <summary>
    /// What the configurator keeps between its starts: the custom theme file to open (none for
    /// the default theme) and the theme being edited.
    /// </summary>
    [Serializable]
    public class ThemeSettings
    {
        public string CustomThemeFullFileName { get; set; }

        public CustomTheme CustomTheme { get; set; }
    }
}
