/*
 * Android renderer for ExtendedWebView that installs its own web view client. After each page
 * finishes loading, that client sets the Forms element's HeightRequest to the page's content
 * height, so the view grows to fit its content. The client is installed only when the renderer
 * first receives an ExtendedWebView.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Webkit;
using LANTAVO.CustomRenderer;
using LANTAVO.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(LANTAVO.CustomRenderer.ExtendedWebView), typeof(ExtendedWebViewRenderer))]
namespace LANTAVO.Droid.CustomRenderer
{
    public class ExtendedWebViewRenderer : WebViewRenderer
    {
        public ExtendedWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            var webView = e.NewElement as ExtendedWebView;
            if (webView != null && e.OldElement == null)
            {
                Control.SetWebViewClient(new ExtendedWebViewClient(webView, this));
            }

        }
        /// <summary>
        /// Keeps a reference to the Forms element so it can write the height back after the page
        /// loads; the framework's client underneath still raises the element's navigation events.
        /// </summary>
        private class ExtendedWebViewClient : FormsWebViewClient
        {
            private readonly ExtendedWebView _control;

            public ExtendedWebViewClient(ExtendedWebView control, WebViewRenderer renderer) : base(renderer)
            {
                _control = control;
            }

            public override async void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                if (_control != null)
                {
                    // ContentHeight can still be 0 when loading finishes, so this polls up to 10
                    // times, 100 ms apart, waiting at most about one second. If the height is
                    // still 0 after that, HeightRequest becomes 0.
                    for (var i = 10; view.ContentHeight == 0 && i > 0; i--)
                    {
                        await Task.Delay(100);
                    }

                    _control.HeightRequest = view.ContentHeight;

                }
                // This is called after the wait, so the base client's navigation handling comes
                // after the height update.
                base.OnPageFinished(view, url);
            }
        }
    }
}
