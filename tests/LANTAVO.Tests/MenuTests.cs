/*
 * Walks the member menu as user-a through each entry, then signs out and signs in with another
 * account. A second test checks that a guest who taps a member entry is sent to the sign-in page.
 * Pages are checked by type through Run.Page and by the text of the screen.
 */
using LANTAVO.Helpers;
using LANTAVO.Pages;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class MenuTests
    {
        [Fact]
        public void J9_TheMemberMenuOpensItsPagesAndSignsOut()
        {
            Run.Start("user-a");
            var screen = Run.Do("tap whiteMenuIcon.png");
            Assert.StartsWith("# Julie Martin", screen);
            Assert.Contains("- > DECONNEXION", screen);

            screen = Run.Do("tap > PROGRAMMES");
            // The newest week is expected first, and the finished week is marked Terminé.
            Assert.Contains("- SEMAINE 2 | 3 SÉANCES\n- SEMAINE 1 | 3 SÉANCES | Terminé", screen.Replace("\r", ""));
            Assert.StartsWith("# SEMAINE 1", Run.Do("tap SEMAINE 1"));
            Assert.Contains("- 1. Développé couché | Terminé", Run.Do());
            Run.Do("back", "back", "tap > MON EVOLUTION");
            Assert.IsType<MyEvolutionListPage>(Run.Page);
            Run.Do("back", "tap > NUTRITION");
            Assert.IsType<MyNutritionPage>(Run.Page);
            Run.Do("back", "tap > BOUTIQUE");
            Assert.IsType<ShopPage>(Run.Page);

            screen = Run.Do("back", "tap > DECONNEXION");
            Assert.Contains("[alert Déconnexion ?: Voulez-vous continuer ?] [Oui] [Annuler]", screen);
            // Cancelling the confirmation must keep the member signed in and stay on the menu.
            Run.Do("tap Annuler");
            Assert.IsType<MenuPage>(Run.Page);
            Assert.Equal("user-a", Settings.UserId);

            Run.Do("tap > DECONNEXION", "tap Oui");
            // Confirming must reset the navigation stack to the contact page alone and clear the
            // token.
            Assert.IsType<ContactPage>(Assert.Single(Application.Current.MainPage.Navigation.NavigationStack));
            Assert.Equal("", Settings.AuthToken);

            // The second account's name must appear, so the first member's data is not shown after
            // the switch.
            Run.Do("tap blackMenuIcon.png", "tap > CONNEXION", "type emailEntry marc@lantavo.example", "type pwdEntry coach2026", "tap CONNEXION", "tap Ok");
            Assert.Contains("MARC PETIT", Run.Do());
            Assert.StartsWith("# Marc Petit", Run.Do("tap whiteMenuIcon.png"));
        }

        [Fact]
        public void AGuestIsSentToSignInFromTheMemberEntries()
        {
            Run.Start();
            Run.Do("tap blackMenuIcon.png");
            // CONNEXION sits among the member entries because, for a guest, it also leads to the
            // sign-in page. The back step returns to the menu before the next tap.
            foreach (var entry in new[] { "> PROGRAMMES", "> MON EVOLUTION", "> NUTRITION", "> CONNEXION" })
            {
                Run.Do("tap " + entry);
                Assert.IsType<LoginPage>(Run.Page);
                Run.Do("back");
            }
        }
    }
}
