namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IYesNoCancel.
    /// </summary>
    public class YesNoCancel : DialogButtonsView
    {
        public YesNoCancel()
            : base("Yes", "No", "Cancel")
        {
        }
    }
}
