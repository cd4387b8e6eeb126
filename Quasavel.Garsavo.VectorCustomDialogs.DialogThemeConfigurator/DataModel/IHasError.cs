namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel
{
    /// <summary>
    /// An item whose value may be invalid; the view shows it and the commands wait for it.
    /// </summary>
    public interface IHasError
    {
        bool HasError { get; set; }
    }
}
