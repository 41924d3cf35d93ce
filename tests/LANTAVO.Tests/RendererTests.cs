/*
 * Checks what the Android renderers do to the native views: label typefaces, entry and editor
 * decoration, the advice web view's height, the clip of the food dots and the status-bar flags.
 * Each test starts the app, finds a Forms element and reads its native control through
 * Platform.GetRenderer.
 */
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using LANTAVO.Controls;
using LANTAVO.CustomRenderer;
using LANTAVO.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using AView = Android.Views.View;

namespace LANTAVO.Tests
{
    public class RendererTests
    {
        [Fact]
        public void J17_LabelsGetTheirTypefaceAndEntriesLoseTheirDecoration()
        {
            Run.Start();
            var title = Run.Find<Label>(label => label.Text == "VOUS-SOUHAITEZ ÊTRE COACHÉ ?");
            // The title's typeface must come from the BebasNeueBold asset, and a label whose
            // FontFamily is mvboli must get mvboli.ttf.
            Assert.Equal("fonts/BebasNeueBold.otf", ((LabelRenderer)Platform.GetRenderer(title)).Control.Typeface.AssetPath);
            var slogan = Run.Find<Label>(label => label.FontFamily == "mvboli");
            Assert.Equal("fonts/mvboli.ttf", ((LabelRenderer)Platform.GetRenderer(slogan)).Control.Typeface.AssetPath);

            Run.Do("tap blackMenuIcon.png", "tap > CONNEXION");
            // The renderer belongs to the inner Entry of the MaterialEntry, so the test reaches it
            // through EntryText.
            var email = ((EntryRenderer)Platform.GetRenderer(Run.Find<MaterialEntry>(entry => entry.StyleId == "emailEntry").EntryText)).Control;
            Assert.Null(email.Background);
            // The entry must have no background and zero padding on all four sides; suggestions
            // are off and the keyboard action moves to the next field.
            Assert.Equal(0, email.PaddingLeft + email.PaddingTop + email.PaddingRight + email.PaddingBottom);
            Assert.Equal(InputTypes.TextFlagNoSuggestions, email.InputType);
            Assert.Equal(ImeAction.Next, email.ImeOptions);
        }

        [Fact]
        public void J17_TheCommentEditorHasItsGreyBorderAndHint()
        {
            Run.Start("user-a");
            // The comment editor is reached by opening the session, opening an exercise and
            // tapping TERMINER.
            Run.Do("tap go.png", "tap 1. Squat", "tap TERMINER");
            var editor = Run.Find<ExtendedEditorControl>();
            var native = ((EditorRenderer)Platform.GetRenderer(editor)).Control;
            var border = Assert.IsType<GradientDrawable>(native.Background);
            // A 2-pixel #9B9B9B stroke is expected, and the placeholder must be passed on as the
            // native hint.
            Assert.Equal(2, border.StrokeWidth);
            Assert.Equal(new Android.Graphics.Color(0x9b, 0x9b, 0x9b, 0xff), border.StrokeColor);
            Assert.Equal(editor.Placeholder, native.Hint);

            // Turning off rounded corners must replace the bordered drawable straight away.
            editor.HasRoundedCorner = false;
            Assert.IsNotType<GradientDrawable>(native.Background);
        }

        [Fact]
        public void J17_AdviceTakesItsHeightDotsAreRoundedAndTheStatusBarHides()
        {
            Run.Start("user-a");
            Run.Do("tap whiteMenuIcon.png", "tap > NUTRITION");
            var advice = Run.Page.FindByName<ExtendedWebView>("WebV");
            Assert.True(advice.HeightRequest > 0);
            // The Forms height must equal the native content height.
            Assert.Equal(((WebViewRenderer)Platform.GetRenderer(advice)).Control.ContentHeight, advice.HeightRequest);

            Run.Do("tap LIPIDES");
            var dot = Run.Find<ListView>().TemplatedItems.Cast<ViewCell>().Select(cell => ((Grid)cell.View).Children.OfType<MyBoxView>().Single()).First();
            var canvas = new Canvas();
            ((AView)Platform.GetRenderer(dot)).Draw(canvas);
            // Before any layout, the clip radius is expected to be 16 * 3 = 48.
            Assert.Equal(16 * 3, canvas.LastClip.RadiusX);
            ((AView)Platform.GetRenderer(dot)).Layout(0, 0, 64, 48);
            ((AView)Platform.GetRenderer(dot)).Draw(canvas);
            // After the view is laid out at 64 by 48, the clip must reach the new right edge.
            Assert.Equal(64, canvas.LastClip.Bounds.Right);

            var window = Platform.Activity.Window;
            // A known starting flag value lets the test check that showing the bar leaves the
            // flags alone, and that hiding and then showing the bar restores them.
            window.Attributes.Flags = (WindowManagerFlags)0x80;
            DependencyService.Get<IStatusBar>().ShowStatusBar();
            var flags = window.Attributes.Flags;
            Assert.Equal((WindowManagerFlags)0x80, flags);
            DependencyService.Get<IStatusBar>().HideStatusBar();
            // Hiding the status bar must add TranslucentStatus.
            Assert.True(window.Attributes.Flags.HasFlag(WindowManagerFlags.TranslucentStatus));
            DependencyService.Get<IStatusBar>().ShowStatusBar();
            Assert.Equal(flags, window.Attributes.Flags);
        }
    }
}
