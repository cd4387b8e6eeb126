using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.UIHelper
{
    /// <summary>
    /// Helpers for the elements of the input dialog's rows.
    /// </summary>
    public static class UIChildFinder
    {
        /// <summary>
        /// Commits the text box's text to its binding source, as leaving the box would, without
        /// moving the keyboard focus.
        /// </summary>
        public static void Defocus(TextBox textBox)
        {
            textBox?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        /// <summary>
        /// Returns the visual ancestor the given number of levels up (1 is the parent), or null
        /// where the tree ends before.
        /// </summary>
        public static DependencyObject FindVisualTreeRoot(DependencyObject element, int levels)
        {
            var ancestor = element;
            for (var level = 0; level < levels && ancestor != null; level++)
            {
                ancestor = VisualTreeHelper.GetParent(ancestor);
            }

            return ancestor;
        }
    }
}
