/*
 * Turns a dotted "main.sub" error identifier back into its two integers and maps such a pair to
 * its standard message. ConvertToErrorID checks that the text has exactly two parts, that both
 * parse as Int32, that the main part matches a MainError group, and that the sub part is defined
 * in that group's enum. It is the reverse of ViewControllerExceptionBase.ExceptionID. Every
 * rejected input throws ViewControllerException: FunctionParamaterIsNullOrEmpty for null or empty
 * text, and FunctionParamaterHasWrongFormat for anything else.
 */
using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    internal static class ExceptionManager
    {
        #region public static methods

        /// <summary>
        /// Converts the exceptionID into the mainErrorID and the subErrorID.
        /// </summary>
        /// <param name="exceptionID">The format of the exceptionID must be mainErrorID.subErrorID.</param>
        public static void ConvertToErrorID(string exceptionID, out int mainErrorID, out int subErrorID)
        {
            mainErrorID = 0;
            subErrorID = 0;

            // Null and empty input get their own error code, so this test must come before any
            // other check.
            if (String.IsNullOrEmpty(exceptionID))
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterIsNullOrEmpty,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' is NULL or empty. "
                    + "(exceptionID = '" + exceptionID + "'");
            }

            // Splitting on '.' needs exactly two pieces: "3.2" gives ["3","2"] and passes, while
            // "3" (one piece) and "3.2.1" (three pieces) are rejected.
            string[] tmpIDs = exceptionID.Split('.');
            if (tmpIDs == null
                || tmpIDs.Length != 2)
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterHasWrongFormat,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                    + "(exceptionID = '" + exceptionID + "'");
            }

            // A leading dot such as ".5" splits into ["", "5"], so the main part is empty and the
            // input is rejected here.
            if (String.IsNullOrEmpty(tmpIDs[0]))
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterHasWrongFormat,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                    + "(exceptionID = '" + exceptionID + "'");
            }

            // A trailing dot such as "5." leaves the sub part empty.
            if (String.IsNullOrEmpty(tmpIDs[1]))
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterHasWrongFormat,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                    + "(exceptionID = '" + exceptionID + "'");
            }

            int tmpMainErrorID;
            int tmpSubErrorID;
            try
            {
                // Convert.ToInt32 throws FormatException for non-numeric text like "a.b" and
                // OverflowException for values beyond Int32. Both are rethrown as the same
                // wrong-format ViewControllerException, so callers deal with a single exception
                // type.
                tmpMainErrorID = Convert.ToInt32(tmpIDs[0]);
                tmpSubErrorID = Convert.ToInt32(tmpIDs[1]);
            }
            catch (System.FormatException)
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterHasWrongFormat,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                    + "(exceptionID = '" + exceptionID + "'");
            }
            catch (System.OverflowException)
            {
                throw new ViewControllerException(
                    ViewControllerError.FunctionParamaterHasWrongFormat,
                    "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                    + "(exceptionID = '" + exceptionID + "'");
            }

            // The main ID picks which enum validates the sub ID. A sub value that is defined only
            // in the other group's enum is therefore rejected.
            switch (tmpMainErrorID)
            {
                case (int)MainError.ViewControllerError:
                    if (!Enum.IsDefined(typeof(ViewControllerError), tmpSubErrorID))
                    {
                        throw new ViewControllerException(
                            ViewControllerError.FunctionParamaterHasWrongFormat,
                            "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                            + "(exceptionID = '" + exceptionID + "'");
                    }

                    break;

                case (int)MainError.WorklistTableError:
                    if (!Enum.IsDefined(typeof(WorklistTableError), tmpSubErrorID))
                    {
                        throw new ViewControllerException(
                            ViewControllerError.FunctionParamaterHasWrongFormat,
                            "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                            + "(exceptionID = '" + exceptionID + "'");
                    }

                    break;

                default:
                    throw new ViewControllerException(
                        ViewControllerError.FunctionParamaterHasWrongFormat,
                        "The parameter 'exceptionID' of the function 'ConvertToErrorID' has a wrong format. "
                        + "(exceptionID = '" + exceptionID + "'");
            }

            // The out values are overwritten only after every check has passed, so a successful
            // call always yields a validated pair.
            mainErrorID = tmpMainErrorID;
            subErrorID = tmpSubErrorID;
        }

        /// <summary>
        /// Gets the standard error message for a specific main and sub error ID.
        /// </summary>
        public static string GetStandardErrorMessage(int mainErrorID,
            int subErrorID)
        {
            // The matching exception is built only to read its Message and is never thrown. Its
            // one-argument constructor looks up the text, and a sub ID outside the enum falls to
            // that lookup's default text.
            if (mainErrorID == (int)MainError.ViewControllerError)
            {
                ViewControllerException tmpViewControllerEx = new ViewControllerException((ViewControllerError)subErrorID);
                return tmpViewControllerEx.Message;

            }
            else if (mainErrorID == (int)MainError.WorklistTableError)
            {
                WorklistTableException tmpWorklistTableEx = new WorklistTableException((WorklistTableError)subErrorID);
                return tmpWorklistTableEx.Message;
            }

            // An unknown main ID gets the same text as
            // ViewControllerExceptionBase.ERROR_MESSAGE_OF_UNDEFINED_ERROR.
            return "Undefined error.";
        }

        #endregion
    }
}
