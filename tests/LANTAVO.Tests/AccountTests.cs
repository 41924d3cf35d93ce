/*
 * Checks sign-in, restoring a saved token and sign-out against the sample backend, plus
 * JwtUtility's reading of the exp claim. Each test begins with Backend.Stores, which copies fresh
 * data and points settings at a new empty folder, so a token saved by one test is not seen by the
 * next. Token builds unsigned tokens so a test can choose the expiry or leave it out.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using LANTAVO.DataStore.Implementation;
using LANTAVO.Helpers;
using Xunit;

namespace LANTAVO.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// An unsigned JWT with these claims; by default, member A's, expiring at the given time.
        /// </summary>
        internal static string Token(DateTimeOffset expires, string claims = null)
        {
            // Base64url form of a JSON part: standard Base64 with the '=' padding trimmed and '+'
            // and '/' replaced by '-' and '_'.
            string Part(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            // Header, claims and an empty signature joined by dots. exp is whole Unix seconds, so
            // any fraction of a second in expires is dropped; 12:00:00.7 reads back as 12:00:00.
            return Part("{\"alg\":\"none\"}") + "." + Part(claims ?? "{\"sub\":\"user-a\",\"exp\":" + expires.ToUnixTimeSeconds() + "}") + ".";
        }

        [Fact]
        public async Task SignInSavesTheTokenAndARefusalSavesNothing()
        {
            var stores = Backend.Stores();

            Assert.Null(await stores.LoginAsync("julie@lantavo.example", "wrong"));
            // A refused sign-in must leave the stored token as an empty string, not null.
            Assert.Equal("", Settings.AuthToken);

            var user = await stores.LoginAsync("julie@lantavo.example", "coach2026");
            Assert.Equal("user-a", user.UserId);
            Assert.Equal("user-a", Settings.UserId);
            var expires = JwtUtility.GetTokenExpiration(Settings.AuthToken).Value;
            // The saved token is expected to last about a day, with an hour of slack either way.
            Assert.InRange(expires, DateTimeOffset.Now.AddHours(23), DateTimeOffset.Now.AddHours(25));
        }

        [Fact]
        public async Task ASavedTokenRestoresTheMemberUntilItExpires()
        {
            var stores = Backend.Stores();
            Settings.UserId = "user-a";
            Settings.AuthToken = Token(DateTimeOffset.Now.AddHours(1));

            await stores.VerifyTokenAsync();
            Assert.Equal("user-a", StoreManager.MobileService.CurrentUser.UserId);

            // An expiry one minute in the past must clear the current user and empty both saved
            // settings.
            Settings.AuthToken = Token(DateTimeOffset.Now.AddMinutes(-1));
            await stores.VerifyTokenAsync();
            Assert.Null(StoreManager.MobileService.CurrentUser);
            Assert.Equal("", Settings.AuthToken);
            Assert.Equal("", Settings.UserId);
        }

        [Fact]
        public async Task AfterLogoutTheNextMemberSeesTheirOwnData()
        {
            var stores = Backend.Stores();
            await stores.LoginAsync("julie@lantavo.example", "coach2026");
            Assert.Equal("Julie Martin", (await stores.UserStore.GetCurrentUserAsync()).Name);

            await stores.LogoutAsync();
            Assert.Null(await stores.UserStore.GetCurrentUserAsync());

            await stores.LoginAsync("marc@lantavo.example", "coach2026");
            Assert.Equal("Marc Petit", (await stores.UserStore.GetCurrentUserAsync()).Name);
        }

        [Fact]
        public void JwtExpirationIsTheExpClaimOrNull()
        {
            var expires = new DateTimeOffset(2030, 1, 2, 3, 4, 5, TimeSpan.Zero);
            Assert.Equal(expires, JwtUtility.GetTokenExpiration(Token(expires)));
            Assert.Null(JwtUtility.GetTokenExpiration("not a token"));
            // A token whose claims have no exp gives null rather than a default date.
            Assert.Null(JwtUtility.GetTokenExpiration(Token(expires, "{\"sub\":\"user-a\"}")));
        }
    }
}
