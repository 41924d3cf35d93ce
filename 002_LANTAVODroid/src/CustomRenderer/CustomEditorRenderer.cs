/*
 * Android renderer for ExtendedEditorControl that draws a thin gray square border when
 * HasRoundedCorner is true and puts back the control's native background when it turns false. It
 * also shows the element's placeholder as a hint. The native background is captured once, the
 * first time a control exists, so a later toggle has it to restore.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms.Platform.Android.AppCompat;
using LANTAVO.Controls;
using Android.Graphics;

[assembly: ExportRenderer(typeof(ExtendedEditorControl), typeof(LANTAVO.Droid.CustomRenderer.CustomEditorRenderer))]
namespace LANTAVO.Droid.CustomRenderer
{
    public class CustomEditorRenderer : EditorRenderer
    {
        private Drawable originalBackground;

        /// <summary>
        /// Stays true until the native background has been saved, which keeps later element changes
        /// from overwriting the saved background with a border.
        /// </summary>
        private bool initial = true;
        public CustomEditorRenderer(Context context) : base(context)
        {

        }
        #region Override Methods
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (Control!=null && initial)
            {
                originalBackground = Control.Background;
                initial = false;
            }
            if(e.NewElement!=null)
            {
                var element = (ExtendedEditorControl)Element;
                if (element.HasRoundedCorner)
                {
                    ApplyBorder();
                }
                // An empty or null placeholder leaves the hint and its color untouched.
                if (!string.IsNullOrEmpty(element.Placeholder))
                {
                    Control.Hint = element.Placeholder;
                    Control.SetHintTextColor(element.PlaceholderColor.ToAndroid());
                }
            }
        }
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var element = (ExtendedEditorControl)Element;
            if (ExtendedEditorControl.HasRoundedCornerProperty.PropertyName == e.PropertyName)
            {
                if (element.HasRoundedCorner)
                {
                    ApplyBorder();
                }
                else
                {
                    // Puts back the background saved in OnElementChanged, undoing ApplyBorder.
                    Control.Background = originalBackground;
                }
            }
        }
        #endregion

        #region Utility Methods
        private void ApplyBorder()
        {
            GradientDrawable border = new GradientDrawable();
            // A radius of 0 gives square corners, and the stroke is 2 pixels wide in the 9b9b9b
            // gray.
            border.SetCornerRadius(0);
            border.SetStroke(2, Xamarin.Forms.Color.FromHex("9b9b9b").ToAndroid());
            Control.Background = border;
        }
        #endregion
    }
}
