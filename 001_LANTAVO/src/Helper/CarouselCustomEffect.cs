/*
 * Defines three attached properties that let markup drive a Grid through bindings: two copy a
 * double into the Grid's TranslationX and ScaleY, and the third hands a CarouselView to the Grid's
 * Initialize call. Each property pairs static Get and Set accessors with a change callback that
 * does the real work, so a value reaches the Grid only when it differs from the previous one.
 */
using System;
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms;

namespace LANTAVO.Helper
{
    public static class CarouselCustomEffect
    {
        /// <summary>
        /// The default is 0, so binding 0 as the first value raises no change callback and leaves
        /// TranslationX as it was.
        /// </summary>
        public static readonly BindableProperty FloatingViewTranslateXProperty = BindableProperty.CreateAttached(
           "FloatingViewTranslateX", typeof(double), typeof(CarouselCustomEffect), default(double), propertyChanged: OnFloatingViewTranslateXChanged);

        public static readonly BindableProperty FloatingViewScaleYProperty = BindableProperty.CreateAttached(
            "FloatingViewScaleY", typeof(double), typeof(CarouselCustomEffect), default(double), propertyChanged: OnFloatingViewScaleYChanged);

        /// <summary>
        /// The default is null; the callback runs when a view is assigned and again if it is reset,
        /// passing null on to Initialize.
        /// </summary>
        public static readonly BindableProperty CarouselViewInitializeProperty = BindableProperty.CreateAttached(
           "CarouselViewInitialize", typeof(CarouselView.FormsPlugin.Abstractions.CarouselView), typeof(CarouselCustomEffect), default(CarouselView.FormsPlugin.Abstractions.CarouselView), propertyChanged: OnCarouselViewInitializeChanged);
        public static double GetFloatingViewTranslateX(BindableObject obj)
        {
            return (double)obj.GetValue(FloatingViewTranslateXProperty);
        }

        public static void SetFloatingViewTranslateX(BindableObject obj, double value)
        {
            obj.SetValue(FloatingViewTranslateXProperty, value);
        }

        static void OnFloatingViewTranslateXChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Grid)bindable).TranslationX = Convert.ToDouble(newValue);
        }
        public static double GetFloatingViewScaleY(BindableObject obj)
        {
            return (double)obj.GetValue(FloatingViewScaleYProperty);
        }

        public static void SetFloatingViewScaleY(BindableObject obj, double value)
        {
            obj.SetValue(FloatingViewScaleYProperty, value);
        }

        /// <summary>
        /// Same Grid-only cast as the translation callback; a scale of 0 flattens the Grid to no
        /// visible height.
        /// </summary>
        static void OnFloatingViewScaleYChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Grid)bindable).ScaleY = Convert.ToDouble(newValue);
        }

        public static CarouselView.FormsPlugin.Abstractions.CarouselView GetCarouselViewInitialize(BindableObject obj)
        {
            return (CarouselView.FormsPlugin.Abstractions.CarouselView)obj.GetValue(CarouselViewInitializeProperty);
        }

        public static void SetCarouselViewInitialize(BindableObject obj, CarouselView.FormsPlugin.Abstractions.CarouselView value)
        {
            obj.SetValue(CarouselViewInitializeProperty, value);
        }

        static void OnCarouselViewInitializeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((Grid)bindable).Initialize((CarouselView.FormsPlugin.Abstractions.CarouselView)newValue);
        }
    }
}
