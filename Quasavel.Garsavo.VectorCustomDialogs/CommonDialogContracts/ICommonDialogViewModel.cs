/*
 * Gives dialog view models a common shape: a close callback, the button set, and a call that swaps
 * caption texts for a language.
 */
using static Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using System;

namespace  Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts
{
    public interface ICommonDialogViewModel
    {
        /// <summary>
        /// This is a delegate property rather than an event, so assigning it replaces any handler
        /// already held.
        /// </summary>
        EventHandler DialogClose { get; set; }

        DialogButtons Buttontype { get; set; }

        void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage);
    }
}
