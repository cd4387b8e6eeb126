/*
 * Two error categories whose member names match the ViewControllerError and WorklistTableError
 * enums. Zero names no member.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions
{
    public enum MainError
    {
        ViewControllerError = 1,
        WorklistTableError = 2
    }
}
