using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace LANTAVO.Droid
{
    /// <summary>
    /// The activity StartActivity hands over to: it starts Xamarin.Forms and loads the App.
    /// </summary>
    [Activity(Label = "LANTAVOGym", Theme = "@style/MainTheme", Icon = "@drawable/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
