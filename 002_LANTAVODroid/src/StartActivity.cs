/*
 * Launcher activity shown with the splash theme. It only starts MainActivity, and NoHistory
 * removes it from the back stack, so pressing back does not return to the splash.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace LANTAVO.Droid
{
    [Activity(Theme = "@style/splashscreen", MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "LANTAVOGym", Icon = "@drawable/icon", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class StartActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            StartActivity(typeof(MainActivity));
        }
    }
}
