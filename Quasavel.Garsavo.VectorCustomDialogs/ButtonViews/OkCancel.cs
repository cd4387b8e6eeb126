namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IOkCancel.
    /// </summary>
    public class OkCancel : DialogButtonsView
    {
        public OkCancel()
            : base("Ok", "Cancel")
        {
        }
    }
}
