// Stand-in for Android's web view (Mono.Android, not on this machine): only the members
// LANTAVO.Droid calls, plus the loading the web view renderer asks for. Nothing is fetched or
// drawn: a load finishes on the main queue with a stand-in content height.
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : View
    {
        private WebViewClient _client;

        public WebView(Context context)
            : base(context)
        {
        }

        public string Url { get; private set; }

        /// <summary>
        /// 0 until a load finishes.
        /// </summary>
        public int ContentHeight { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            _client = client;
        }

        /// <summary>
        /// A web page is taken to be one screen high (640).
        /// </summary>
        public void LoadUrl(string url)
        {
            Load(url, 640);
        }

        /// <summary>
        /// Inline HTML is taken to be 20 high a line of 40 characters.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Load(baseUrl, 20 * (1 + (data ?? "").Length / 40));
        }

        private void Load(string url, int contentHeight)
        {
            Url = url;
            ContentHeight = 0;
            MainQueue.Post(() =>
            {
                ContentHeight = contentHeight;
                _client?.OnPageFinished(this, url);
            });
        }
    }

    public class WebViewClient
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }
}
