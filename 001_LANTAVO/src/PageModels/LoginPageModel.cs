/*
 * Drives the login screen. Each set of the email or password re-checks that both are non-blank,
 * and that check drives CanLogin for the button. LoginCommand calls StoreManager.LoginAsync. On
 * success it replaces the app's MainPage with a new navigation root on HomePageModel; otherwise it
 * shows an alert. The other commands open a forgot-password popup prefilled with the typed email,
 * or the device mail composer aimed at a fixed contact address.
 */
using System;
using LANTAVO.PageModels.Base;
using LANTAVO.PopUps;
using Xamarin.Forms;

using Microsoft.WindowsAzure.MobileServices;
using FreshMvvm;
using Xamarin.Forms.PlatformConfiguration;
using LANTAVO.Pages.Base;

namespace LANTAVO.PageModels
{
    public class LoginPageModel : BasePageModel
    {
		private string email;
		private string password;
		private bool _canLogin;
		/// <summary>
		/// Replaced with a new popup model each time the forgot-password command runs.
		/// </summary>
		private ForgotPasswordPopUpModel popup_context;

		#region Properties

		public string EmailEntered
		{
			get { return email; }
			set
			{
				// Validation runs before the notification, so CanLogin already reflects the new
				// email when the view reads it.
				email = value; ValidateEmail();
				RaisePropertyChanged(nameof(EmailEntered));
			}
		}

		public string Password
		{
			get { return password; }
			set
			{
				// Calls the same check as the email setter, because the check needs both fields.
				password = value; ValidateEmail();
				RaisePropertyChanged(nameof(Password));
			}
		}

		public bool CanLogin
		{
			get => _canLogin;
			set
			{
				if (_canLogin == value)
				{
					return;
				}
				_canLogin = value;
				RaisePropertyChanged(nameof(CanLogin));
			}
		}


		#endregion

		#region Commands

		public Command ForgotPasswordCommand
		{
			get
			{
				return new Command(
					async () =>
					{
						// The popup receives the email typed so far, which may be null or empty.
						popup_context = new ForgotPasswordPopUpModel(EmailEntered);
						var view = new ForgotPasswordPopUp { BindingContext = popup_context };
						await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(view, true);
					});
			}
		}

		public Command MailCommand
		{
			get
			{
				return new Command(async () =>
				{
					var recip = new System.Collections.Generic.List<string>();
					recip.Add("contact@fitness-studio.example");

					var message = new Xamarin.Essentials.EmailMessage
					{
						Subject = "Renseignements",
						To = recip,
						Body = ""
					};
					try
					{
						await Xamarin.Essentials.Email.ComposeAsync(message);
					}
					catch (Xamarin.Essentials.FeatureNotSupportedException)
					{
						// No mail composer or account on this device: nothing is sent.
					}
				});
			} 
		}

		public Command LoginCommand
		{
			get
			{
				return new Command(
					async () =>
					{
						// validate the email and password fields first
						ValidateEmail();
						// The check is repeated here so that a run of the command with a blank
						// field does nothing.
						if (!CanLogin)
							return;

						IsLoading = true;

						// disable the login button so the user cannot double-tap and login twice
						CanLogin = false;

						// attempt to login
						MobileServiceUser user = await StoreManager.LoginAsync(EmailEntered, Password);
                        IsLoading = false;

						if (user != null)
						{

							// Replacing MainPage puts the home page on a new stack, so the login
							// page is not in its back history.
							BaseNavigationContainer navigationContainer = new BaseNavigationContainer(FreshPageModelResolver.ResolvePageModel<HomePageModel>())
							{
								BarBackgroundColor = Color.Black,
								BarTextColor = Color.White
							};
							// Turns off iOS large titles for the new navigation bar.
							Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetPrefersLargeTitles(navigationContainer.On<iOS>(), false);

							Application.Current.MainPage = navigationContainer;

						}
						else
						{
                            IsLoading = false;

							// display error message to user
                            await CoreMethods.DisplayAlert("Erreur", "Il y a un probleme de connexion. Merci de réessayer", "Ok");

						}

                        // Re-enabled after both outcomes, which lets the user retry after a failed
                        // login.
                        CanLogin = true;

					});
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Whitespace-only text counts as empty, so "  " in either field keeps login disabled.
		/// </summary>
		private void ValidateEmail()
		{
			// can only login if both fields are full
			if (!string.IsNullOrWhiteSpace(EmailEntered) && (!string.IsNullOrWhiteSpace(Password)))
				CanLogin = true;
			else
				CanLogin = false;
		}

		#endregion

		#region Constructor

		public LoginPageModel()
		{
		}

		#endregion
	}

}
