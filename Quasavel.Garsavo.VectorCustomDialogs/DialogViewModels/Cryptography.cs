/*
 * Hash choices, with None at zero as the default and the rest numbered upward from one.
 */
namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    public enum Cryptography
    {
        None = 0,
        MD5,
        SHA1,
        SHA256,
        SHA384,
        SHA512
    }
}
