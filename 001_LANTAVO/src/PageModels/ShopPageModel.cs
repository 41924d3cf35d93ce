/*
 * Sets the shop page's bound address to the fixed Constants.ShopUrl when the page is initialised.
 */
using Plugin.Connectivity;
using LANTAVO.PageModels.Base;

namespace LANTAVO.PageModels
{
    public class ShopPageModel : BasePageModel
    {
        string urlSource;
        public string UrlSource
        {
            get { return urlSource; }
            set
            {
                if (string.Equals(urlSource, value, System.StringComparison.Ordinal))
                    return;

                urlSource = value;

                RaisePropertyChanged(nameof(UrlSource));
            }
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            // Both flag changes happen in the same synchronous call, so IsLoading is back to false
            // by the time Init returns.
            IsLoading = true;

            UrlSource = Constants.ShopUrl;

            IsLoading = false;
        }
    }
}
