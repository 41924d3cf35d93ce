using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    /// <summary>
    /// BoxView whose corner radius is one number, which the Android renderer uses to round it.
    /// </summary>
    public class MyBoxView : BoxView
    {
        public static readonly new BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius),
            typeof(double),
            typeof(MyBoxView),
            0.0);

        public new double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
