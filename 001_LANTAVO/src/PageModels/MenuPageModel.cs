/*
 * Builds the side menu. Init keeps the User passed as init data and sets the title and the
 * login/logout label from it. Feature commands open their page with that user as init data when
 * someone is logged in, and the login page otherwise. The shop opens in every case.
 * ConnexionCommand, for a logged-in user, asks for confirmation, logs out through StoreManager and
 * replaces the whole MainPage with a new navigation root on ContactPageModel.
 */
using System;
using LANTAVO.Models;
using LANTAVO.PageModels.Base;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
	public class MenuPageModel : PageModels.Base.BasePageModel
	{
		private string _connexionText;

		public string ConnexionText
		{
			get => _connexionText;
			set
			{
				if (string.Equals(_connexionText, value, StringComparison.Ordinal))
				{
					return;
				}
				_connexionText = value;
				RaisePropertyChanged(nameof(ConnexionText));
			}
		}

		private string _title;

		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal))
				{
					return;
				}
				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}

		/// <summary>
		/// Stays null unless Init received a User, and every command branches on it.
		/// </summary>
		Models.DataObjects.User user;

		public override void Init(object initData)
		{
			base.Init(initData);

			// Any other init data, including null, leaves `user` null, so the page shows its
			// logged-out state.
			if (initData is Models.DataObjects.User)
			{
				user = (Models.DataObjects.User)initData;
			}

            if (user != null){
                Title = user.Name;
                ConnexionText = "> DECONNEXION";
			}
			else {
                Title = "Menu";
                ConnexionText = "> CONNEXION";
			}

		}

		public Command CloseCommand => new Command(async () => {
			// Closes the menu with the pop marked modal and animated.
			await CoreMethods.PopPageModel(true, true);
		});

		public Command ProgrammesCommand => new Command(async () => {
			if (user != null)
			{
                await CoreMethods.PushPageModel<ProgramsListPageModel >(user, false, false);
			}
			else {
                await CoreMethods.PushPageModel<LoginPageModel >(null, false, false);
			}

		});

		public Command EvolutionCommand => new Command(async () => {
			if (user != null)
			{
                await CoreMethods.PushPageModel<MyEvolutionListPageModel >(user, false, false);
			}
			else
			{
                await CoreMethods.PushPageModel<LoginPageModel >(null, false, false);
			}
		});

		public Command NutritionCommand => new Command(async () => {
            if (user != null)
            {
                await CoreMethods.PushPageModel<MyNutritionPageModel >(user, false, false);
            }
            else
            {
                await CoreMethods.PushPageModel<LoginPageModel >(null, false, false);
            }
		});

		/// <summary>
		/// The shop needs no login check and gets null init data.
		/// </summary>
		public Command ShopCommand => new Command(async () => {
			await CoreMethods.PushPageModel<ShopPageModel >(null, false, false);
		});

		public Command ConnexionCommand => new Command(async () => {
			if (user != null){
				// Returns true only when "Oui" is chosen; cancelling leaves the session as it is.
				var response = await CoreMethods.DisplayAlert("Déconnexion ?", "Voulez-vous continuer ?", "Oui", "Annuler");

				if (response){

					// Logout is awaited before the UI is reset, so the contact page appears only
					// after the session ends.
					await StoreManager.LogoutAsync();
					// The page swap is posted to the main thread, because it changes the UI after
					// an awaited call.
					Device.BeginInvokeOnMainThread(() => {

						// ContactPageModel becomes the only page of a new stack, which drops the
						// menu and every page under it.
						var navigationContainer = new Pages.Base.BaseNavigationContainer (FreshMvvm.FreshPageModelResolver.ResolvePageModel<ContactPageModel>()){
                            BarBackgroundColor = Color.Black,
                            BarTextColor = Color.White
                        };

                        Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetPrefersLargeTitles(navigationContainer.On<Xamarin.Forms.PlatformConfiguration.iOS>(), false);

                        Application.Current.MainPage = navigationContainer;
					});
				}

			}
			else {
                await CoreMethods.PushPageModel<LoginPageModel >(null, false, false);
			}
		});
    }

}
