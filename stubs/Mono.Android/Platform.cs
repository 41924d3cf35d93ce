// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android, not served here):
// it follows the pages the app shows, as DESIGN.md lists, each time the main queue runs dry.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android.AppCompat;
using AActivity = Android.App.Activity;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The shown pages are the main page or the top modal page, with their navigation tops, and
    /// the pop-ups (Rg.Plugins.Popup pages on the modal stack) shown over them. When they change,
    /// pages that left get Disappearing and pages that came get Appearing. Every element shown is
    /// platform-enabled and gets its registered renderer, list rows, headers and footers and table
    /// rows included; a list row raises the list's ItemAppearing once. Alerts wait in AlertDialogs.
    /// </summary>
    public static class Platform
    {
        private static readonly object AlertSubscriber = new object();
        private static readonly Dictionary<VisualElement, IVisualElementRenderer> Renderers = new Dictionary<VisualElement, IVisualElementRenderer>();
        private static readonly HashSet<Cell> AppearedCells = new HashSet<Cell>();
        private static List<Page> _shownPages = new List<Page>();
        private static Application _application;

        /// <summary>
        /// The activity that loaded the app.
        /// </summary>
        public static AActivity Activity { get; private set; }

        /// <summary>
        /// From the root page to the shown leaf, then the pop-ups.
        /// </summary>
        public static IReadOnlyList<Page> ShownPages => _shownPages;

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            Renderers.TryGetValue(element, out var renderer);
            return renderer;
        }

        /// <summary>
        /// Forgets the app, its renderers, its alerts and the focus (the stand-in device's restart).
        /// </summary>
        public static void Reset()
        {
            Renderers.Clear();
            AppearedCells.Clear();
            _shownPages = new List<Page>();
            _application = null;
            Activity = null;
            AlertDialogs.Clear();
            AView.ForgetFocus();
            Application.ClearCurrent();
        }

        internal static void Show(Application application, AActivity activity)
        {
            _application = application;
            Activity = activity;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName, (page, alert) => AlertDialogs.Show(alert));
            MainQueue.Idle -= Refresh;
            MainQueue.Idle += Refresh;
            Refresh();
        }

        private static void Refresh()
        {
            if (_application?.MainPage == null)
            {
                return;
            }

            var shown = FindShownPages();
            while (!shown.SequenceEqual(_shownPages))
            {
                var gone = _shownPages.Except(shown).Reverse().ToList();
                var come = shown.Except(_shownPages).ToList();
                _shownPages = shown;
                foreach (var page in gone)
                {
                    page.SendDisappearing();
                }
                foreach (var page in shown)
                {
                    Visit(page);
                }
                foreach (var page in come)
                {
                    page.SendAppearing();
                }
                shown = FindShownPages();
            }
            foreach (var page in shown)
            {
                Visit(page);
            }
        }

        private static List<Page> FindShownPages()
        {
            var pages = new List<Page>();
            var modals = _application.MainPage.Navigation.ModalStack;
            int below = modals.Count - 1;
            while (below >= 0 && IsPopup(modals[below]))
            {
                below--;
            }
            AddWithNavigationTop(pages, below >= 0 ? modals[below] : _application.MainPage);
            for (int i = below + 1; i < modals.Count; i++)
            {
                AddWithNavigationTop(pages, modals[i]);
            }
            return pages;
        }

        private static void AddWithNavigationTop(List<Page> pages, Page page)
        {
            for (; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
            {
                pages.Add(page);
            }
        }

        private static bool IsPopup(Page page)
        {
            for (var type = page.GetType(); type != null; type = type.BaseType)
            {
                if (type.FullName == "Rg.Plugins.Popup.Pages.PopupPage")
                {
                    return true;
                }
            }
            return false;
        }

        private static void Visit(Element element)
        {
            if (element is VisualElement visual)
            {
                visual.IsPlatformEnabled = true;
                if (!Renderers.ContainsKey(visual))
                {
                    CreateRenderer(visual);
                }
            }

            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Visit(child);
            }

            if (element is ListView list)
            {
                if (list.HeaderElement != null)
                {
                    Visit(list.HeaderElement);
                }
                if (list.FooterElement != null)
                {
                    Visit(list.FooterElement);
                }
                var cells = new List<Cell>();
                for (int i = 0; i < list.TemplatedItems.Count; i++)
                {
                    cells.Add(list.TemplatedItems[i]);
                }
                foreach (var cell in cells)
                {
                    Visit(cell);
                }
                foreach (var cell in cells.Where(AppearedCells.Add))
                {
                    list.SendCellAppearing(cell);
                }
            }
            else if (element is TableView table)
            {
                foreach (var cell in table.Root.SelectMany(section => section).ToList())
                {
                    Visit(cell);
                }
            }
        }

        /// <summary>
        /// Creates the renderer registered for the element's type, if any. An element that asks for
        /// a width and a height is laid out at that size and drawn once.
        /// </summary>
        private static void CreateRenderer(VisualElement element)
        {
            var type = Registrar.Registered.GetHandlerType(element.GetType());
            if (type == null)
            {
                return;
            }

            var renderer = (IVisualElementRenderer)System.Activator.CreateInstance(type, Activity);
            Renderers[element] = renderer;
            renderer.SetElement(element);
            if (element.WidthRequest > 0 && element.HeightRequest > 0)
            {
                var view = (AView)renderer;
                var density = Activity.Resources.DisplayMetrics.Density;
                view.Layout(0, 0, (int)(element.WidthRequest * density), (int)(element.HeightRequest * density));
                view.Draw(new global::Android.Graphics.Canvas());
            }
        }
    }
}
