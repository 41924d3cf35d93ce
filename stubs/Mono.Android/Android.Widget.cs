// Stand-in for Android's text views (Mono.Android, not on this machine): only the members
// LANTAVO.Droid calls, plus OnEditorAction, through which the stand-in device presses the soft
// keyboard's action key.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public ImeAction ImeOptions { get; set; }

        public string Hint { get; set; }

        public Color HintTextColor { get; private set; }

        public Typeface Typeface { get; set; }

        public InputTypes InputType { get; private set; }

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }

        public void SetRawInputType(InputTypes type)
        {
            InputType = type;
        }

        /// <summary>
        /// The soft keyboard's action key was pressed.
        /// </summary>
        public void OnEditorAction(ImeAction action)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, action, null));
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    /// <summary>
    /// An editable text view; its default background is Android's underline.
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
            Background = new Drawable();
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        TextFlagNoSuggestions = 0x80000
    }
}
