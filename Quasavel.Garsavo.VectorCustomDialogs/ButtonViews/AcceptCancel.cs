namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IAcceptCancel.
    /// </summary>
    public class AcceptCancel : DialogButtonsView
    {
        public AcceptCancel()
            : base("Accept", "Cancel")
        {
        }
    }
}
