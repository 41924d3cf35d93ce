/*
 * Code-behind for a Xamarin.Forms page that blanks its back-button title and passes a tapped menu
 * item's parameter to the bound page model's DeleteItem command, doing nothing when no such model
 * is bound.
 */
using System;
using LANTAVO.PageModels;
using LANTAVO.Pages.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyEvolutionDetailPage : BasePage
    {
        public MyEvolutionDetailPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
        }

        void Handle_Clicked(object sender, System.EventArgs e)
        {
            // The hard cast throws if the handler is wired to anything other than a MenuItem.
            var mi = ((MenuItem)sender);
            var history = mi.CommandParameter;
            (BindingContext as MyEvolutionDetailPageModel)?.DeleteItem.Execute(history);

        }
    }
}
