/*
 * An assembly-level attribute, repeatable per assembly, whose constructor stores one namespace
 * name that outside code can only read back.
 */
using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Annotations
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorImportNamespaceAttribute : Attribute
    {
        public RazorImportNamespaceAttribute([NotNull] string name)
        {
            Name = name;
        }

        [NotNull]
        public string Name { get; private set; }
    }
}
