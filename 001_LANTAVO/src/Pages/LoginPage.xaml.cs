/*
 * Sets up the login page with a blank back-button title, and links the email field's Next key to
 * the password field and the password field's Done key to the login button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LANTAVO.CustomRenderer;
using LANTAVO.Pages.Base;
using Xamarin.Forms.Internals;

namespace LANTAVO.Pages
{
	public partial class LoginPage : BasePage
    {
        public LoginPage()
        {
            // This must run first, because it creates emailEntry, pwdEntry and btn_login from the
            // XAML.
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);


            emailEntry.EntryText.ReturnButton = ReturnButtonType.Next;
            emailEntry.EntryText.NextView = pwdEntry.EntryText;

            pwdEntry.EntryText.ReturnButton = ReturnButtonType.Done;
            pwdEntry.EntryText.DoneView = btn_login;

        }
    }
}
