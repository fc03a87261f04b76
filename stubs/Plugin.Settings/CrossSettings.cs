// Stand-in for the Xam.Plugins.Settings package (not served by NuGet here): CrossSettings.Current keeps
// typed values in memory, one store per file name (null = the default file).
using System;
using System.Collections.Generic;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        decimal GetValueOrDefault(string key, decimal defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, decimal value, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
        long GetValueOrDefault(string key, long defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, long value, string fileName = null);
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        int GetValueOrDefault(string key, int defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, int value, string fileName = null);
        float GetValueOrDefault(string key, float defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, float value, string fileName = null);
        DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, DateTime value, string fileName = null);
        Guid GetValueOrDefault(string key, Guid defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, Guid value, string fileName = null);
        double GetValueOrDefault(string key, double defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, double value, string fileName = null);
        void Remove(string key, string fileName = null);
        void Clear(string fileName = null);
        bool Contains(string key, string fileName = null);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    public static class CrossSettings
    {
        static readonly ISettings current = new SettingsImplementation();

        public static ISettings Current => current;

        public static bool IsSupported => true;
    }

    public class SettingsImplementation : ISettings
    {
        /// <summary>
        /// Nothing here is written to disk, so every value is lost when the process ends; the
        /// package keeps its values in the platform's preference store across restarts.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, object>> files = new Dictionary<string, Dictionary<string, object>>();

        Dictionary<string, object> File(string fileName)
        {
            var name = fileName ?? string.Empty;
            if (!files.TryGetValue(name, out var store))
            {
                store = new Dictionary<string, object>();
                files[name] = store;
            }
            return store;
        }

        T Get<T>(string key, T defaultValue, string fileName)
        {
            lock (files)
            {
                return File(fileName).TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
            }
        }

        bool Set<T>(string key, T value, string fileName)
        {
            lock (files)
            {
                var store = File(fileName);
                if (store.TryGetValue(key, out var old) && Equals(old, value))
                    return false;
                store[key] = value;
                return true;
            }
        }

        public decimal GetValueOrDefault(string key, decimal defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, decimal value, string fileName = null) => Set(key, value, fileName);
        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Set(key, value, fileName);
        public long GetValueOrDefault(string key, long defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, long value, string fileName = null) => Set(key, value, fileName);
        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Set(key, value, fileName);
        public int GetValueOrDefault(string key, int defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, int value, string fileName = null) => Set(key, value, fileName);
        public float GetValueOrDefault(string key, float defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, float value, string fileName = null) => Set(key, value, fileName);
        public DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, DateTime value, string fileName = null) => Set(key, value, fileName);
        public Guid GetValueOrDefault(string key, Guid defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, Guid value, string fileName = null) => Set(key, value, fileName);
        public double GetValueOrDefault(string key, double defaultValue, string fileName = null) => Get(key, defaultValue, fileName);
        public bool AddOrUpdateValue(string key, double value, string fileName = null) => Set(key, value, fileName);

        public void Remove(string key, string fileName = null)
        {
            lock (files) File(fileName).Remove(key);
        }

        public void Clear(string fileName = null)
        {
            lock (files) File(fileName).Clear();
        }

        public bool Contains(string key, string fileName = null)
        {
            lock (files) return File(fileName).ContainsKey(key);
        }
    }
}
