/*
 * Keeps a static key-to-object dictionary that is saved to an encrypted file under
 * persistentDataPath, next to thin PlayerPrefs wrappers. The first instance becomes a persistent
 * singleton and loads the file in Awake, and later instances destroy their GameObject. Saving
 * turns the dictionary into JSON, encrypts it with StringCipher and writes it on quit and on focus
 * changes; loading reverses those steps. Between those writes, dictionary values live only in
 * memory.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using UnityEngine;

public class SavePrefs : MonoBehaviour
{
    private static string path { get { return Application.persistentDataPath + "/Prefs"; } }

    private static SavePrefs Instance = null;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
            LoadFromDisk();
        }
        else
        {
            // Destroys the whole duplicate GameObject, including any other components on it.
            Destroy(gameObject);
        }
    }
    //--------------
    //GetSet variable
    //--------------
    private static Dictionary<string, object> dictionary = new Dictionary<string, object>();
    /// <summary>
    /// Replaces the value for an existing key instead of throwing as Dictionary.Add would.
    /// </summary>
    public static void SetValue(string key, object value)
    {
        if (dictionary.ContainsKey(key))
        {
            dictionary[key] = value;
        }
        else
        {
            dictionary.Add(key, value);
        }

    }
    public static object GetValue(string key)
    {
        if (dictionary.ContainsKey(key))
        {
            return dictionary[key];
        }
        return null;
    }
    public static T GetValue<T>(string key)
    {
        if (dictionary.ContainsKey(key))
        {
            // Casting a boxed value needs the exact stored type, so a boxed long read as int
            // throws InvalidCastException.
            return (T)dictionary[key];
        }
        return default(T);
    }
    public static T GetValue<T>(string key, T defaultValue)
    {
        if (dictionary.ContainsKey(key))
        {
            return (T)dictionary[key];
        }
        return defaultValue;
    }

    //--------------
    //GetSet Player
    //--------------
    public static void SetInt(string key, int value)
    {
        // PlayerPrefs values are kept apart from the dictionary and the encrypted file.
        PlayerPrefs.SetInt(key, value);
    }
    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static int GetInt(string key, int valueDefault)
    {
        return PlayerPrefs.GetInt(key, valueDefault);
    }
    public static float GetFloat(string key, float valueDefault)
    {
        return PlayerPrefs.GetFloat(key, valueDefault);
    }
    public static string GetString(string key, string valueDefault)
    {
        return PlayerPrefs.GetString(key, valueDefault);
    }

    //-------
    //OTHER 
    //-------
    public static void DeleteAll()
    {
        // Clears both stores and writes the now-empty dictionary to the file straight away.
        PlayerPrefs.DeleteAll();
        dictionary.Clear();
        SaveToDisk();
    }
    private static string GetRawData()
    {
        return JsonParse.ToJson(dictionary);
    }
    private static void SaveToDisk()
    {
        string raw = GetRawData();
        // The cipher returns Base64 text, so the ASCII encoding that follows loses no characters.
        raw = Encrypt(raw);
        //save
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(raw);
        File.WriteAllBytes(path, bytes);
    }
    private static void LoadFromDisk()
    {
        //Load
        string raw = null;
        if (File.Exists(path))
        {
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes != null)
            {
                raw = System.Text.Encoding.ASCII.GetString(bytes);
                // Reverses SaveToDisk: ASCII bytes become Base64 text, which is decrypted and then
                // parsed as JSON into the dictionary.
                dictionary = JsonParse.FromJson<Dictionary<string, object>>(Decrypt(raw));
                return;
            }
        }
        //null File
        dictionary = new Dictionary<string, object>();
    }
    private void OnApplicationQuit()
    {
        SaveToDisk();
    }
    /// <summary>
    /// Unity calls this on both gaining and losing focus, so each switch writes the file.
    /// </summary>
    private void OnApplicationFocus()
    {
        SaveToDisk();
    }
    //-------------
    //Encrypt
    //-------------
    private static string Encrypt(string source)
    {
        return EncryptStringSample.StringCipher.Encrypt(source, "YOUR_SAVE_PASSPHRASE");
    }
    private static string Decrypt(string source)
    {
        return EncryptStringSample.StringCipher.Decrypt(source, "YOUR_SAVE_PASSPHRASE");
    }
}
