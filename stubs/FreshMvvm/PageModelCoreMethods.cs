// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    /// <summary>
    /// Navigation and alerts for one page model, all through its page.
    /// </summary>
    public class PageModelCoreMethods : IPageModelCoreMethods
    {
        private readonly Page _currentPage;

        public PageModelCoreMethods(Page currentPage)
        {
            _currentPage = currentPage;
        }

        /// <summary>
        /// A modal page is wrapped by the main page's FreshNavigationContainer, or by a plain
        /// NavigationPage when the main page is not one. An async method, so a page model whose
        /// Init throws fails the returned task, which a caller may ignore, and nothing is pushed.
        /// </summary>
        public async Task PushPageModel<T>(object data = null, bool modal = false, bool animate = true)
            where T : FreshBasePageModel, new()
        {
            var page = FreshPageModelResolver.ResolvePageModel<T>(data);
            if (!modal)
            {
                await _currentPage.Navigation.PushAsync(page, animate);
                return;
            }

            var container = Application.Current.MainPage as FreshNavigationContainer;
            var modalPage = container != null ? container.WrapModalPage(page) : new NavigationPage(page);
            await _currentPage.Navigation.PushModalAsync(modalPage, animate);
        }

        public Task PopPageModel(bool modal = false, bool animate = true)
        {
            if (modal)
            {
                return _currentPage.Navigation.PopModalAsync(animate);
            }
            return _currentPage.Navigation.PopAsync(animate);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return _currentPage.DisplayAlert(title, message, cancel);
        }

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return _currentPage.DisplayAlert(title, message, accept, cancel);
        }

        /// <summary>
        /// Removes every page of the navigation stack whose page model is a T.
        /// </summary>
        public void RemoveFromNavigation<T>()
        {
            var navigation = _currentPage.Navigation;
            foreach (var page in navigation.NavigationStack.Where(p => p.BindingContext is T).ToList())
            {
                navigation.RemovePage(page);
            }
        }
    }
}
