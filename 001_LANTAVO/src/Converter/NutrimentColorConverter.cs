/*
 * Maps a food's colour name to the fill colour of its dot, for one-way bindings: the string is
 * parsed into FoodColor, then each member picks a fixed hex colour, with Color.Default as the
 * fallback.
 */
using System;
using System.Globalization;
using LANTAVO.Models.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LANTAVO.Converter
{
    /// <summary>
    /// A food's colour name (a FoodColor name: "green", "orange" or "red") to the colour of its
    /// dot; any other value gives Color.Default.
    /// </summary>
    public class NutrimentColorConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null here, so TryParse fails and Default is
            // returned; matching is case-sensitive, so "Green" also gives Default.
            if (!Enum.TryParse(value as string, out FoodColor color))
                return Color.Default;

            switch (color)
            {
                case FoodColor.green:
                    return Color.FromHex("#7ED321");
                case FoodColor.orange:
                    return Color.FromHex("#F5A623");
                case FoodColor.red:
                    return Color.FromHex("#CC0000");
                default:
                    return Color.Default;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings work, because converting back throws.
            throw new NotImplementedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
