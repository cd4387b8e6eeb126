/*
 * Setting TextTop and then TextBottom must raise the change of each text followed at once by its
 * own Visibility change, so a view bound to the visibility updates too.
 */
using System.Collections.Generic;
using Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class InputDialogTests
    {
        [Fact]
        public void TextsAddedAfterBindingAlsoAnnounceTheirRows()
        {
            var changed = new List<string>();
            var inputDialog = new InputDialogViewModel();
            inputDialog.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            inputDialog.TextTop = "Enter the volumes";
            inputDialog.TextBottom = "in millilitres";

            Assert.Equal(new[] { "TextTop", "TextTopVisibility", "TextBottom", "TextBottomVisibility" }, changed);
        }
    }
}
