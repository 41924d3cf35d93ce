// Stand-in for the Syncfusion.SfChart.XForms package (not served here): only the members LANTAVO's
// XAML sets. It draws nothing; its axes and series take the chart's BindingContext so their
// bindings resolve.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : View
    {
        ChartAxis primaryAxis;
        ChartAxis secondaryAxis;

        public SfChart()
        {
            Series.CollectionChanged += OnSeriesChanged;
        }

        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();

        public ChartAxis PrimaryAxis
        {
            get => primaryAxis;
            set
            {
                primaryAxis = value;
                PassBindingContext(value);
            }
        }

        public ChartAxis SecondaryAxis
        {
            get => secondaryAxis;
            set
            {
                secondaryAxis = value;
                PassBindingContext(value);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            PassBindingContext(primaryAxis);
            PassBindingContext(secondaryAxis);
            foreach (var series in Series)
                PassBindingContext(series);
        }

        void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
                return;
            foreach (ChartSeries series in e.NewItems)
                PassBindingContext(series);
        }

        void PassBindingContext(Element child)
        {
            if (child != null)
                SetInheritedBindingContext(child, BindingContext);
        }
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }

    public class ChartBehavior : Element
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        /// <summary>
        /// The flag is only stored. With Syncfusion's behaviour, setting it lets the user zoom by
        /// selecting a region, which cannot happen here.
        /// </summary>
        public bool EnableSelectionZooming { get; set; }
    }
}
