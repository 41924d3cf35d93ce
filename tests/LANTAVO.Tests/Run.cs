using System;
using System.Linq;
using Android.OS;
using FreshMvvm;
using LANTAVO.DataStore.Abstraction;
using LANTAVO.Helpers;
using Rg.Plugins.Popup.Pages;
using StandInDevice;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace LANTAVO.Tests
{
    /// <summary>
    /// The app started as the stand-in device starts it, on fresh sample data, and used through the
    /// device's commands.
    /// </summary>
    static class Run
    {
        /// <summary>
        /// Starts the app; with a member id, over a saved, unexpired sign-in of that member.
        /// </summary>
        public static string Start(string signedIn = null)
        {
            Backend.Fresh();
            if (signedIn != null)
            {
                Settings.UserId = signedIn;
                Settings.AuthToken = AccountTests.Token(DateTimeOffset.Now.AddHours(1));
            }
            Phone.Start();
            Assert.Empty(MainQueue.Errors);
            return Phone.Screen();
        }

        /// <summary>
        /// Runs what is due, then each command, which must find what it acts on and raise no error;
        /// returns the screen.
        /// </summary>
        public static string Do(params string[] commands)
        {
            Phone.WaitIdle();
            foreach (var command in commands)
            {
                Assert.Null(Phone.Do(command));
                Assert.Empty(MainQueue.Errors);
            }
            return Phone.Screen();
        }

        /// <summary>
        /// The shown page under any pop-up.
        /// </summary>
        public static Page Page => Platform.ShownPages.Last(page => !(page is PopupPage));

        public static T Model<T>() => (T)Page.BindingContext;

        /// <summary>
        /// The running app's stores.
        /// </summary>
        public static IStoreManager Stores => FreshIOC.Container.Resolve<IStoreManager>();

        public static PopupPage Popup => Platform.ShownPages.LastOrDefault() as PopupPage;

        public static T Find<T>(Func<T, bool> match = null) where T : Element
        {
            return Page.Descendants().OfType<T>().First(element => match == null || match(element));
        }
    }
}
