/*
 * Code-behind for the program list page: a tapped row's item goes to the page model's
 * selected-item command, and the list's selection is then cleared.
 */
using CarouselView.FormsPlugin.Abstractions;
using FreshMvvm;
using LANTAVO.PageModels;
using LANTAVO.Pages.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    [XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ProgramsListPage : BasePage
    {
        public ProgramsListPage()
        {
            InitializeComponent();
            // Pages pushed on top of this one show a back button with no title text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            (BindingContext as ProgramsListPageModel).SelectedItemCommand.Execute(e.Item);
            // Clearing the selection after the command runs leaves no row highlighted.
            programsList.SelectedItem = null;
        }
    }
}
