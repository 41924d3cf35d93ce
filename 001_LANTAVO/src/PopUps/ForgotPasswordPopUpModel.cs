/*
 * View model for a password-reset pop-up that keeps an editable Email, offers a Close command that
 * pops the top pop-up, and a send command that asks StoreManager to request the reset and then
 * pops the pop-up.
 */
using System;
using Rg.Plugins.Popup.Services;
using LANTAVO.PageModels.Base;
using Xamarin.Forms;

namespace LANTAVO.PopUps
{
    public class ForgotPasswordPopUpModel : BasePageModel
    {
        private string email;
        public string Email
        {
            get => email;
            set
            {
                // Ordinal comparison means an unchanged value raises no PropertyChanged
                // notification, so bindings are not refreshed for nothing.
                if (string.Equals(email, value, StringComparison.Ordinal)) return;
                email = value; RaisePropertyChanged();
            }
        }
        public ForgotPasswordPopUpModel() { }
        public ForgotPasswordPopUpModel(string email)
        {
            // A null or empty argument leaves email at its default null and raises no
            // notification.
            if (!string.IsNullOrEmpty(email))
                Email = email;
        }


        public Command Close
        {
            // Each read of the property builds a new Command instance.
            get => new Command(async () =>
            {
                await PopupNavigation.Instance.PopAsync(true);
            });
        }



        /// <summary>
        /// Requests a password reset for the given e-mail address and closes the pop-up
        /// </summary>
        public Command SendEmailCommand => new Command<string>(async (obj) =>
        {
            // The address sent is the command parameter, not the Email property; the pop-up is
            // closed only after this call completes, so an exception here leaves it open.
            await StoreManager.ForgotPasswordAsync(obj);
            await PopupNavigation.Instance.PopAsync(true);
        });


    }



}
