/*
 * Reads and writes the saved token and user id through the platform settings store.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace LANTAVO.Helpers
{
    /// <summary>
    /// The saved sign-in, kept by the platform settings so it lasts across starts.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Changing either key loses any value already saved under the old key.
        /// </summary>
        const string AuthTokenKey = "auth_token";
        const string UserIdKey = "user_id";

        static ISettings AppSettings
        {
            get { return CrossSettings.Current; }
        }

        public static string AuthToken
        {
            // Gives an empty string, never null, when nothing is saved, so callers test for a
            // saved value with IsNullOrEmpty.
            get { return AppSettings.GetValueOrDefault(AuthTokenKey, string.Empty); }
            set { AppSettings.AddOrUpdateValue(AuthTokenKey, value); }
        }

        public static string UserId
        {
            get { return AppSettings.GetValueOrDefault(UserIdKey, string.Empty); }
            set { AppSettings.AddOrUpdateValue(UserIdKey, value); }
        }
    }
}
