/*
 * Row states numbered from one, so default(RowStatus), which is zero, names no member.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    public enum RowStatus
    {
        OK = 1,
        Warning = 2,
        Error = 3
    }
}
