/*
 * Code-behind for the week detail page. It blanks the iOS back-button text on pages pushed above
 * it and ignores binding contexts of the wrong type.
 */
using LANTAVO.PageModels;
using LANTAVO.Pages.Base;
using LANTAVO.Views;
using Xamarin.Forms;

namespace LANTAVO.Pages
{
    public partial class WeekDetailPage : BasePage
    {
        private WeekDetailPageModel Context;

        public WeekDetailPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnBindingContextChanged()
        {
            // Base handling, which raises BindingContextChanged, runs only for a
            // WeekDetailPageModel. A null context or any other type is skipped.
            if (BindingContext != null && BindingContext is WeekDetailPageModel)
            {
                base.OnBindingContextChanged();
            }
        }
    }
}
