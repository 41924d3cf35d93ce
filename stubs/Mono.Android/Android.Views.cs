// Stand-in for Android's views and windows (Mono.Android, not on this machine): only the members
// LANTAVO.Droid calls, plus Layout and the IME key for the stand-in device. One view at a time
// has the focus, as in an Android window.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class View
    {
        private static View _focused;

        public View(Context context)
        {
            Context = context;
        }

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public Context Context { get; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; } =
            new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public Drawable Background { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        /// <summary>
        /// Takes the focus from the view that has it; both raise FocusChange.
        /// </summary>
        public bool RequestFocus()
        {
            if (_focused != this)
            {
                var previous = _focused;
                _focused = this;
                previous?.FocusChange?.Invoke(previous, new FocusChangeEventArgs(false));
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (_focused == this)
            {
                _focused = null;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
            }
        }

        /// <summary>
        /// Places the view; a new size calls OnSizeChanged.
        /// </summary>
        public void Layout(int left, int top, int right, int bottom)
        {
            int oldWidth = Width;
            int oldHeight = Height;
            Width = right - left;
            Height = bottom - top;
            if (Width != oldWidth || Height != oldHeight)
            {
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            }
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>
        /// A new window has no focused view (the stand-in device's restart).
        /// </summary>
        internal static void ForgetFocus()
        {
            _focused = null;
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }
    }

    public abstract class ViewGroup : View
    {
        protected ViewGroup(Context context)
            : base(context)
        {
        }

        public class LayoutParams
        {
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(LayoutParams source)
                : base(source.Width, source.Height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>
    /// An activity's window: its soft-input mode and its flags (the status bar).
    /// </summary>
    public class Window
    {
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }

    public class WindowManagerLayoutParams
    {
        public WindowManagerFlags Flags { get; set; }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TranslucentStatus = 0x04000000
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 0x10,
        AdjustNothing = 0x30
    }

    /// <summary>
    /// A hardware key press; the soft keyboard's action key sends none.
    /// </summary>
    public class KeyEvent
    {
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Go = 2,
        Next = 5,
        Done = 6
    }
}
