using System;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using LANTAVO.Droid.CustomRenderer;
using LANTAVO.Helpers;

[assembly: Dependency(typeof(StatusBarImplementation))]
namespace LANTAVO.Droid.CustomRenderer
{
    /// <summary>
    /// Forms dependency service for the status bar; the colour methods do nothing on Android.
    /// </summary>
    public class StatusBarImplementation : IStatusBar
    {
        WindowManagerFlags _originalFlags;

        public StatusBarImplementation()
        {
        }

        public void HideStatusBar()
        {
            var window = ((Activity)Forms.Context).Window;
            var attrs = window.Attributes;
            // Saved on every call, so calling HideStatusBar twice overwrites the saved value with
            // flags that already include TranslucentStatus.
            _originalFlags = attrs.Flags;
            attrs.Flags |= WindowManagerFlags.TranslucentStatus;
            window.Attributes = attrs;
        }

        public void ShowStatusBar()
        {
            var window = ((Activity)Forms.Context).Window;
            var attrs = window.Attributes;
            // Before any HideStatusBar call this is the default value, which clears every window
            // flag.
            attrs.Flags = _originalFlags;
            window.Attributes = attrs;
        }
        public void ChangeStatusBarColor()
        {
        }

        public void OriginChangeStatusBarColor()
        {
        }
    }
}
