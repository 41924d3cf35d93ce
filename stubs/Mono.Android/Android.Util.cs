// Stand-in for Android's display metrics and unit conversion (Mono.Android, not on this machine):
// only the members LANTAVO.Droid calls. The screen has density 3 (3 pixels a dip).
namespace Android.Util
{
    public class DisplayMetrics
    {
        public float Density { get; } = 3;
    }

    public enum ComplexUnitType
    {
        Dip = 1
    }

    public static class TypedValue
    {
        /// <summary>
        /// Converts a size in dips to pixels: multiplied by the density.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : value;
        }
    }
}
