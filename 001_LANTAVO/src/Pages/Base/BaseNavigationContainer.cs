/*
 * Wraps a root page in a BaseNavigationPage for FreshMvvm navigation, unless it is already a
 * navigation, master-detail or tabbed page, which is returned unchanged.
 */
using FreshMvvm;
using Xamarin.Forms;

namespace LANTAVO.Pages.Base
{
    public class BaseNavigationContainer : FreshNavigationContainer
    {
        public BaseNavigationContainer(Page page)
            : base(page)
        { }

        protected override Page CreateContainerPage(Page page)
        {
            if (page is NavigationPage || page is MasterDetailPage || page is TabbedPage)
            {
                return page;
            }

            return new BaseNavigationPage(page);
        }
    }
}
