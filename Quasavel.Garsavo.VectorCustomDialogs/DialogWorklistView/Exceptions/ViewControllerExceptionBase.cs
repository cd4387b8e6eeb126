/*
 * Common base for the worklist-view exceptions. It stores a main error group and an integer
 * sub-code, which are fixed at construction and readable only. ExceptionID joins the two with a
 * dot, the format that ExceptionManager.ConvertToErrorID parses back.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public abstract class ViewControllerExceptionBase : ApplicationException
    {
        #region public constants

        /// <summary>
        /// Fallback text returned by both subclasses' message switches when a sub-code has no case.
        /// </summary>
        public const string ERROR_MESSAGE_OF_UNDEFINED_ERROR = "Undefined error.";

        #endregion

        #region private members

        /// <summary>
        /// Stored as plain ints so that both subclasses can share these fields, whatever enum their
        /// sub-codes come from.
        /// </summary>
        private int _mainErrorID;
        private int _subErrorID;

        #endregion

        public ViewControllerExceptionBase(MainError mainErrorID,
            int subErrorID)
            : base()
        {
            _mainErrorID = (int)mainErrorID;
            _subErrorID = subErrorID;
        }

        public ViewControllerExceptionBase(MainError mainErrorID,
            int subErrorID, String message)
            : base(message)
        {
            _mainErrorID = (int)mainErrorID;
            _subErrorID = subErrorID;
        }

        public ViewControllerExceptionBase(MainError mainErrorID,
            int subErrorID, String message, Exception innerException)
            : base(message, innerException)
        {
            _mainErrorID = (int)mainErrorID;
            _subErrorID = subErrorID;
        }

        protected ViewControllerExceptionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #region public properties

        public int MainErrorID
        {
            get { return _mainErrorID; }
        }

        public int SubErrorID
        {
            get { return _subErrorID; }
        }

        public string ExceptionID
        {
            // For example, a main ID of 2 and a sub ID of 5 produce "2.5".
            get { return string.Concat(_mainErrorID, ".", _subErrorID); }
        }

        #endregion
    }
}
