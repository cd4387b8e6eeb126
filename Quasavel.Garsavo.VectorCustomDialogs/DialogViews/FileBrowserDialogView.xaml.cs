/*
 * Code-behind for a WPF user control whose constructor only loads its XAML markup; the base type
 * is written in full because the imported System.Windows.Forms also declares a UserControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for FileBrowserDialogView.xaml
    /// </summary>
    public partial class FileBrowserDialogView : System.Windows.Controls.UserControl
    {
        public FileBrowserDialogView()
        {
            // Builds the controls declared in the markup; named elements stay null until this has
            // run.
            this.InitializeComponent();
        }
    }
}
