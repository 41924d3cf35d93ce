// Stand-in for the Plugin.Settings package (not served here): only the members LANTAVO calls.
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new SettingsImplementation();
    }
}
