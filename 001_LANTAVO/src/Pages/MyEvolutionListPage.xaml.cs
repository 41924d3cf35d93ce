/*
 * Code-behind for the evolution list. It sends each tapped row to the page model's
 * SelectedItemCommand.
 */
using LANTAVO.PageModels;
using LANTAVO.Pages.Base;
using Xamarin.Forms;

namespace LANTAVO.Pages
{
    public partial class MyEvolutionListPage : BasePage
    {
        public MyEvolutionListPage()
        {
            InitializeComponent();
            // An empty back-button title means the next page's back button shows no text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            (BindingContext as MyEvolutionListPageModel).SelectedItemCommand.Execute(e.Item);
            // Clears the selection once the command has run, so the tapped row is not left
            // highlighted.
            evolutionList.SelectedItem = null;
        }
    }
}
