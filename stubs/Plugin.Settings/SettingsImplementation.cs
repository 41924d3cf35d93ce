// Stand-in for the Plugin.Settings package (not served here): only the members LANTAVO calls.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    /// <summary>
    /// Keeps the values in settings.json in the folder named by LANTAVO_SETTINGS_DIR (default
    /// LocalApplicationData/LANTAVO). The file is read on each get and written on each set, so
    /// values last across starts. fileName is ignored: there is one file.
    /// </summary>
    internal class SettingsImplementation : ISettings
    {
        private readonly object _gate = new object();

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
        {
            lock (_gate)
            {
                return Read().TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public bool AddOrUpdateValue(string key, string value, string fileName = null)
        {
            lock (_gate)
            {
                var values = Read();
                values[key] = value;
                Directory.CreateDirectory(Folder);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
                return true;
            }
        }

        private static string Folder =>
            Environment.GetEnvironmentVariable("LANTAVO_SETTINGS_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LANTAVO");

        private static string FilePath => Path.Combine(Folder, "settings.json");

        private static Dictionary<string, string> Read()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, string>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }
    }
}
