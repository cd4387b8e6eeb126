/*
 * Code-behind for a view marked Obsolete, so any use of this type draws a compiler warning; it
 * only loads its XAML.
 */
using System;
using System.Windows.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    [Obsolete("Not used anymore")]
    public partial class LoadingWithListDialogView
    {
        public LoadingWithListDialogView()
        {
            InitializeComponent();
        }
    }
}
