using Xamarin.Forms;

namespace LANTAVO.Controls
{
    /// <summary>
    /// Editor that the Android renderer gives a border when HasRoundedCorner is set.
    /// </summary>
    public class ExtendedEditorControl : Editor
    {
        public static readonly BindableProperty HasRoundedCornerProperty = BindableProperty.Create(
            nameof(HasRoundedCorner),
            typeof(bool),
            typeof(ExtendedEditorControl),
            false);

        public bool HasRoundedCorner
        {
            get => (bool)GetValue(HasRoundedCornerProperty);
            set => SetValue(HasRoundedCornerProperty, value);
        }
    }
}
