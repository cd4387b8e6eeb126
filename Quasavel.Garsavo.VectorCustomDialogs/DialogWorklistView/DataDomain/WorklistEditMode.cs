/*
 * Combinations of processing modes as named, numbered from one, so zero names no member.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain
{
    public enum WorklistEditMode
    {
        ProcessExcludeRemove = 1,
        ProcessExclude = 2,
        ProcessRemove = 3,
    }
}
