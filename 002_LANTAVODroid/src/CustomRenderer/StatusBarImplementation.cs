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
        WindowManagerFlags? _originalFlags;

        public StatusBarImplementation()
        {
        }

        public void HideStatusBar()
        {
            var window = ((Activity)Forms.Context).Window;
            var attrs = window.Attributes;
            // Saved only while the bar is shown, so a second HideStatusBar keeps the flags from
            // before the first.
            if (_originalFlags == null)
            {
                _originalFlags = attrs.Flags;
            }
            attrs.Flags |= WindowManagerFlags.TranslucentStatus;
            window.Attributes = attrs;
        }

        public void ShowStatusBar()
        {
            var window = ((Activity)Forms.Context).Window;
            var attrs = window.Attributes;
            // Before any HideStatusBar call there is nothing to restore, and the flags stay.
            if (_originalFlags == null)
            {
                return;
            }
            attrs.Flags = _originalFlags.Value;
            _originalFlags = null;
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
