/*
 * Declares one check that takes a string, a string predicate and a mandatory flag, and answers
 * with a bool.
 */
using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.Validation
{
    public interface IExecuteValidation
    {
        bool CanExecuteValidation(string valueToVerify, Func<string, bool> function, bool validationIsMandatory);
    }
}
