using System.Threading.Tasks;
using FreshMvvm;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.DataStore.Implementation.Stores;
using LANTAVO.Helpers;
using LANTAVO.Models.DataObjects;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json.Linq;

namespace LANTAVO.DataStore.Implementation
{
    /// <summary>
    /// The mobile service client, the account calls and the stores registered in FreshIOC.
    /// </summary>
    public class StoreManager : IStoreManager
    {
        public static MobileServiceClient MobileService { get; set; }

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            MobileService = new MobileServiceClient(Constants.ApplicationUrl);
            IsInitialized = true;
        }

        /// <summary>
        /// Signs in through the service's "auth" API and saves the token and user id; null when the
        /// service refuses the credentials.
        /// </summary>
        public async Task<MobileServiceUser> LoginAsync(string username, string password)
        {
            var credentials = new JObject { ["email"] = username, ["password"] = password };
            Authentification authentification;
            try
            {
                authentification = await MobileService.InvokeApiAsync<JObject, Authentification>("auth", credentials);
            }
            catch (MobileServiceInvalidOperationException)
            {
                return null;
            }

            Settings.AuthToken = authentification.Token;
            Settings.UserId = authentification.UserId;
            MobileService.CurrentUser = new MobileServiceUser(authentification.UserId)
            {
                MobileServiceAuthenticationToken = authentification.Token
            };
            return MobileService.CurrentUser;
        }

        /// <summary>
        /// Forgets the saved sign-in and the member cached by the user store, so nothing of this
        /// member is shown to the next one.
        /// </summary>
        public Task LogoutAsync()
        {
            Settings.AuthToken = string.Empty;
            Settings.UserId = string.Empty;
            MobileService.CurrentUser = null;
            ((UserStore)UserStore).currentUser = null;
            return Task.CompletedTask;
        }

        public async Task<bool> ForgotPasswordAsync(string email)
        {
            try
            {
                await MobileService.InvokeApiAsync<JObject, JToken>("forgotpassword", new JObject { ["email"] = email });
                return true;
            }
            catch (MobileServiceInvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Restores the signed-in member from the saved sign-in; the user store clears a saved
        /// token that has expired, and the app is then signed out.
        /// </summary>
        public async Task VerifyTokenAsync()
        {
            if (!string.IsNullOrEmpty(Settings.UserId))
            {
                MobileService.CurrentUser = new MobileServiceUser(Settings.UserId)
                {
                    MobileServiceAuthenticationToken = Settings.AuthToken
                };
            }

            if (await UserStore.GetCurrentUserAsync() == null)
            {
                MobileService.CurrentUser = null;
            }
        }

        public IEvolutionStore EvolutionStore => FreshIOC.Container.Resolve<IEvolutionStore>();
        public IExerciseStore ExerciseStore => FreshIOC.Container.Resolve<IExerciseStore>();
        public IFoodStore FoodStore => FreshIOC.Container.Resolve<IFoodStore>();
        public IMovementStore MovementStore => FreshIOC.Container.Resolve<IMovementStore>();
        public INutritionStore NutritionStore => FreshIOC.Container.Resolve<INutritionStore>();
        public IRatingStore RatingStore => FreshIOC.Container.Resolve<IRatingStore>();
        public ISeanceStore SeanceStore => FreshIOC.Container.Resolve<ISeanceStore>();
        public IUserStore UserStore => FreshIOC.Container.Resolve<IUserStore>();
        public IWeekStore WeekStore => FreshIOC.Container.Resolve<IWeekStore>();
    }
}
