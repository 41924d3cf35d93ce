// Stand-in for the Plugin.Settings package (not served here): only the members LANTAVO calls.
namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);

        bool AddOrUpdateValue(string key, string value, string fileName = null);
    }
}
