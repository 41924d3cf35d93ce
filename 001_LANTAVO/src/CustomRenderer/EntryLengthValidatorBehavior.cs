/*
 * A behavior that keeps an attached Entry's text no longer than MaxLength. It handles TextChanged
 * from the time it is attached until it is detached, and cuts any longer text back to the limit.
 */
using System;
using Xamarin.Forms;

namespace LANTAVO.CustomRenderer
{
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        int maxLength;

        public int MaxLength
        {
            get => maxLength;
            set
            {
                if (maxLength == value)
                    return;
                maxLength = value;
                OnPropertyChanged(nameof(MaxLength));
            }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            // MaxLength starts at 0, so until it is set every non-null text is cut to empty.
            // Math.Max stops a negative MaxLength from making Substring throw. For example,
            // MaxLength 5 turns "abcdefg" into "abcde".
            if (entry.Text != null && entry.Text.Length > MaxLength)
            {
                var text = entry.Text;
                text = text.Substring(0, Math.Max(0, MaxLength));
                // Setting Text raises TextChanged again, but the new text already fits, so the
                // second pass changes nothing.
                entry.Text = text;
            }
        }
    }
}
