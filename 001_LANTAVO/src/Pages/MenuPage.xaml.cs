/*
 * Builds the page from its XAML, then blanks the back-button title shown on pages pushed above it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    public partial class MenuPage : Base.BasePage
    {
        public MenuPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
