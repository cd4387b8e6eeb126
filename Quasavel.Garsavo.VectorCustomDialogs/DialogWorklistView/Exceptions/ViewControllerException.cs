/*
 * Exception for view-controller failures, always tagged with MainError.ViewControllerError and
 * carrying a ViewControllerError sub-code. The one-argument constructor takes its Message from a
 * switch over that sub-code, while the other constructors use the caller's text.
 * ExceptionManager.GetStandardErrorMessage builds instances only to read this standard text.
 */
using System;
using System.Runtime.Serialization;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public class ViewControllerException : ViewControllerExceptionBase
    {
        /// <summary>
        /// The message is computed before the base constructor runs, so CreateStandardErrorMessage
        /// has to be static and cannot use instance state.
        /// </summary>
        public ViewControllerException(ViewControllerError subErrorID)
            : base(MainError.ViewControllerError, (int)subErrorID,
            CreateStandardErrorMessage((int)subErrorID))
        {
        }

        public ViewControllerException(ViewControllerError subErrorID,
            String message)
            : base(MainError.ViewControllerError, (int)subErrorID, message)
        {
        }

        public ViewControllerException(ViewControllerError subErrorID,
            String message, 
            Exception innerException)
            : base(MainError.ViewControllerError, (int)subErrorID, message, innerException)
        {
        }

        protected ViewControllerException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        /// <summary>
        /// The sub-code arrives as an int and is cast back to the enum; values not listed here
        /// still reach the switch.
        /// </summary>
        private static String CreateStandardErrorMessage(int subErrorID)
        {
            switch ((ViewControllerError)subErrorID)
            {
                case ViewControllerError.SystemError:
                    return "System error occured.";

                case ViewControllerError.FunctionNotImplemented:
                    return "The function is not implemented.";

                case ViewControllerError.FunctionNotSupported:
                    return "The function is not supported.";

                case ViewControllerError.FunctionParamaterIsOutOfRange:
                    return "The function parameter is out of range.";

                case ViewControllerError.FunctionParamaterHasWrongFormat:
                    return "The function parameter has a wrong format.";

                case ViewControllerError.FunctionParamaterIsNullOrEmpty:
                    return "The function parameter is NULL or empty.";

                case ViewControllerError.FunctionNotSupportedWhileWorklistViewIsVisible:
                    return "The function is not supported while the worklist view is visible.";

                case ViewControllerError.InvalidFunctionInstantiationOrder:
                    return "The function was called in incorrect instantiation order.";

                // Any value without a case, including an integer that is not defined in the enum,
                // gets the shared undefined-error text.
                default:
                    return ViewControllerExceptionBase.ERROR_MESSAGE_OF_UNDEFINED_ERROR;
            }
        }
    }
}
