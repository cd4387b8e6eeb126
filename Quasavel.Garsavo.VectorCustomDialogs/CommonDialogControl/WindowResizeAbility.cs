/*
 * Two resize options, with Fixed at zero as the default; this is a separate type from the
 * same-named enum nested in Enums.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl
{
    public enum WindowResizeAbility
    {
        Fixed = 0,
        Resizeable
    }
}
