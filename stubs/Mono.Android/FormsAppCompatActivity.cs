// Stand-in for Xamarin.Forms' Android activity (Xamarin.Forms.Platform.Android, not served here).

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Application _application;

        /// <summary>
        /// Makes the app current, sends Start, then shows its pages (see Platform).
        /// </summary>
        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.Current = application;
            application.SendStart();
            Platform.Show(application, this);
        }

        /// <summary>
        /// The app left the screen: it sleeps.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            _application?.SendSleep();
        }

        /// <summary>
        /// The app came back: it resumes.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            _application?.SendResume();
        }
    }
}
