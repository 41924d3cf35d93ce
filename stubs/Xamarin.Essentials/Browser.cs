// Stand-in for the Xamarin.Essentials package's browser (its served build only throws off a
// device): the opened address is kept for the stand-in device's screen and for tests.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static string LastUri { get; private set; }


        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            LastUri = uri;
            return Task.CompletedTask;
        }
    }
}
