/*
 * Drives LoginDialogViewModel without a window: DialogClose captures the DialogResult passed as
 * sender. Ok must stay disabled until both user and password are typed, then returns the user, the
 * hex digest and the raw digest of the password.
 */
using System;
using System.Security.Cryptography;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels;
using Xunit;

namespace Quasavel.Garsavo.Tests
{
    public class LoginTests
    {
        [Fact]
        public void OkGivesTheUserAndTheDigestOfThePasswordOnceBothAreTyped()
        {
            DialogResult result = null;
            var login = new LoginDialogViewModel
            {
                PasswordEncription = Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels.Cryptography.SHA256,
                PasswordEncoding = Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels.Encoding.UTF8,
                DialogClose = (sender, args) => result = (DialogResult)sender,
                UserName = "operator"
            };

            // Only the user name is set so far, so Ok cannot run.
            Assert.False(login.OkCommand.CanExecute(null));

            login.UserPassword = "secret";
            login.OkCommand.Execute(null);

            // The expected digest is SHA-256 over the UTF-8 bytes of the password, matching the
            // algorithm and encoding set above. Convert.ToHexString writes it in upper-case hex.
            var digest = SHA256.HashData(System.Text.Encoding.UTF8.GetBytes("secret"));
            Assert.Equal(ButtonFactory.ButtonReturnValue.Ok, result.ReturnCode);
            Assert.Equal(new object[] { "operator", Convert.ToHexString(digest), digest }, (object[])result.Object);
        }
    }
}
