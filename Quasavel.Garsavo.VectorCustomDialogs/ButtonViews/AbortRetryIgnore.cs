namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IAbortRetryIgnore.
    /// </summary>
    public class AbortRetryIgnore : DialogButtonsView
    {
        public AbortRetryIgnore()
            : base("Abort", "Retry", "Ignore")
        {
        }
    }
}
