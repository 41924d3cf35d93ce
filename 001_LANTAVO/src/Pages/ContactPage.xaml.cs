/*
 * Sets up a contact page with no navigation bar and an untitled back button for pages pushed after
 * it.
 */
using Xamarin.Forms;

namespace LANTAVO.Pages
{
    public partial class ContactPage : Base.BasePage
    {
        public ContactPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            // The empty title shows on back buttons of pages pushed on top of this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
