using System;
using System.Collections.Generic;

namespace Quasavel.Garsavo.VectorCustomDialogs.CustomTheming
{
    /// <summary>
    /// The values a custom theme sets over the standard colours and fonts, stored as XML that
    /// CustomTheme.xsd describes.
    /// </summary>
    [Serializable]
    public class CustomTheme
    {
        public List<Entry> Colors { get; set; } = new List<Entry>();

        public List<Entry> FontFamily { get; set; } = new List<Entry>();

        public List<Entry> FontSize { get; set; } = new List<Entry>();
    }
}
