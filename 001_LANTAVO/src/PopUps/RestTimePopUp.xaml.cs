/*
 * A Rg.Plugins.Popup page whose layout is declared in XAML and compiled at build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestTimePopUp : PopupPage
    {
        public RestTimePopUp()
        {
            // Builds the controls declared in the XAML; without this call the popup shows nothing.
            InitializeComponent();
        }
    }
}
