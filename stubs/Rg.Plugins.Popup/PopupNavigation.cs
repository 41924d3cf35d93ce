// Stand-in for the Rg.Plugins.Popup package (not served here): only the members LANTAVO calls or its XAML sets.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    /// <summary>
    /// Shows pop-ups as modal pages on top of the main page, without animation; the pop-up stack
    /// is the pop-up pages of the modal stack.
    /// </summary>
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        private PopupNavigation()
        {
        }

        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        public IReadOnlyList<PopupPage> PopupStack => Navigation.ModalStack.OfType<PopupPage>().ToList();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            return Navigation.PushModalAsync(page, false);
        }

        /// <summary>
        /// Pops the top modal page if it is a pop-up.
        /// </summary>
        public Task PopAsync(bool animate = true)
        {
            if (Navigation.ModalStack.LastOrDefault() is PopupPage)
            {
                return Navigation.PopModalAsync(false);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Pops modal pages while the top one is a pop-up.
        /// </summary>
        public async Task PopAllAsync(bool animate = true)
        {
            while (Navigation.ModalStack.LastOrDefault() is PopupPage)
            {
                await Navigation.PopModalAsync(false);
            }
        }
    }
}
