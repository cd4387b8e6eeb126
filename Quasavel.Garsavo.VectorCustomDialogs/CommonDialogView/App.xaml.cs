using System.Windows;

namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogView
{
    /// <summary>
    /// Interaction logic for App
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// App class
        /// </summary>
        public App()
        {
            // Loads App.xaml, which declares no resources and no startup window.
            InitializeComponent();
        }
    }
}
