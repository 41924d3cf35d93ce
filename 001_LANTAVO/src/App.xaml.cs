/*
 * Sets up the app's start: the constructor prepares FreshMvvm, resolves the shared store manager
 * and starts Init, which sets up the data store, checks the current user's token and then picks
 * the root page. Signed-in users get the home page and everyone else gets the contact page, each
 * inside a black navigation container. A connectivity handler warns the user when the network
 * drops, and each resume checks the token again.
 */
using System;
using Microsoft.WindowsAzure.MobileServices;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.DataStore.Implementation;
using LANTAVO.PageModels;
using LANTAVO.PageModels.Base;
using LANTAVO.Pages.Base;
using FreshMvvm;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LANTAVO
{
    public partial class App : Application
    {
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        public static LANTAVO.DataStore.Implementation.StoreManager storeManager { get; set; }

        public App()
        {
            InitializeComponent();

            // First, resolve FreshMVVM stuff
            BasePageModel.Init();
            // The `as` cast leaves storeManager null if the resolved implementation is not a
            // StoreManager, and Init then returns at once.
            storeManager = FreshIOC.Container.Resolve<IStoreManager>() as StoreManager;
           
            Init();
            
            // Listen for connectivity changes
            CrossConnectivity.Current.ConnectivityChanged -= ConnectivityStatus; // to prevent duplicate subscription before binding
            CrossConnectivity.Current.ConnectivityChanged += ConnectivityStatus;

            // Init returns to this constructor at its first await, so the page it later posts to
            // the main thread replaces this placeholder.
            MainPage = new ContentPage(); // just so it will pass the null check
        }

        /// <summary>
        /// Runs without being awaited by the constructor, so the constructor goes on while the
        /// token check is still pending.
        /// </summary>
        public async void Init()
        {

            if (storeManager == null)
                return;
            
            // Initialize Database
            if (!storeManager.IsInitialized)
            {
              // Creates the data store
                storeManager.Initialize();
            }

            // Verify if the token of current user is still valid.
            await storeManager.VerifyTokenAsync();

            // First, verify we're logged in
            if (StoreManager.MobileService.CurrentUser != null)
            {
                 // The code after the await may not be on the UI thread, so the root page is
                 // swapped through the main thread.
                 Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new BaseNavigationContainer(FreshPageModelResolver.ResolvePageModel<HomePageModel>())
                   {
                        BarBackgroundColor = Color.Black,
                        BarTextColor = Color.White,

                    };
                    // Prevent the navigation bar from using large titles on iOS
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetPrefersLargeTitles(
                        ((NavigationPage)MainPage).On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);

                });
  
            }
            else
            {

            // Not log in, present login.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // With no current user after the token check, the contact page becomes the
                    // root.
                    MainPage = new BaseNavigationContainer(FreshPageModelResolver.ResolvePageModel<ContactPageModel>())
                    {
                        BarBackgroundColor = Color.Black,
                        BarTextColor = Color.White,

                    };
                    Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetPrefersLargeTitles(
                        ((NavigationPage)MainPage).On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);
                });
            }

            
        }

        /// <summary>
        /// Only a lost connection triggers the alert, and its returned task is not awaited, so the
        /// handler returns at once.
        /// </summary>
        private void ConnectivityStatus(object sender, ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                Application.Current.MainPage.DisplayAlert("Attention", "Oupss pas de connexion internet...Vous devez être online pour utiliser l'app", "OK");
            }
        }

        protected override async void OnResume()
        {
           
            // A resume only checks the token again and does not pick a new root page.
            await storeManager.VerifyTokenAsync();
        }
    }
}
