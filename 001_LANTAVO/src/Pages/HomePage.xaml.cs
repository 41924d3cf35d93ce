/*
 * Code-behind that only builds this BasePage subclass from its XAML.
 */
using FreshMvvm;
using LANTAVO.Pages.Base;
using Xamarin.Forms;

namespace LANTAVO.Pages
{
    public partial class HomePage : BasePage
    {
        public HomePage(){            
            InitializeComponent();         
        }
    }
}
