// Stand-in for the CarouselView.FormsPlugin package (not served here): only the members LANTAVO's
// XAML sets and its code calls. It shows the item at Position; the stand-in device swipes it by one
// item. There is no animation.
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// Shows the ItemTemplate's view for the item of ItemsSource at Position, with that item as
    /// its BindingContext; nothing when Position is out of range.
    /// </summary>
    public class CarouselView : ContentView
    {
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(
            nameof(Position),
            typeof(int),
            typeof(CarouselView),
            0,
            BindingMode.TwoWay,
            propertyChanged: OnShownItemChanged);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(CarouselView),
            propertyChanged: OnShownItemChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate),
            typeof(DataTemplate),
            typeof(CarouselView),
            propertyChanged: OnShownItemChanged);

        public static readonly BindableProperty ShowIndicatorsProperty = BindableProperty.Create(
            nameof(ShowIndicators),
            typeof(bool),
            typeof(CarouselView),
            false);

        public static readonly BindableProperty ShowArrowsProperty = BindableProperty.Create(
            nameof(ShowArrows),
            typeof(bool),
            typeof(CarouselView),
            false);

        public static readonly BindableProperty IsSwipeEnabledProperty = BindableProperty.Create(
            nameof(IsSwipeEnabled),
            typeof(bool),
            typeof(CarouselView),
            true);

        public static readonly BindableProperty AnimateTransitionProperty = BindableProperty.Create(
            nameof(AnimateTransition),
            typeof(bool),
            typeof(CarouselView),
            true);

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public bool ShowIndicators
        {
            get => (bool)GetValue(ShowIndicatorsProperty);
            set => SetValue(ShowIndicatorsProperty, value);
        }

        public bool ShowArrows
        {
            get => (bool)GetValue(ShowArrowsProperty);
            set => SetValue(ShowArrowsProperty, value);
        }

        public bool IsSwipeEnabled
        {
            get => (bool)GetValue(IsSwipeEnabledProperty);
            set => SetValue(IsSwipeEnabledProperty, value);
        }

        public bool AnimateTransition
        {
            get => (bool)GetValue(AnimateTransitionProperty);
            set => SetValue(AnimateTransitionProperty, value);
        }

        /// <summary>
        /// A swipe, as the plug-in takes it: while IsSwipeEnabled, a swipe to the left shows the
        /// next item and one to the right the one before, staying within the items.
        /// </summary>
        public void Swipe(bool toTheLeft)
        {
            var count = ItemsSource?.Cast<object>().Count() ?? 0;
            var position = Position + (toTheLeft ? 1 : -1);
            if (IsSwipeEnabled && position >= 0 && position < count)
            {
                Position = position;
            }
        }

        static void OnShownItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CarouselView)bindable).ShowItem();
        }

        void ShowItem()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (ItemTemplate == null || items == null || Position < 0 || Position >= items.Count)
            {
                Content = null;
                return;
            }

            var view = (View)ItemTemplate.CreateContent();
            view.BindingContext = items[Position];
            Content = view;
        }
    }

    public class CarouselViewControl : CarouselView
    {
    }

    public static class CarouselViewExtensions
    {
        /// <summary>
        /// Keeps the grid one carousel page-width per position to the left, following Position.
        /// </summary>
        public static void Initialize(this Grid grid, CarouselView carousel)
        {
            grid.TranslationX = -carousel.Position * grid.Width;
            carousel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == CarouselView.PositionProperty.PropertyName)
                    grid.TranslationX = -carousel.Position * grid.Width;
            };
        }
    }
}
