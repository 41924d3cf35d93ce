/*
 * Popup page whose button click passes the text typed into the email entry to the bound model's
 * send-email command.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LANTAVO.PopUps
{
    public partial class ForgotPasswordPopUp : PopupPage
    {
        public ForgotPasswordPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must already be a ForgotPasswordPopUpModel when this runs.
        /// </summary>
        private void Handle_Clicked(object sender, EventArgs e)
        {
            (BindingContext as ForgotPasswordPopUpModel).SendEmailCommand.Execute(forgotEmail.Text);
        }
    }
}
