namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IYesNo.
    /// </summary>
    public class YesNo : DialogButtonsView
    {
        public YesNo()
            : base("Yes", "No")
        {
        }
    }
}
