/*
 * Two window styles, with ToolWindowDesign at zero as the default; this is a separate type from
 * the same-named enum nested in Enums.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl
{
    public enum WindowDesignType
    {
        ToolWindowDesign = 0,
        SplashScreenDesign
    }
}
