// Stand-in for Xamarin.Forms' Android renderers (Xamarin.Forms.Platform.Android, not served here):
// the bases LANTAVO.Droid's renderers derive from. A renderer is an Android view that takes a
// Forms element, raises OnElementChanged and OnElementPropertyChanged, and answers the element's
// focus requests through its native control.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Each renderer is an Android view given a Forms element by SetElement, which moves the
    /// PropertyChanged subscription to the new element and raises OnElementChanged; ViewRenderer
    /// adds a native control whose focus and the element's IsFocused follow each other, and
    /// WebViewRenderer reloads the control on each new element or Source.
    /// </summary>
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs
        where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class VisualElementRenderer<TElement> : AView, IVisualElementRenderer
        where TElement : VisualElement
    {
        public VisualElementRenderer(Context context)
            : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = (TElement)element;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    /// <summary>
    /// A renderer with a native control, created on the first OnElementChanged. The control's
    /// focus is the element's IsFocused.
    /// </summary>
    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View
        where TNativeView : AView
    {
        public ViewRenderer(Context context)
            : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                // The stub creates the control itself, once, through its context constructor; in
                // Xamarin.Forms the base leaves Control null until a derived renderer calls
                // SetNativeControl.
                Control = (TNativeView)Activator.CreateInstance(typeof(TNativeView), Context);
                Control.FocusChange += OnControlFocusChange;
            }
            if (e.OldElement != null)
            {
                e.OldElement.FocusChangeRequested -= OnFocusChangeRequested;
            }
            if (e.NewElement != null)
            {
                e.NewElement.FocusChangeRequested += OnFocusChangeRequested;
            }
        }

        private void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            if (e.Focus)
            {
                Control.RequestFocus();
            }
            else
            {
                Control.ClearFocus();
            }
            e.Result = true;
        }

        private void OnControlFocusChange(object sender, FocusChangeEventArgs e)
        {
            ((IElementController)Element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, e.HasFocus);
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        public EntryRenderer(Context context)
            : base(context)
        {
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
        public EditorRenderer(Context context)
            : base(context)
        {
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context)
            : base(context)
        {
        }
    }

    public class BoxRenderer : VisualElementRenderer<BoxView>
    {
        public BoxRenderer(Context context)
            : base(context)
        {
        }
    }

    /// <summary>
    /// Loads the element's Source into the native web view, again each time it changes.
    /// </summary>
    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        public WebViewRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            // Unlike Xamarin.Forms, whose renderer gives its web view a FormsWebViewClient, this
            // stub sets no client, so a finished load raises the element's Navigated only if other
            // code sets one.
            LoadSource();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
            {
                LoadSource();
            }
        }

        private void LoadSource()
        {
            if (Element.Source is UrlWebViewSource url)
            {
                Control.LoadUrl(url.Url);
            }
            else if (Element.Source is HtmlWebViewSource html)
            {
                Control.LoadDataWithBaseURL(html.BaseUrl, html.Html, "text/html", "UTF-8", null);
            }
        }
    }

    /// <summary>
    /// The web view renderer's own client: a finished load tells the element it has navigated.
    /// </summary>
    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        private readonly WebViewRenderer _renderer;

        public FormsWebViewClient(WebViewRenderer renderer)
        {
            _renderer = renderer;
        }

        public override void OnPageFinished(AWebView view, string url)
        {
            ((IWebViewController)_renderer.Element).SendNavigated(
                new WebNavigatedEventArgs(WebNavigationEvent.NewPage, _renderer.Element.Source, url, WebNavigationResult.Success));
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            return new AColor((int)(self.R * 255), (int)(self.G * 255), (int)(self.B * 255), (int)(self.A * 255));
        }
    }
}
