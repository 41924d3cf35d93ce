// Stand-in for Xamarin.Forms' Android activity (Xamarin.Forms.Platform.Android, not served here).

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Makes the app current, sends Start, then shows its pages (see Platform).
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
            Platform.Show(application, this);
        }
    }
}
