// Stand-in for the Syncfusion.SfChart.XForms package (not served here): the chart axes, with only
// the members LANTAVO's XAML sets.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public enum AxisLabelsIntersectAction
    {
        None,
        Hide
    }

    public enum DateTimeRangePadding
    {
        Auto,
        Additional
    }

    public enum NumericalPadding
    {
        Auto,
        Round
    }

    public class ChartAxisLabelStyle
    {
        public string LabelFormat { get; set; }
    }

    public class ChartAxis : Element
    {
        public AxisLabelsIntersectAction LabelsIntersectAction { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; set; }
    }

    public class DateTimeAxis : ChartAxis
    {
        public DateTimeRangePadding RangePadding { get; set; }
    }

    public class NumericalAxis : ChartAxis
    {
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(
            nameof(Minimum),
            typeof(double?),
            typeof(NumericalAxis));

        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(
            nameof(Maximum),
            typeof(double?),
            typeof(NumericalAxis));

        /// <summary>
        /// The value is only stored and nothing is drawn, whereas Syncfusion's NumericalAxis uses
        /// Minimum and Maximum as its visible range.
        /// </summary>
        public double? Minimum
        {
            get => (double?)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double? Maximum
        {
            get => (double?)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public NumericalPadding RangePadding { get; set; }
    }
}
