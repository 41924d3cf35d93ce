/*
 * Finds the signed-in user. It first requires a saved token and user id in Settings and clears
 * both when the token has expired. It then looks up the mobile service's current user id and keeps
 * the result in currentUser for later calls.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Helpers;
using LANTAVO.Models.DataObjects;
using System;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class UserStore : BaseStore<User>, IUserStore
    {
        public override string Identifier
        {
            get
            {
                return "Evolution";
            }
        }

        /// <summary>
        /// Public cache of the last user loaded. Only a successful lookup replaces it, so clearing
        /// the expired token in Settings leaves this field set.
        /// </summary>
        public User currentUser;

        public async Task<User> GetCurrentUserAsync()
        {
            if (!string.IsNullOrEmpty(Settings.AuthToken) && !string.IsNullOrEmpty(Settings.UserId))
            {
                // A token whose expiration cannot be read gives no value, so it passes this check
                // and counts as still valid.
                var tokenExpiration = JwtUtility.GetTokenExpiration(Settings.AuthToken);

                if (tokenExpiration.HasValue && tokenExpiration.Value < DateTimeOffset.Now)
                {
                    Settings.AuthToken = string.Empty;
                    Settings.UserId = string.Empty;
                    return null;
                }
            }
            else
            {
                return null;
            }

            // The lookup uses the id from the mobile service's current user, not Settings.UserId;
            // with no current user the method returns null.
            var userId = StoreManager.MobileService.CurrentUser?.UserId;

            if (userId != null)
            {
                // The user loaded last is cached and returned on later calls for the same user id
                // without a server lookup.
                if(currentUser != null && currentUser.Id == userId)
                {
                    return currentUser;
                }

                try
                {
                    InitializeStore();

                    var user = await Table.LookupAsync(userId).ConfigureAwait(false);
                    // A missing record or any exception returns null and leaves the cached
                    // currentUser as it was.
                    if (user == null)
                    {
                        return null;
                    }
                    currentUser = user;
                    return currentUser;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }
    }
}
