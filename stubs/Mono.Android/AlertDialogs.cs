// Stand-in for the AppCompat alert dialogs that Xamarin.Forms' Android platform shows for
// Page.DisplayAlert (Xamarin.Forms.Platform.Android, not served here).
using System.Collections.Generic;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>
    /// Alerts shown and not yet answered, the latest on top.
    /// </summary>
    public static class AlertDialogs
    {
        private static readonly List<AlertArguments> PendingAlerts = new List<AlertArguments>();

        public static IReadOnlyList<AlertArguments> Pending => PendingAlerts;

        /// <summary>
        /// Closes the alert as if one of its buttons was pressed: true for Accept, false for Cancel.
        /// </summary>
        public static void Press(AlertArguments alert, bool accept)
        {
            PendingAlerts.Remove(alert);
            alert.SetResult(accept);
        }

        internal static void Show(AlertArguments alert)
        {
            PendingAlerts.Add(alert);
        }

        internal static void Clear()
        {
            PendingAlerts.Clear();
        }
    }
}
