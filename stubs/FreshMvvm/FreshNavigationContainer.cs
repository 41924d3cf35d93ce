// Stand-in for the FreshMvvm package (not served here): only the members LANTAVO calls.
using Xamarin.Forms;

namespace FreshMvvm
{
    public class FreshNavigationContainer : NavigationPage
    {
        public FreshNavigationContainer(Page page)
            : base(page)
        {
        }

        /// <summary>
        /// Wraps a page pushed modally.
        /// </summary>
        protected virtual Page CreateContainerPage(Page page)
        {
            return new NavigationPage(page);
        }

        internal Page WrapModalPage(Page page)
        {
            return CreateContainerPage(page);
        }
    }
}
