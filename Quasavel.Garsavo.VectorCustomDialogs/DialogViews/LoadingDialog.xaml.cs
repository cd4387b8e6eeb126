/*
 * Code-behind for the loading dialog. Any exception thrown while loading the XAML is written to
 * the console and swallowed, so construction still succeeds.
 */
using System;
using System.Windows.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    public partial class LoadingDialog
    {
        public LoadingDialog()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
