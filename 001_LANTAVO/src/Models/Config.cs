/*
 * Exposes the app resource "PrimaryColor" as a Color, read lazily on first access and then cached.
 */
using System;
using Xamarin.Forms;

namespace LANTAVO.Models
{
    public static class Config
    {
        static readonly Lazy<Color> primaryColorStyle = new Lazy<Color>(() =>
        {
            return ((Color)Xamarin.Forms.Application.Current.Resources["PrimaryColor"]);
        });
        public static Color PrimaryColorStyle { get { return primaryColorStyle.Value; } }
    }
}
