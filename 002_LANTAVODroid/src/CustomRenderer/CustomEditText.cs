/*
 * Android renderer for CustomEntry that strips the native field's underline, margins, padding and
 * text suggestions, and ties the keyboard's return key to the entry's Next or Done callback. Setup
 * runs once, when the renderer first gets an element. It also subscribes a focus handler that
 * switches the activity's soft-input mode while an entry flagged for it has focus.
 */
using LANTAVO.CustomRenderer;
using LANTAVO.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics;
using Android.Widget;

[assembly: ExportRenderer(typeof(CustomEntry), typeof(CustomEditText))]
namespace LANTAVO.Droid.CustomRenderer
{
    public class CustomEditText : EntryRenderer
    {
        public CustomEditText(Android.Content.Context context)
            : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Setup runs only on first attachment, so a renderer moved to another element keeps
            // its earlier setup and handlers.
            if (e.OldElement == null)
            {
                // Remove Underline
                Control.Background = null;
                // Remove Margins
                var layoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                // The zero margins go on both the renderer view and the native control, so neither
                // adds space around the field.
                LayoutParameters = layoutParams;
                Control.LayoutParameters = layoutParams;
                // Remove Padding
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
                // Remove text prediction
                this.Control.SetRawInputType(Android.Text.InputTypes.TextFlagNoSuggestions);

                var element = e.NewElement as CustomEntry;

                if (element.ReturnButton == ReturnButtonType.Next)
                {
                    Control.ImeOptions = Android.Views.InputMethods.ImeAction.Next;
                    // The handler ignores which editor action fired, so any action from this field
                    // calls OnNext.
                    Control.EditorAction += (object sender, Android.Widget.TextView.EditorActionEventArgs args) => element.OnNext();
                }
                else if (element.ReturnButton == ReturnButtonType.Done)
                {
                    Control.ImeOptions = Android.Views.InputMethods.ImeAction.Go;
                    Control.EditorAction += (object sender, Android.Widget.TextView.EditorActionEventArgs args) =>
                    {
                        element.OnDone();
                        // Clearing focus after OnDone also raises the focus handler below with
                        // HasFocus false.
                        Control.ClearFocus();
                    };
                }

                // Removing before adding keeps the handler from being subscribed twice.
                Control.FocusChange -= Control_FocusChange;
                Control.FocusChange += Control_FocusChange;
            }
        }
        private void Control_FocusChange(object sender, FocusChangeEventArgs e)
        {
            // This applies only to entries with IsAndroidFocusEntry set. While focused, the window
            // resizes to make room for the keyboard. When focus leaves, the window is no longer
            // adjusted for it.
            if ((Element as CustomEntry).IsAndroidFocusEntry)
            {
                if (e.HasFocus)
                {
                    (Context as Android.App.Activity).Window.SetSoftInputMode(SoftInput.AdjustResize);
                }
                else
                {
                    (Context as Android.App.Activity).Window.SetSoftInputMode(SoftInput.AdjustNothing);
                }
            }
        }
    }
}
