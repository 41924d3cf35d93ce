/*
 * A XAML converter and markup extension that tests text against a loose email pattern, one way
 * only.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Converter
{
    /// <summary>
    /// True when the value is a well-formed email address (name@domain.tld, no spaces).
    /// </summary>
    public class EmailValidatorConverter : IValueConverter, IMarkupExtension
    {
        static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a string, null included, gives false.
            return value is string email && EmailRegex.IsMatch(email);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
