/*
 * Code-behind for the shop page; it only loads the XAML layout and adds no behavior.
 */
using LANTAVO.Pages.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Pages
{
    [XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ShopPage : BasePage
    {
        public ShopPage()
        {
            InitializeComponent();
        }
    }
}
