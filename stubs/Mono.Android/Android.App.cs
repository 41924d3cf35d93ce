// Stand-in for Android's activities (Mono.Android, not on this machine): only the members
// LANTAVO.Droid calls, and StartActivity, PerformPause and PerformResume for the stand-in device.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// One screen of the app. StartActivity creates the next one and calls its OnCreate, as Android
    /// would; the activity's Window holds its soft-input mode and window flags. The stand-in device
    /// calls PerformPause and PerformResume when the app leaves the screen and comes back.
    /// </summary>
    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnResume()
        {
        }

        public void PerformPause()
        {
            OnPause();
        }

        public void PerformResume()
        {
            OnResume();
        }

        public void StartActivity(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.OnCreate(null);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public string Icon { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }
}
