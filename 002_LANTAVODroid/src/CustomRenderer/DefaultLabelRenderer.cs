/*
 * Maps a label's FontFamily name to a font file in the app's assets and sets that file as the
 * native text view's typeface. It runs when a label is attached and again whenever the FontFamily
 * property changes, so changing the name at runtime swaps the font. A name that is not in the list
 * leaves the current typeface in place. Any exception while loading is swallowed, so a missing
 * file also leaves the label unchanged.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(LANTAVO.Droid.CustomRenderer.DefaultLabelRenderer))]
namespace LANTAVO.Droid.CustomRenderer
{
	/// <summary>
	/// Registered above for every Label (and Label subtypes without a renderer of their own), so each
	/// label gets the typeface its FontFamily names.
	/// </summary>
	public class DefaultLabelRenderer : LabelRenderer
	{
		public DefaultLabelRenderer(Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged(e);

			// Runs on each new element, so a recycled renderer also loads the new label's typeface.
			if (e.NewElement != null)
			{
				changeFont();
			}
		}

		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// The check compares property name strings, and Button's FontFamily property has the
			// same name as Label's, so this fires when a label's FontFamily changes.
			if (e.PropertyName == Button.FontFamilyProperty.PropertyName)
			{
				changeFont();
			}
		}

		/// <summary>
		/// Each call loads a new Typeface from assets by exact, case-sensitive match. For example,
		/// FontFamily "Gotham-Bold" loads fonts/Gotham-Bold.otf, while "gotham-bold" matches
		/// nothing and changes nothing.
		/// </summary>
		private void changeFont()
		{
			try
			{
				// The checks run in order and stop at the first match. Most names load an .otf
				// file, while the Roboto and mvboli names load .ttf files.
				if (Element.FontFamily == "SFUIText-Regular")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SFUIText-Regular.otf");
				}
				else if (Element.FontFamily == "SFUIText-Light")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SFUIText-Light.otf");
				}
				else if (Element.FontFamily == "SFUIText-Semibold")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SFUIText-Semibold.otf");
				}
				else if (Element.FontFamily == "SFUIText-Bold")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SFUIText-Bold.otf");
				}
				else if (Element.FontFamily == "SFUIText-Medium")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SFUIText-Medium.otf");
				}
				else if (Element.FontFamily == "SF-UI-Display-Medium")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SF-UI-Display-Medium.otf");
				}
				else if (Element.FontFamily == "SF-UI-Display-Regular")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SF-UI-Display-Regular.otf");
				}
				else if (Element.FontFamily == "SF-UI-Display-Light")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SF-UI-Display-Light.otf");
				}
				else if (Element.FontFamily == "BebasNeueBold")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/BebasNeueBold.otf");
				}
				else if (Element.FontFamily == "BebasNeueRegular")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/BebasNeueRegular.otf");
				}
				else if (Element.FontFamily == "SF-UI-Text-RegularItalic")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SF-UI-Text-RegularItalic.otf");
				}
				else if (Element.FontFamily == "SF-UI-Display-Bold")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/SF-UI-Display-Bold.otf");
				}
				else if (Element.FontFamily == "RobotoCondensed-Bold")
				{
					// The Roboto fonts are .ttf files in the same fonts folder, so the extension
					// in the path must match the file as shipped.
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/RobotoCondensed-Bold.ttf");
				}
				else if (Element.FontFamily == "RobotoCondensed-Regular")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/RobotoCondensed-Regular.ttf");
				}
				else if (Element.FontFamily == "Roboto-Regular")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/Roboto-Regular.ttf");
				}
				else if (Element.FontFamily == "RobotoCondensed-BoldItalic")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/RobotoCondensed-BoldItalic.ttf");
				}

				else if (Element.FontFamily == "mvboli")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/mvboli.ttf");
				}

				else if (Element.FontFamily == "Gotham-Black")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/Gotham-Black.otf");
				}

				else if (Element.FontFamily == "Gotham-Light")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/Gotham-Light.otf");
				}

				else if (Element.FontFamily == "Gotham-Medium")
				{
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/Gotham-Medium.otf");
				}

				else if (Element.FontFamily == "Gotham-Bold")
				{
					// Gotham-Bold is the last case, so a FontFamily such as "Gotham-Book" falls
					// through every branch and the label keeps whatever typeface it had.
					Control.Typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/Gotham-Bold.otf");
				}

			}
			catch (Exception)
			{

			}
		}

	}
}
