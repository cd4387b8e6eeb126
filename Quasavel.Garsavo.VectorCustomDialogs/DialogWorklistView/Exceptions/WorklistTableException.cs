/*
 * Exception for worklist-table failures, always tagged with MainError.WorklistTableError and
 * carrying a WorklistTableError sub-code. It mirrors ViewControllerException: the one-argument
 * constructor fills Message from the switch below, while the other constructors take
 * caller-supplied text. ExceptionManager uses the one-argument form to look up standard messages.
 */
using System;
using System.Runtime.Serialization;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public class WorklistTableException : ViewControllerExceptionBase
    {
        /// <summary>
        /// The standard message is resolved statically, before the base constructor stores the IDs.
        /// </summary>
        public WorklistTableException(WorklistTableError subErrorID)
            : base(MainError.WorklistTableError, (int)subErrorID,
            CreateStandardErrorMessage((int)subErrorID))
        {
        }

        public WorklistTableException(WorklistTableError subErrorID,
            String message)
            : base(MainError.WorklistTableError, (int)subErrorID, message)
        {
        }

        public WorklistTableException(WorklistTableError subErrorID,
            String message,
            Exception innerException)
            : base(MainError.WorklistTableError, (int)subErrorID, message, innerException)
        {
        }

        protected WorklistTableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// This runs inside the constructor's base call, so it has to be static.
        /// </summary>
        private static String CreateStandardErrorMessage(int subErrorID)
        {
            switch ((WorklistTableError)subErrorID)
            {
                case WorklistTableError.MaximumNuberOfColumnsReached:
                    return "The maximum number of allowed columns is reached.";

                case WorklistTableError.WorklistColumnsAlreadyInitialized:
                    return "The worklist colums are already initilized.";

                case WorklistTableError.WorklistColumnsNotInitialized:
                    return "The worklist colums are not initilized.";

                case WorklistTableError.RowIDAlreadyExist:
                    return "A row with this id already exist.";

                case WorklistTableError.RowIDDoesNotExist:
                    return "A row with this id does not exist.";

                case WorklistTableError.RowValueCountNotEqualColumnCount:
                    return "The number of row values is not equal to the number of colums of the table.";

                // Unlisted or undefined sub-codes fall back to the shared undefined-error text.
                default:
                    return ViewControllerExceptionBase.ERROR_MESSAGE_OF_UNDEFINED_ERROR;
            }
        }
    }
}
