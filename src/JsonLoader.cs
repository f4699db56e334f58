using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Loads the JSON data files shipped in Resources/, parsing each once.
/// </summary>
public static class JsonLoader
{
    private static readonly Dictionary<string, JsonData> _cache = new Dictionary<string, JsonData>();

    /// <summary>
    /// The parsed Resources/&lt;name&gt;.json, or null when there is no such file.
    /// </summary>
    public static JsonData data(string name)
    {
        JsonData result;
        if (_cache.TryGetValue(name, out result))
            return result;

        string path = Path.Combine(Application.dataPath, "Resources", name + ".json");
        if (!File.Exists(path))
            return null;

        result = JsonMapper.ToObject(File.ReadAllText(path));
        _cache[name] = result;
        return result;
    }

    /// <summary>
    /// The child under key, or null when the data is not an object or has no such key.
    /// </summary>
    public static JsonData TryGet(this JsonData data, string key)
    {
        if (data == null || !data.IsObject || !data.ContainsKey(key))
            return null;
        return data[key];
    }
}
