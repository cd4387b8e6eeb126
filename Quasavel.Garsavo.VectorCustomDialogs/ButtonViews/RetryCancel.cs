namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IRetryCancel.
    /// </summary>
    public class RetryCancel : DialogButtonsView
    {
        public RetryCancel()
            : base("Retry", "Cancel")
        {
        }
    }
}
