/*
 * Code-behind for a WPF user control whose constructor loads its XAML markup and passes any load
 * failure on to the code that creates the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for ImageRadioButtonDialogView.xaml
    /// </summary>
    public partial class ImageRadioButtonDialogView : UserControl
    {
        public ImageRadioButtonDialogView()
        {
            try
            {
                // Errors raised while the markup is parsed come out of this call.
                InitializeComponent();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
