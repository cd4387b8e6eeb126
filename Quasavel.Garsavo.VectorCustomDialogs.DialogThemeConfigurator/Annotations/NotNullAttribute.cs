using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Annotations
{
    /// <summary>
    /// Marks a value that is never null, for code analysis.
    /// </summary>
    public sealed class NotNullAttribute : Attribute
    {
    }
}
