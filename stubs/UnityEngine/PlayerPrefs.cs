// Stand-in for Unity's PlayerPrefs (the engine can't run here): a typed store in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Values live only in memory and are lost when the process ends, unlike Unity, which stores
    /// them on disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _store = new Dictionary<string, object>();

        public static void SetInt(string _key, int _value) { _store[_key] = _value; }
        public static void SetFloat(string _key, float _value) { _store[_key] = _value; }
        public static void SetString(string _key, string _value) { _store[_key] = _value; }

        public static int GetInt(string _key, int _defaultValue = 0)
        {
            return _store.TryGetValue(_key, out object _value) && _value is int _int ? _int : _defaultValue;
        }

        public static float GetFloat(string _key, float _defaultValue = 0)
        {
            return _store.TryGetValue(_key, out object _value) && _value is float _float ? _float : _defaultValue;
        }

        public static string GetString(string _key, string _defaultValue = "")
        {
            return _store.TryGetValue(_key, out object _value) && _value is string _string ? _string : _defaultValue;
        }

        public static bool HasKey(string _key) { return _store.ContainsKey(_key); }
        public static void DeleteKey(string _key) { _store.Remove(_key); }
        public static void DeleteAll() { _store.Clear(); }
    }
}
