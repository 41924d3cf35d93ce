/*
 * An Entry subclass that holds what the return key should lead to: a ReturnButton type, a view to
 * focus next, and a view or toolbar item to trigger when input is done. OnNext moves focus onward.
 * OnDone picks the done action and checks DoneView before DoneItem, so the toolbar item runs only
 * when no done view is set. ReturnButton, NextView and DoneView are bindable properties. DoneItem
 * and IsAndroidFocusEntry are plain properties that still raise PropertyChanged.
 */
using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    public class CustomEntry : Entry
    {
        /// <summary>
        /// Backing field for DoneItem; since it is not a BindableProperty, DoneItem cannot be the
        /// target of a binding or a style setter.
        /// </summary>
        ToolbarItem doneToolbarItem;
        bool isAndroidFocusEntry;

        /// <summary>
        /// Defaults to ReturnButtonType.None, and OneWay bindings carry values only from the source
        /// into this entry.
        /// </summary>
        public static readonly BindableProperty ReturnButtonProperty = BindableProperty.Create(
            nameof(ReturnButton),
            typeof(ReturnButtonType),
            typeof(CustomEntry),
            defaultValue: ReturnButtonType.None,
            defaultBindingMode: BindingMode.OneWay);

        public ReturnButtonType ReturnButton
        {
            get
            {
                return (ReturnButtonType)GetValue(ReturnButtonProperty);
            }
            set
            {
                // Returns early on an equal value, so assigning the current type again notifies no
                // listeners.
                if (ReturnButton == value)
                    return;
                SetValue(ReturnButtonProperty, value);
                OnPropertyChanged(nameof(ReturnButton));
            }
        }

        public static readonly BindableProperty NextViewProperty =
            BindableProperty.Create(
            nameof(NextView),
            typeof(View),
            typeof(CustomEntry),
            defaultBindingMode: BindingMode.OneWay);

        public View NextView
        {
            get
            {
                return (View)GetValue(NextViewProperty);
            }
            set
            {
                // The static Equals handles null on either side, so assigning null while NextView
                // is already null does nothing.
                if (Equals(NextView, value))
                    return;
                SetValue(NextViewProperty, value);
                OnPropertyChanged(nameof(NextView));
            }
        }

        /// <summary>
        /// With no NextView set, the null-conditional call does nothing and focus stays on this
        /// entry.
        /// </summary>
        public void OnNext()
        {
            NextView?.Focus();
        }

        public static readonly BindableProperty DoneViewProperty =
            BindableProperty.Create(
            nameof(DoneView),
            typeof(View),
            typeof(CustomEntry),
            defaultBindingMode: BindingMode.OneWay);

        public View DoneView
        {
            get
            {
                return (View)GetValue(DoneViewProperty);
            }
            set
            {
                if (Equals(DoneView, value))
                    return;
                SetValue(DoneViewProperty, value);
                OnPropertyChanged(nameof(DoneView));
            }
        }

        public ToolbarItem DoneItem
        {
            get
            {
                return doneToolbarItem;
            }
            set
            {
                if (Equals(doneToolbarItem, value))
                    return;
                doneToolbarItem = value;
                OnPropertyChanged(nameof(DoneItem));
            }
        }

        /// <summary>
        /// With a Button as DoneView, it clicks the button and then drops focus; any other DoneView
        /// receives focus; only when DoneView is null does DoneItem's command run. With neither set
        /// nothing happens.
        /// </summary>
        public void OnDone()
        {
            // Perform the Done Action
            if (DoneView != null)
            {
                if (DoneView is Button)
                {
                    ((Button)DoneView).SendClicked();
                    // Unfocusing after SendClicked means the entry has given up focus once the
                    // button's click handling has run.
                    Unfocus();
                }
                else
                    DoneView.Focus();
            }
            else if (DoneItem != null)
            {
                // Passes null as the command parameter; DoneItem.Command must be set, or this call
                // throws.
                DoneItem.Command.Execute(null);
            }
        }

        /// <summary>
        /// Plain CLR flag rather than a bindable property, so it can be set in code but not bound;
        /// PropertyChanged fires only on an actual change.
        /// </summary>
        public bool IsAndroidFocusEntry
        {
            get => isAndroidFocusEntry;
            set
            {
                if (isAndroidFocusEntry == value)
                    return;
                isAndroidFocusEntry = value;
                OnPropertyChanged(nameof(IsAndroidFocusEntry));
            }
        }
    }
}
