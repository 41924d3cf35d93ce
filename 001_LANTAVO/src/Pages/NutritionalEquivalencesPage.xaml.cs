/*
 * Shows nutritional equivalences and pages in more foods: when the last food appears and the
 * collection holds a multiple of 50 items, it runs the page model's load-more command.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NutritionalEquivalencesPage : Base.BasePage
    {

        public NutritionalEquivalencesPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        void Handle_ItemAppearing(object sender, Xamarin.Forms.ItemVisibilityEventArgs e)
        {
            if (this.BindingContext is PageModels.NutritionalEquivalencesPageModel pageModel)
                if (pageModel.FoodCollection?.Count % 50 == 0)
                {
                    if ((e.Item as Models.DataObjects.Food) == pageModel.FoodCollection?.LastOrDefault())
                        pageModel.LoadMoreCommand.Execute(null);
                }
        }
    }
}
