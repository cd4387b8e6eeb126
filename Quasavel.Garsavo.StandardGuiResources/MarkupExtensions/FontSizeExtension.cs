/*
 * Markup extension returning Size as a double; FontSizeConverter lets XAML give it with units such
 * as pt, converted to device-independent pixels.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace Quasavel.Garsavo.StandardGuiResources.MarkupExtensions
{
    public class FontSizeExtension : MarkupExtension
    {
        [TypeConverter(typeof(FontSizeConverter))]
        public double Size { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Size;
        }
    }
}
