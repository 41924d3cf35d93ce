// Stand-in for Android's Context and its resources (Mono.Android, not on this machine): only the
// members LANTAVO.Droid calls.
using System;
using Android.Content.Res;

namespace Android.Content
{
    public class Context
    {
        public AssetManager Assets { get; } = new AssetManager();

        public Resources Resources { get; } = new Resources();
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's packaged files; Typeface.CreateFromAsset only keeps the path asked for.
    /// </summary>
    public class AssetManager
    {
    }

    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}
