/*
 * Setup stages numbered in the order listed, from Undefined at zero, which is the default, to
 * Showing at four.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    public enum WorklistRunLevel
    {
        Undefined = 0,
        DialogInitialized = 1,
        ColumnsInitialized = 2,
        RowsAdded = 3,
        Showing = 4
    }
}
