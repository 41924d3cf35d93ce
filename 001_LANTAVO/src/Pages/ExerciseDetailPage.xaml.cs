/*
 * Code-behind for the exercise detail page: builds the XAML-compiled layout and clears the back
 * button title on pages pushed from here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FreshMvvm;
using Rg.Plugins.Popup.Services;
using LANTAVO.Pages.Base;
using Plugin.Settings;

namespace LANTAVO.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExerciseDetailPage : BasePage
    {

        public ExerciseDetailPage ()
		{
         
            InitializeComponent ();
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, string.Empty);
         


        }
	}
}
