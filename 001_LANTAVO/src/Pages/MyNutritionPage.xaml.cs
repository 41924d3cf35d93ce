using LANTAVO.PageModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyNutritionPage
    {
        public MyNutritionPage()
        {
            // Must run first: HtmlL, WebV and nutritionList are only assigned here.
            InitializeComponent();

            // Cache le bouton default du navigationpage
            NavigationPage.SetBackButtonTitle(this, String.Empty);

            // Spécifiquement iOS le footer de la liste dois être texte mais obligatoirement un HTML label, l'android ne support pas ce plugin
            // le webview est donc laissé en mode text et fonctionne pour iOS, les 2 parties sont nécessaire pour que l'ecran fonctionne parfaitement
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Both views start hidden and share row 1, so exactly one is shown per platform.
                HtmlL.IsVisible = true;
            }
            else
            {
                WebV.IsVisible = true;
            }
        }

        /// <summary>
        /// Lorsqu'on tap sur l'élément de la liste.
        /// Tout est fait dans le model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            (BindingContext as MyNutritionPageModel).SelectedItemCommand.Execute(e.Item);
            // Clears the selection so the tapped row does not stay highlighted; the detail action
            // has already run from the model command.
            nutritionList.SelectedItem = null;
        }
    }
}
