/*
 * A navigation page that switches off iOS large titles in both constructors, with or without a
 * root page; other platforms ignore this iOS-specific setting.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage;

namespace LANTAVO.Pages.Base
{
    public class BaseNavigationPage : Xamarin.Forms.NavigationPage
    {
        public BaseNavigationPage() : base()
        {
            On<iOS>().SetPrefersLargeTitles(false);
        }

        public BaseNavigationPage(Page page) : base(page)
        {
            On<iOS>().SetPrefersLargeTitles(false);
        }
    }
}
