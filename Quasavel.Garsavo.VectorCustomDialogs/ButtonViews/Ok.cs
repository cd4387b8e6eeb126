namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonViews
{
    /// <summary>
    /// The buttons of ButtonContracts.IOk.
    /// </summary>
    public class Ok : DialogButtonsView
    {
        public Ok()
            : base("Ok")
        {
        }
    }
}
