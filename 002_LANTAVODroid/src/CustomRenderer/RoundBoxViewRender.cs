/*
 * Android renderer for MyBoxView that clips the box's drawing to a rounded rectangle. The corner
 * radius is converted to pixels when an element is attached. The clip path is rebuilt on each size
 * change, and Draw applies that path before the base box draws.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using LANTAVO.CustomRenderer;
using LANTAVO.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MyBoxView), typeof(RoundBoxViewRender))]
namespace LANTAVO.Droid.CustomRenderer
{
    public class RoundBoxViewRender : BoxRenderer
    {
        private float _cornerRadius;
        private RectF _bounds;
        private Path _path;

        public RoundBoxViewRender(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);
            if (Element == null)
            {
                return;
            }
            MyBoxView myBoxView = (MyBoxView)Element;
            // Converts dips to pixels; for example, CornerRadius 8 on a screen with density 2
            // gives a 16-pixel radius.
            _cornerRadius = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)myBoxView.CornerRadius, Context.Resources.DisplayMetrics);
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            // Bounds are rebuilt when the width or the height changes. On the first layout both old
            // values are 0.
            if (w != oldw || h != oldh)
            {
                _bounds = new RectF(0, 0, w, h);
            }


            _path = new Path();
            _path.Reset();
            _path.AddRoundRect(_bounds, _cornerRadius, _cornerRadius, Path.Direction.Cw);
            _path.Close();

        }

        public override void Draw(global::Android.Graphics.Canvas canvas)
        {
            canvas.Save();
            canvas.ClipPath(_path);
            // Save and Restore limit the clip to this draw, so later drawing on the canvas is not
            // clipped.
            base.Draw(canvas);
            canvas.Restore();
        }
    }
}
