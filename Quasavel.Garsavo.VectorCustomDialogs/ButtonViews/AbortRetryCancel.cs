namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IAbortRetryCancel.
    /// </summary>
    public class AbortRetryCancel : DialogButtonsView
    {
        public AbortRetryCancel()
            : base("Abort", "Retry", "Cancel")
        {
        }
    }
}
