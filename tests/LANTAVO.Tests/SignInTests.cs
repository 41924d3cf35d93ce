/*
 * Drives the sign-in page, opened from the side menu on fresh data, through the device commands.
 * One test covers the contact mail link, the disabled state of the sign-in button, the error alert
 * for a wrong password and the return keys that move focus and then sign in. The other covers the
 * forgot-password pop-up, which carries over the typed email and writes the reset request into the
 * backend folder's passwordResets.json.
 */
using System.IO;
using LANTAVO.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Starts without a member id, so the sign-in entry is reached from the menu.
        /// </summary>
        static void OpenSignIn()
        {
            Run.Start();
            Run.Do("tap blackMenuIcon.png", "tap > CONNEXION");
        }

        [Fact]
        public void J3_WrongCredentialsAlertAndTheReturnKeysSignIn()
        {
            OpenSignIn();
            Run.Do("tap Pas encore coaché ? Contactez-moi");
            Assert.Equal("Renseignements", Email.LastMessage.Subject);

            var screen = Run.Do("type emailEntry julie@lantavo.example");
            // With only the email typed the button is disabled; once the password is typed too it
            // can be tapped.
            Assert.Contains("[button CONNEXION (disabled)]", screen);
            screen = Run.Do("type pwdEntry wrong", "tap CONNEXION");
            Assert.Contains("[alert Erreur: Il y a un probleme de connexion. Merci de réessayer] [Ok]", screen);
            Assert.Contains("[button CONNEXION]", Run.Do("tap Ok"));

            // "next" on the email entry moves focus to the password entry, and "done" there signs
            // in, leaving the home page as the only page on the stack.
            Run.Do("type pwdEntry coach2026", "key emailEntry next");
            Assert.True(Run.Find<Entry>(entry => entry.IsPassword).IsFocused);
            Run.Do("key pwdEntry done");
            var stack = Application.Current.MainPage.Navigation.NavigationStack;
            Assert.IsType<HomePage>(Assert.Single(stack));
        }

        [Fact]
        public void J4_ForgotPasswordAsksForAResetForAValidEmail()
        {
            OpenSignIn();
            // An email without a domain suffix is copied into the pop-up but keeps its send button
            // disabled.
            var screen = Run.Do("type emailEntry julie@lantavo", "tap Mot de passe oublié ?");
            Assert.Contains("[entry forgotEmail: julie@lantavo]", screen);
            Assert.Contains("[button Recevoir un nouveau mot de passe (disabled)]", screen);

            Run.Do("type forgotEmail julie@lantavo.example", "tap Recevoir un nouveau mot de passe");
            // A sent request closes the pop-up.
            Assert.Null(Run.Popup);
            Assert.Contains("julie@lantavo.example", File.ReadAllText(Path.Combine(Backend.Folder, "passwordResets.json")));

            // The close icon dismisses a reopened pop-up without sending anything.
            Run.Do("tap Mot de passe oublié ?", "tap closeWhiteIcon.png");
            Assert.Null(Run.Popup);
        }
    }
}
