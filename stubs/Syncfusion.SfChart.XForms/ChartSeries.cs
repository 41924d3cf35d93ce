// Stand-in for the Syncfusion.SfChart.XForms package (not served here): the chart series and their
// data markers, with only the members LANTAVO's XAML sets.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public enum DataMarkerType
    {
        None,
        Ellipse
    }

    public class ChartDataMarker
    {
        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }

        public DataMarkerType MarkerType { get; set; }

        public double MarkerWidth { get; set; }

        public double MarkerHeight { get; set; }

        public Color MarkerColor { get; set; }

        public Color MarkerBorderColor { get; set; }

        public double MarkerBorderWidth { get; set; }
    }

    public class ChartSeries : Element
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(ChartSeries));

        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(
            nameof(XBindingPath),
            typeof(string),
            typeof(ChartSeries));

        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(
            nameof(YBindingPath),
            typeof(string),
            typeof(ChartSeries));

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color),
            typeof(Color),
            typeof(ChartSeries),
            Color.Default);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string XBindingPath
        {
            get => (string)GetValue(XBindingPathProperty);
            set => SetValue(XBindingPathProperty, value);
        }

        public string YBindingPath
        {
            get => (string)GetValue(YBindingPathProperty);
            set => SetValue(YBindingPathProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
    }

    public class LineSeries : ChartSeries
    {
        /// <summary>
        /// The marker settings are only stored here. Syncfusion's LineSeries draws the markers and
        /// labels when ShowMarker or ShowLabel is set.
        /// </summary>
        public ChartDataMarker DataMarker { get; set; }
    }
}
