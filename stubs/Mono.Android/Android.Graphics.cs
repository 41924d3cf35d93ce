// Stand-in for Android's graphics types (Mono.Android, not on this machine): only the members
// LANTAVO.Droid calls. Nothing is drawn; typefaces, paths, clips and drawables keep their values
// so they can be read back.
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public byte A { get; }
    }

    /// <summary>
    /// A font loaded from the app's assets; the stand-in needs no file and keeps the path.
    /// </summary>
    public class Typeface
    {
        private Typeface(string assetPath)
        {
            AssetPath = assetPath;
        }

        public string AssetPath { get; }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            return new Typeface(path);
        }
    }

    public class RectF
    {
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; }

        public float Top { get; }

        public float Right { get; }

        public float Bottom { get; }
    }

    /// <summary>
    /// Keeps the last rounded rectangle added.
    /// </summary>
    public class Path
    {
        public enum Direction
        {
            Cw
        }

        public RectF Bounds { get; private set; }

        public float RadiusX { get; private set; }

        public float RadiusY { get; private set; }

        public void Reset()
        {
            Bounds = null;
            RadiusX = 0;
            RadiusY = 0;
        }

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir)
        {
            Bounds = rect;
            RadiusX = rx;
            RadiusY = ry;
        }

        public void Close()
        {
        }
    }

    /// <summary>
    /// Keeps the last path clipped to.
    /// </summary>
    public class Canvas
    {
        public Path LastClip { get; private set; }

        public int Save()
        {
            return 1;
        }

        public bool ClipPath(Path path)
        {
            LastClip = path;
            return true;
        }

        public void Restore()
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class GradientDrawable : Drawable
    {
        public float CornerRadius { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
        }

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}
