/*
 * Code-behind for the radio-button dialog. An exception thrown while loading the XAML is rethrown
 * with throw e, so the reported stack trace starts at this constructor.
 */
using System;
using System.Windows.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    public partial class RadioButtonDialogView
    {
        public RadioButtonDialogView()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
