/*
 * Maps a requested button set to a new button user control plus its caption strings, falling back
 * to localized resource captions whenever the caller's captions don't match the number of buttons
 * in that set. GetDialogButtons is the entry point. It and
 * CheckLocalizationCardinalityWithButtonType both call GetDefaultButtonCaption, which picks a
 * culture from the dialog language and reads one resource string per button. IsPositiveButtonState
 * classifies a result value without needing an instance. The class holds no state apart from a
 * disposed flag.
 */
using System;
using System.Globalization;
using System.Resources;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonViews;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.Properties;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonControl
{
    /// <summary>
    /// Implements IDisposable, but Dispose only sets a flag, and no method checks that flag, so an
    /// instance serves any number of calls before or after disposal.
    /// </summary>
    public class ButtonFactory : IDisposable
    {
        #region Public Members

        /// <summary>
        /// In this enum all the return values of the user controls are defined.
        /// </summary>
        public enum ButtonReturnValue
        {
            /// <summary>
            /// returns when the dialog times out
            /// </summary>
            TimeOut = -8,

            /// <summary>
            /// returns when button 'ok' is hit
            /// </summary>
            Ok = 0,

            /// <summary>
            /// returns when 'no' is hit
            /// </summary>
            No = 1,

            /// <summary>
            /// returns when 'cancel' is hit
            /// </summary>
            Cancel = 2,

            /// <summary>
            /// returns when 'retry' is hit
            /// </summary>
            Retry = 3,

            /// <summary>
            /// returns when 'abort' is hit
            /// </summary>
            Abort = 4,

            /// <summary>
            /// returns when 'ignore' is hit
            /// </summary>
            Ignore = 5,

            /// <summary>
            /// returns when 'yes' is hit
            /// </summary>
            Yes = 6,

            /// <summary>
            /// returns when 'accept' is hit
            /// </summary>
            Accept = 7,
        }


        /// <summary>
        /// In this enum all buttons which can be selected are defined.
        /// </summary>
        public enum DialogButtons
        {
            /// <summary>
            /// Creates the buttons ok
            /// </summary>
            Ok = 0,

            /// <summary>
            /// Creates the buttons ok and cancel
            /// </summary>
            OkCancel = 1,

            /// <summary>
            /// Creates the buttons yes and no
            /// </summary>
            YesNo = 2,

            /// <summary>
            /// Creates the buttons yes, no and cancel
            /// </summary>
            YesNoCancel = 3,

            /// <summary>
            /// Creates the buttons abort, retry and cancel
            /// </summary>
            AbortRetryCancel = 4,

            /// <summary>
            /// Creates the buttons retry and cancel
            /// </summary>
            RetryCancel = 5,

            /// <summary>
            /// Creates the buttons accept and cancel
            /// </summary>
            AcceptCancel = 6,

            /// <summary>
            /// Creates the buttons abort, retry and ignore
            /// </summary>
            AbortRetryIgnore = 7
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new control on every call, so two results never share a control. Captions from
        /// l10N are used only when their count equals the number of buttons in the set: Ok needs 1,
        /// the two-button sets need 2, and YesNoCancel, AbortRetryCancel and AbortRetryIgnore need
        /// 3. Example: YesNo with {"Ja","Nein"} keeps that array reference as is, while YesNo with
        /// {"Ja"} gets the resource captions for the chosen language instead.
        /// </summary>
        public ButtonClassObject GetDialogButtons(DialogButtons buttons, string[] l10N,Enums.DialogLanguage enmDialogLanguage )
        {
            // Null is treated as zero captions, so the length checks below never dereference null
            // and every set falls back to the default captions.
            if (l10N == null)
                l10N = new string[] {};

            // Each case tests for the exact count, so too many captions are rejected just like too
            // few; for example, three strings for OkCancel yield the defaults.
            switch (buttons)
            {
                // Ok is the only one-button set, so it is the only case that accepts a single
                // caption; a one-element array for any other set is replaced by defaults.
                case DialogButtons.Ok:
                    return new ButtonClassObject(new Ok(),
                                                 buttons,
                                                 l10N.Length != 1
                                                     ? GetDefaultButtonCaption(DialogButtons.Ok, enmDialogLanguage)
                                                     : l10N);
                // Default OkCancel captions come in Ok, Cancel order from GetDefaultButtonCaption;
                // a caller's two strings are passed through in the order given.
                case DialogButtons.OkCancel:
                    return new ButtonClassObject(new OkCancel(),
                                                 buttons,
                                                 l10N.Length != 2
                                                     ? GetDefaultButtonCaption(DialogButtons.OkCancel, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.YesNo:
                    return new ButtonClassObject(new YesNo(),
                                                 buttons,
                                                 l10N.Length != 2
                                                     ? GetDefaultButtonCaption(DialogButtons.YesNo, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.YesNoCancel:
                    return new ButtonClassObject(new YesNoCancel(),
                                                 buttons,
                                                 l10N.Length != 3
                                                     ? GetDefaultButtonCaption(DialogButtons.YesNoCancel, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.AbortRetryCancel:
                    return new ButtonClassObject(new AbortRetryCancel(),
                                                 buttons,
                                                 l10N.Length != 3
                                                     ? GetDefaultButtonCaption(DialogButtons.AbortRetryCancel, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.RetryCancel:
                    return new ButtonClassObject(new RetryCancel(),
                                                 buttons,
                                                 l10N.Length != 2
                                                     ? GetDefaultButtonCaption(DialogButtons.RetryCancel, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.AcceptCancel:
                    return new ButtonClassObject(new AcceptCancel(),
                                                 buttons,
                                                 l10N.Length != 2
                                                     ? GetDefaultButtonCaption(DialogButtons.AcceptCancel, enmDialogLanguage)
                                                     : l10N);
                case DialogButtons.AbortRetryIgnore:
                    return new ButtonClassObject(new AbortRetryIgnore(),
                                                 buttons,
                                                 l10N.Length != 3
                                                     ? GetDefaultButtonCaption(DialogButtons.AbortRetryIgnore, enmDialogLanguage)
                                                     : l10N);
                // Reached only for values outside the eight named members, such as a cast integer.
                // It builds the OkCancel control and OkCancel captions, but ButtonsClassType still
                // carries the original unnamed value.
                default:
                    return new ButtonClassObject(new OkCancel(),
                                                 buttons,
                                                 l10N.Length != 2
                                                     ? GetDefaultButtonCaption(DialogButtons.OkCancel, enmDialogLanguage)
                                                     : l10N);
            }
        }

        /// <summary>
        /// Returns one resource string per button, in the order the set's name lists them; for
        /// example, YesNoCancel gives the strButtonYes, strButtonNo and strButtonCancel texts. Each
        /// call returns a new array.
        /// </summary>
        public string[] GetDefaultButtonCaption(DialogButtons buttons, Enums.DialogLanguage enmDialogLanguage)
        {
            // English is the starting culture, so any language value not handled in the switch
            // below keeps English captions.
            var enuUsedLocalize = CultureInfo.GetCultureInfo("en");
            // ResourceManager.GetString with a specific culture falls back to the neutral
            // resources when that culture has no entry for a key.
            ResourceManager resourceManager = Resources.ResourceManager;

            // Only four languages map to a culture; the two-letter neutral cultures are passed so
            // that lookups use that language's resources where present.
            switch (enmDialogLanguage)
            {
                case Enums.DialogLanguage.English:
                {
                    enuUsedLocalize = CultureInfo.GetCultureInfo("en");
                    break;
                }
                case Enums.DialogLanguage.German:
                {
                    enuUsedLocalize = CultureInfo.GetCultureInfo("de");

                    break;
                }
                case Enums.DialogLanguage.Italian:
                {
                    enuUsedLocalize = CultureInfo.GetCultureInfo("it");

                    break;
                }
                case Enums.DialogLanguage.Spanish:
                {
                    enuUsedLocalize = CultureInfo.GetCultureInfo("es");

                    break;
                }
            }

            // Keys are shared between sets, so changing one resource text, such as
            // strButtonCancel, changes every set that shows that button.
            switch (buttons)
            {
                case DialogButtons.Ok:
                    return new[] { resourceManager.GetString("strButtonOk", enuUsedLocalize) };
                case DialogButtons.OkCancel:
                    return new[] { resourceManager.GetString("strButtonOk", enuUsedLocalize), resourceManager.GetString("strButtonCancel", enuUsedLocalize) };
                case DialogButtons.YesNo:
                    return new[] { resourceManager.GetString("strButtonYes", enuUsedLocalize), resourceManager.GetString("strButtonNo", enuUsedLocalize) };
                case DialogButtons.YesNoCancel:
                    return new[] { resourceManager.GetString("strButtonYes", enuUsedLocalize), resourceManager.GetString("strButtonNo", enuUsedLocalize),
                                   resourceManager.GetString("strButtonCancel", enuUsedLocalize) };
                case DialogButtons.AbortRetryCancel:
                    return new[] { resourceManager.GetString("strButtonAbort", enuUsedLocalize), resourceManager.GetString("strButtonRetry", enuUsedLocalize),
                                   resourceManager.GetString("strButtonCancel", enuUsedLocalize) };
                case DialogButtons.RetryCancel:
                    return new[] { resourceManager.GetString("strButtonRetry", enuUsedLocalize), resourceManager.GetString("strButtonCancel", enuUsedLocalize) };
                case DialogButtons.AcceptCancel:
                    return new[] { resourceManager.GetString("strButtonAccept", enuUsedLocalize), resourceManager.GetString("strButtonCancel", enuUsedLocalize) };
                case DialogButtons.AbortRetryIgnore:
                    return new[] { resourceManager.GetString("strButtonAbort", enuUsedLocalize), resourceManager.GetString("strButtonRetry", enuUsedLocalize),
                                   resourceManager.GetString("strButtonIgnore", enuUsedLocalize) };
                default:
                    // Null for values outside the eight named members. GetDialogButtons and
                    // CheckLocalizationCardinalityWithButtonType never reach this, because their
                    // own defaults ask for OkCancel, but a direct caller must handle null.
                    return null;
            }
        }

        /// <summary>
        /// This method checks if the entered strings does have the right amount of strings
        /// </summary>
        /// <param name="buttons">The type of button, whcih should count the string length</param>
        /// <param name="l10N">The localizated string defined in the xml</param>
        /// <returns>Returns the localization if correctly</returns>
        public string[] CheckLocalizationCardinalityWithButtonType(DialogButtons buttons, string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            // Applies the same count rule as GetDialogButtons but returns only the caption array.
            // Unlike that method it does not replace null, so l10N must not be null here.
            switch (buttons)
            {
                case DialogButtons.Ok:
                    return l10N.Length == 1
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.Ok, enmDialogLanguage);
                case DialogButtons.OkCancel:
                    return l10N.Length == 2
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.OkCancel, enmDialogLanguage);
                case DialogButtons.YesNo:
                    return l10N.Length == 2
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.YesNo, enmDialogLanguage);
                case DialogButtons.YesNoCancel:
                    return l10N.Length == 3
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.YesNoCancel, enmDialogLanguage);
                case DialogButtons.AbortRetryCancel:
                    return l10N.Length == 3
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.AbortRetryCancel, enmDialogLanguage);
                case DialogButtons.RetryCancel:
                    return l10N.Length == 2
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.RetryCancel, enmDialogLanguage);
                case DialogButtons.AcceptCancel:
                    return l10N.Length == 2
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.AcceptCancel, enmDialogLanguage);
                case DialogButtons.AbortRetryIgnore:
                    return l10N.Length == 3
                               ? l10N
                               : GetDefaultButtonCaption(DialogButtons.AbortRetryIgnore, enmDialogLanguage);
                // Values outside the named members get the OkCancel captions, matching the control
                // that GetDialogButtons builds for them.
                default:
                    return GetDefaultButtonCaption(DialogButtons.OkCancel, enmDialogLanguage);
            }
        }

        /// <summary>
        /// Helper method which returns if the button state is positive or not
        /// </summary>
        /// <param name="buttonReturnValue"></param>
        /// <returns></returns>
        public static bool IsPositiveButtonState(ButtonReturnValue buttonReturnValue)
        {
            // True only for Ok, Yes and Accept; TimeOut, No, Cancel, Retry, Abort and Ignore all
            // count as not positive. Being static, it needs no factory instance.
            return buttonReturnValue == ButtonReturnValue.Yes || buttonReturnValue == ButtonReturnValue.Ok ||
                   buttonReturnValue == ButtonReturnValue.Accept;
        }

        /// <summary>
        /// The finalizer calls Dispose on the finalizer thread; since Dispose only sets a flag,
        /// nothing is released either way.
        /// </summary>
        ~ButtonFactory()
        {
            Dispose();
        }

        #endregion

        /// <summary>
        /// Written once by Dispose and read only there, so it guards against repeated disposal and
        /// nothing else.
        /// </summary>
        private bool _isDisposed;
        #region IDisposable Members

        /// <summary>
        /// Dispose resources
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return early, so the finalizer's call after an explicit Dispose does
            // nothing.
            if (_isDisposed)
                return;
            _isDisposed = true;
        }

        #endregion
    }
}
