/*
 * Encoding choices numbered from ASCII at zero to User at seven. Inside this namespace the name
 * resolves to this enum even where System.Text is imported.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    public enum Encoding
    {
        ASCII = 0,
        UTF7,
        UTF8,
        UTF16,
        UTF16BigEndian,
        UTF32,
        Default,
        User,
    }
}
