/*
 * Builds a horizontal row of tab names from Tabs and marks the one at SelectedIndex. Assigning
 * Tabs, or changing an observable Tabs collection, throws away every label and rebuilds the row.
 * Changing SelectedIndex only restyles the labels that already exist. A tap writes that label's
 * index back into SelectedIndex, and the property-changed callback then restyles the row.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace LANTAVO.Controls
{
    /// <summary>
    /// A row of tab names, one per Tab of Tabs. The name at SelectedIndex is bold and underlined;
    /// tapping a name selects it.
    /// </summary>
    public class TabSlider : ContentView
    {
        /// <summary>
        /// Each item must be a Models.Tab, because Rebuild's foreach casts every item to that type
        /// and throws InvalidCastException on any other item.
        /// </summary>
        public static readonly BindableProperty TabsProperty = BindableProperty.Create(
            nameof(Tabs),
            typeof(IEnumerable),
            typeof(TabSlider),
            propertyChanged: OnTabsChanged);

        /// <summary>
        /// Two-way by default, so the index a tap sets flows back to whatever SelectedIndex is
        /// bound to.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex),
            typeof(int),
            typeof(TabSlider),
            0,
            BindingMode.TwoWay,
            propertyChanged: OnSelectedIndexChanged);

        readonly StackLayout tabsLayout;
        /// <summary>
        /// names and underlines run parallel to the tab order: entry i of each list belongs to tab
        /// i, and UpdateMarks relies on that.
        /// </summary>
        readonly List<Label> names = new List<Label>();
        readonly List<BoxView> underlines = new List<BoxView>();

        public TabSlider()
        {
            tabsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 20,
                Padding = new Thickness(18, 10, 18, 0)
            };
            Content = tabsLayout;
        }

        public IEnumerable Tabs
        {
            get => (IEnumerable)GetValue(TabsProperty);
            set => SetValue(TabsProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// The handler is detached from the old collection before it is attached to the new one, so
        /// a collection that has been replaced can no longer rebuild this slider.
        /// </summary>
        static void OnTabsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var slider = (TabSlider)bindable;
            if (oldValue is INotifyCollectionChanged oldTabs)
                oldTabs.CollectionChanged -= slider.OnTabsCollectionChanged;
            if (newValue is INotifyCollectionChanged newTabs)
                newTabs.CollectionChanged += slider.OnTabsCollectionChanged;
            slider.Rebuild();
        }

        /// <summary>
        /// This only restyles the labels. An index outside 0..count-1, such as -1, leaves every tab
        /// plain.
        /// </summary>
        static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TabSlider)bindable).UpdateMarks();
        }

        void OnTabsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        /// <summary>
        /// Clears the layout and both lists before adding anything, so a rebuild never keeps stale
        /// labels. A null Tabs leaves the row empty.
        /// </summary>
        void Rebuild()
        {
            tabsLayout.Children.Clear();
            names.Clear();
            underlines.Clear();
            if (Tabs == null)
                return;

            int index = 0;
            foreach (Models.Tab tab in Tabs)
            {
                // The loop counter is declared outside the loop, so a lambda that captured it
                // would see its final value. With three tabs every tap would set 3, which is why
                // each tab gets its own copy.
                int tabIndex = index;
                var name = new Label
                {
                    Text = tab.TabName,
                    FontSize = 16,
                    TextColor = Color.Black
                };
                name.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new Command(() => SelectedIndex = tabIndex)
                });
                var underline = new BoxView
                {
                    HeightRequest = 2,
                    Color = Color.FromHex("#CC0000")
                };
                tabsLayout.Children.Add(new StackLayout
                {
                    Spacing = 5,
                    Children = { name, underline }
                });
                names.Add(name);
                underlines.Add(underline);
                index++;
            }
            // Newly built labels start plain, so the current selection has to be applied again
            // here.
            UpdateMarks();
        }

        void UpdateMarks()
        {
            for (int i = 0; i < names.Count; i++)
            {
                // With three tabs and SelectedIndex 1, only the middle name is bold and only its
                // underline is visible.
                bool selected = i == SelectedIndex;
                names[i].FontAttributes = selected ? FontAttributes.Bold : FontAttributes.None;
                underlines[i].IsVisible = selected;
            }
        }
    }
}
