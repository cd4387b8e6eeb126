/*
 * Error codes 1 to 8, one for each kind of call failure as named. Zero names no member, so
 * default(ViewControllerError) matches none of them.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public enum ViewControllerError
    {
        SystemError = 1,
        FunctionNotImplemented = 2,
        FunctionNotSupported = 3,
        FunctionParamaterIsOutOfRange = 4,
        FunctionParamaterHasWrongFormat = 5,
        FunctionParamaterIsNullOrEmpty = 6,
        FunctionNotSupportedWhileWorklistViewIsVisible = 7,
        InvalidFunctionInstantiationOrder = 8
    }
}
