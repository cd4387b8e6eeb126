/*
 * Checks the captions ButtonFactory gives each button set: the defaults come from the dialog
 * language, and custom captions are kept only where their count matches the number of buttons.
 */
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class ButtonFactoryTests
    {
        private readonly ButtonFactory _buttonFactory = new ButtonFactory();

        [Fact]
        public void DefaultCaptionsComeFromTheResourcesOfTheDialogLanguage()
        {
            // YesNoCancel has three buttons, so three captions come back in button order for each
            // language.
            Assert.Equal(new[] { "Yes", "No", "Cancel" },
                _buttonFactory.GetDefaultButtonCaption(ButtonFactory.DialogButtons.YesNoCancel, Enums.DialogLanguage.English));
            Assert.Equal(new[] { "Ja", "Nein", "Abbrechen" },
                _buttonFactory.GetDefaultButtonCaption(ButtonFactory.DialogButtons.YesNoCancel, Enums.DialogLanguage.German));
        }

        [Fact]
        public void CustomCaptionsCountOnlyWhenTheirNumberMatchesTheButtons()
        {
            var captions = new[] { "Go", "Stop" };

            // Two captions fit the two buttons of OkCancel, so the very same array comes back. The
            // three buttons of AbortRetryIgnore do not match two captions, so they fall back to
            // the German defaults.
            Assert.Same(captions, _buttonFactory.CheckLocalizationCardinalityWithButtonType(
                ButtonFactory.DialogButtons.OkCancel, captions, Enums.DialogLanguage.English));
            Assert.Equal(new[] { "Abbruch", "Wiederholen", "Ignorieren" }, _buttonFactory.CheckLocalizationCardinalityWithButtonType(
                ButtonFactory.DialogButtons.AbortRetryIgnore, captions, Enums.DialogLanguage.German));
        }
    }
}
