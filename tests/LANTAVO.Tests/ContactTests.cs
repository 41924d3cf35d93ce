/*
 * Starts the app as a guest and taps the contact icons. What the mail composer and browser
 * received is read back from Email.LastMessage and Browser.LastUri. The test then checks that the
 * black menu icon opens the guest menu.
 */
using System.Linq;
using Xamarin.Essentials;
using Xunit;

namespace LANTAVO.Tests
{
    public class ContactTests
    {
        [Fact]
        public void J2_TheIconsOpenTheMenuTheMailComposerAndTheBrowser()
        {
            Run.Start();

            var screen = Run.Do("tap mail.png");
            Assert.Equal("contact@fitness-app.example", Email.LastMessage.To.Single());
            Assert.Equal("Prise de contact - Appli", Email.LastMessage.Subject);
            Assert.StartsWith("Bienvenue", Email.LastMessage.Body);
            // The screen text must also show the subject of the composed message.
            Assert.Contains("subject: Prise de contact - Appli", screen);

            Run.Do("tap screen.png");
            Assert.Equal("http://fitness-app.example/", Browser.LastUri);
            Run.Do("tap facebook.png");
            Assert.Equal("https://fr-fr.facebook.com/fitnessapppage/", Browser.LastUri);

            screen = Run.Do("tap blackMenuIcon.png");
            Assert.StartsWith("# Menu", screen);
            Assert.Contains("- > CONNEXION", screen);
        }
    }
}
