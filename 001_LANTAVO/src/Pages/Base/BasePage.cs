/*
 * A content page base whose IsLargeTitles property maps a bool onto this page's iOS large-title
 * display mode, raising a change notification before applying it.
 */
using FreshMvvm;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LANTAVO.Pages.Base
{
    public class BasePage : FreshBaseContentPage
    {
        private bool _islarge;
        public bool IsLargeTitles
        {
            get { return _islarge; }
            set
            {
                // An equal value returns early, so no event is raised. Because the field starts
                // false, setting false on a new page leaves the platform default in place.
                if (_islarge == value)
                    return;

                _islarge = value;

                OnPropertyChanged(nameof(IsLargeTitles));

                // True lets iOS choose (Automatic); false forces Never.
                if (value)
                {
                    On<Xamarin.Forms.PlatformConfiguration.iOS>().SetLargeTitleDisplay(LargeTitleDisplayMode.Automatic);
                }
                else
                {
                    On<Xamarin.Forms.PlatformConfiguration.iOS>().SetLargeTitleDisplay(LargeTitleDisplayMode.Never);
                }
            }
        }

        public BasePage()
        {

        }
    }
}
