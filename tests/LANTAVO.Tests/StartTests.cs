/*
 * Checks which page the app opens on. Without a saved sign-in it opens the contact page inside a
 * BaseNavigationContainer, and with a valid token it opens the home page inside a NavigationPage.
 * It also checks that an expired token signs the member out, both when the app comes back from the
 * background and when it starts cold.
 */
using System;
using LANTAVO.DataStore.Implementation;
using LANTAVO.Helpers;
using LANTAVO.Pages;
using LANTAVO.Pages.Base;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class StartTests
    {
        [Fact]
        public void J1_WithoutSignInTheContactPageOpensElseTheHomePage()
        {
            var screen = Run.Start();
            var container = Assert.IsType<BaseNavigationContainer>(Application.Current.MainPage);
            Assert.IsType<ContactPage>(container.CurrentPage);
            Assert.Contains("VOUS-SOUHAITEZ ÊTRE COACHÉ ?", screen);

            screen = Run.Start("user-a");
            Assert.IsType<HomePage>(((NavigationPage)Application.Current.MainPage).CurrentPage);
            Assert.Contains("BIENVENUE", screen);
        }

        [Fact]
        public void J16_AnExpiredTokenSignsOutOnResumeAndAtStart()
        {
            Run.Start("user-a");
            Run.Do("home");
            // The token expired five minutes ago, and "open" resumes the app from "home", which
            // clears the current user and empties the saved user id.
            Settings.AuthToken = AccountTests.Token(DateTimeOffset.Now.AddMinutes(-5));
            Run.Do("open");
            Assert.Null(StoreManager.MobileService.CurrentUser);
            Assert.Equal("", Settings.UserId);
            // After the sign-out, signing in as another member through the menu shows that this
            // member's name appears.
            Run.Do("tap go.png", "back", "tap Ok", "tap whiteMenuIcon.png", "tap > CONNEXION", "type emailEntry marc@lantavo.example", "type pwdEntry coach2026", "tap CONNEXION");
            Assert.Contains("MARC PETIT", Run.Do());

            Settings.UserId = "user-a";
            Settings.AuthToken = AccountTests.Token(DateTimeOffset.Now.AddMinutes(-5));
            // Phone.Start is called directly rather than Run.Start, so the backend is not reset
            // and the saved expired token is not replaced by a valid one; the start then empties
            // the token and opens the contact page.
            StandInDevice.Phone.Start();
            Assert.IsType<ContactPage>(Run.Page);
            Assert.Equal("", Settings.AuthToken);
        }
    }
}
