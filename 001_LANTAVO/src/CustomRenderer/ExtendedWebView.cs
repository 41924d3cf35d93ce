/*
 * A WebView subclass that adds no members and behaves as a plain WebView.
 */
using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    public class ExtendedWebView : WebView
    {
        public ExtendedWebView()
        {

        }
    }
}
