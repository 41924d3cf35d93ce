// Stand-in for the Rg.Plugins.Popup package (not served here): only the members LANTAVO calls or its XAML sets.
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>
    /// A page shown as a pop-up: PopupNavigation puts it on the modal stack.
    /// </summary>
    public class PopupPage : ContentPage
    {
        public IPopupAnimation Animation { get; set; }
    }
}
