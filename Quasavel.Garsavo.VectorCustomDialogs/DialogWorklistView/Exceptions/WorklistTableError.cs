/*
 * Table error codes 1 to 6 for column and row bookkeeping failures as named. Zero names no member.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public enum WorklistTableError
    {
        MaximumNuberOfColumnsReached = 1,
        WorklistColumnsAlreadyInitialized = 2,
        WorklistColumnsNotInitialized = 3,
        RowIDAlreadyExist = 4,
        RowIDDoesNotExist = 5,
        RowValueCountNotEqualColumnCount = 6
    }
}
