/*
 * Wraps a CustomEntry and binds six of its properties to this view's own bindable properties. Code
 * or XAML sets the text, keyboard, placeholder, colours and password mode on this view, and the
 * bindings carry them to the inner entry. Only Text is two-way, so typed text comes back out
 * through Text.
 */
using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    /// <summary>
    /// A CustomEntry (EntryText) wrapped in a view; its text and look are set on this view and
    /// forwarded to the inner entry, and typed text comes back through Text.
    /// </summary>
    public class MaterialEntry : ContentView
    {
        /// <summary>
        /// Two-way by default, so a page model bound to Text receives what the user types without
        /// asking for two-way itself.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(MaterialEntry),
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Defaults to Keyboard.Default, so an unset Keyboard does not push null into the inner
        /// entry.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            nameof(Keyboard),
            typeof(Keyboard),
            typeof(MaterialEntry),
            Keyboard.Default);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            nameof(Placeholder),
            typeof(string),
            typeof(MaterialEntry));

        /// <summary>
        /// Color.Default lets the entry keep its platform colour until a value is given.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(
            nameof(PlaceholderColor),
            typeof(Color),
            typeof(MaterialEntry),
            Color.Default);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(MaterialEntry),
            Color.Default);

        /// <summary>
        /// False by default, so the text is shown unless IsPassword is set.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(
            nameof(IsPassword),
            typeof(bool),
            typeof(MaterialEntry),
            false);

        public MaterialEntry()
        {
            EntryText = new CustomEntry();
            // This binding is two-way with this view as its source, which keeps Text and the
            // entry's text in step in both directions. The five bindings after it carry only this
            // view's values to the entry.
            EntryText.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            EntryText.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
            EntryText.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
            EntryText.SetBinding(Entry.PlaceholderColorProperty, new Binding(nameof(PlaceholderColor), source: this));
            EntryText.SetBinding(Entry.TextColorProperty, new Binding(nameof(TextColor), source: this));
            EntryText.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));
            // Content is set once, after every binding exists.
            Content = EntryText;
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so callers can hold on to the inner
        /// entry.
        /// </summary>
        public CustomEntry EntryText { get; }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }
    }
}
