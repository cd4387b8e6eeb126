/*
 * Row processing modes numbered from one, so default(ProcessingMode), which is zero, names no
 * member.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    public enum ProcessingMode
    {
        Process = 1,
        Exclude = 2,
        Remove = 3
    }
}
