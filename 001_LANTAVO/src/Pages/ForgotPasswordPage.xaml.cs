/*
 * Code-behind that builds this page from its XAML markup.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using LANTAVO.PageModels;

namespace LANTAVO.Pages
{
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage()
        {
            InitializeComponent();

            // Pages pushed from this one show a back button with no text.
            NavigationPage.SetBackButtonTitle(this, String.Empty);
        }
    }
}
