/*
 * Single entry point to the data layer: account calls for login, logout, password reset and token
 * verification, with login returning an Azure Mobile Services user.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

namespace LANTAVO.DataStore.Abstraction
{
    public interface IStoreManager
    {
        Task<MobileServiceUser> LoginAsync(string username, string password);
        Task LogoutAsync();
        Task<bool> ForgotPasswordAsync(string email);
        Task VerifyTokenAsync();

        /// <summary>
        /// Initialize sets up the manager, and IsInitialized exposes that setup state to callers.
        /// </summary>
        void Initialize();
        bool IsInitialized { get; }

        /// <summary>
        /// One property per typed store, nine in all, hands out each store through its interface.
        /// </summary>
        IEvolutionStore EvolutionStore { get; }
        IExerciseStore ExerciseStore { get; }
        IFoodStore FoodStore { get; }
        IMovementStore MovementStore { get; }
        INutritionStore NutritionStore { get; }
        IRatingStore RatingStore { get; }
        ISeanceStore SeanceStore { get; }
        IUserStore UserStore { get; }
        IWeekStore WeekStore { get; }
    }
}
