/*
 * Builds the page from its XAML with the navigation bar hidden, an empty back button title, and
 * iOS content kept inside the safe area.
 */
using System.CodeDom.Compiler;
using LANTAVO.Pages.Base;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;
using NavigationPage = Xamarin.Forms.NavigationPage;
using XFrame = Xamarin.Forms.Frame;

namespace LANTAVO.Pages
{
    public partial class ExerciseRatingPage : BasePage
    {
        public ExerciseRatingPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();

            // An empty title leaves a bare back arrow on pages pushed on top of this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            On<iOS>().SetUseSafeArea(true);
        }
    }
}
