using UnityEngine;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

/// <summary>
/// Keeps a [Serializable] object in one string pref as JSON.
/// </summary>
public static class PlayerPrefsSerializer
{
    public static void Save(string key, object saveObject)
    {
        MemoryStream stream = new MemoryStream();
        new DataContractJsonSerializer(saveObject.GetType()).WriteObject(stream, saveObject);
        PlayerPrefs.SetString(key, Encoding.UTF8.GetString(stream.ToArray()));
    }

    /// <summary>
    /// A missing or empty key gives the type's default, null for a class.
    /// </summary>
    public static T Load<T>(string key)
    {
        string json = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(json))
            return default(T);
        return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
    }
}
