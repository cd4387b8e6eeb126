/*
 * Attached bool property RecognizesAccessKey, defaulting to true, that XAML can set on any element
 * and read back. The class itself does nothing with the value.
 */
using System.Windows;

namespace Quasavel.Garsavo.StandardGuiResources.Behaviors
{
    public class RecognizesAccessKeyBehavior
    {
        public static readonly DependencyProperty RecognizesAccessKeyProperty =
            DependencyProperty.RegisterAttached("RecognizesAccessKey", typeof(bool),
                typeof(RecognizesAccessKeyBehavior), new UIPropertyMetadata(true));

        public static bool GetRecognizesAccessKey(DependencyObject obj)
        {
            return (bool) obj.GetValue(RecognizesAccessKeyProperty);
        }

        public static void SetRecognizesAccessKey(DependencyObject obj, bool value)
        {
            obj.SetValue(RecognizesAccessKeyProperty, value);
        }
    }
}
