/*
 * Writes indented JSON with fastJSON and reads JSON back into a given type with Newtonsoft.Json.
 */
using fastJSON;
using Newtonsoft.Json;
using UnityEngine;

    public class JsonParse
    {
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
        public static string ToJson(object obj)
        {
            return JSON.Beautify(JSON.ToJSON(obj));
        }
    }
