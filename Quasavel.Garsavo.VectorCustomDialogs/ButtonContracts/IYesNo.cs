/*
 * Exposes yes and no as commands, each with a caption string that can be set.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IYesNo
    {
        ICommand YesCommand { get; }
        ICommand NoCommand { get; }

        string YesString { get; set; }
        string NoString { get; set; }
    }
}
