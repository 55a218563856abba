// Stand-in for Unity's assets and storage: ScriptableObject, Resources (JSON files under Resources/ and the
// prefabs that the Player registers), blank Sprite, AudioClip and Material, PlayerPrefs (a file in the data
// folder) and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    /// <summary>Art and sound are blank placeholders.</summary>
    public class Sprite : Object
    {
        /// <summary>
        /// Every sprite's texture here is a blank 100 by 100 one, whatever the art; in Unity the
        /// texture and its size come from the imported image.
        /// </summary>
        public Texture2D texture = new Texture2D();
        public float pixelsPerUnit = 100;
    }
    public class Texture2D : Object
    {
        public int width = 100, height = 100;
    }
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip here reports 30 seconds, unlike Unity, where length is read-only and comes
        /// from the sound data itself.
        /// </summary>
        public float length = 30;
    }
    public class Material : Object
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetColor(string name, Color value) { values[name] = value; }
    }

    /// <summary>
    /// Resources/&lt;path&gt;.json holds the assets at that path, keyed by type name, since one path may name several
    /// assets of different types: { "TowerDatabase": { fields... }, "DataTowerUpgrade": { ... } }. A field that holds
    /// an asset is written as that asset's path.
    /// </summary>
    public static class Resources
    {
        public static string root = FindRoot();
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        static string FindRoot()
        {
            for (string d = AppDomain.CurrentDomain.BaseDirectory; d != null; d = Path.GetDirectoryName(d))
                if (Directory.Exists(Path.Combine(d, "Resources")) && File.Exists(Path.Combine(d, "Game.csproj"))) return Path.Combine(d, "Resources");
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out Object o) && o != null) return o;
            o = Find(path, type);
            if (o != null) cache[(path, type)] = o;
            return o;
        }
        /// <summary>In path order, the same on every machine.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var paths = EngineLoop.PrefabPaths.ToList();
            string dir = Path.Combine(root, path);
            if (Directory.Exists(dir))
                paths.AddRange(Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories)
                    .Select(f => f.Substring(root.Length + 1, f.Length - root.Length - 6).Replace('\\', '/')));
            return paths.Where(p => path == "" || p.StartsWith(path.TrimEnd('/') + "/")).Distinct().OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => Load(p, typeof(T))).OfType<T>().ToArray();
        }

        static Object Find(string path, Type type)
        {
            // Any path asked for as a sprite, clip or material gives a new blank asset named after
            // that path, even where no such asset exists, unlike Unity, which returns null for a
            // missing one; the cache then hands back that same object on later loads of the path.
            if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
                return new Object[] { new Sprite(), new AudioClip(), new Material() }.First(type.IsInstanceOfType).Named(path);
            if (typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
            {
                GameObject prefab = EngineLoop.LoadPrefab(path);
                if (prefab != null)
                    return type == typeof(Object) || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
                if (type != typeof(Object)) return null;
            }
            string file = Path.Combine(root, path + ".json");
            if (!File.Exists(file)) return null;
            foreach (JProperty entry in JObject.Parse(File.ReadAllText(file)).Properties())
            {
                Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(x => x.FullName == entry.Name)).FirstOrDefault(x => x != null);
                if (t == null || !type.IsAssignableFrom(t)) continue;
                var asset = (ScriptableObject)Activator.CreateInstance(t, true);
                asset.name = Path.GetFileName(path);
                cache[(path, type)] = asset;
                JsonConvert.PopulateObject(entry.Value.ToString(), asset, Settings);
                return asset;
            }
            return null;
        }
        static Object Named(this Object o, string name) { o.name = name; return o; }

        /// <summary>Unity's rules: public and [SerializeField] fields, no properties; assets by path.</summary>
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new FieldResolver(), Converters = { new AssetConverter() }, ObjectCreationHandling = ObjectCreationHandling.Replace };
        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                    members.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => f.IsPublic || f.GetCustomAttribute<SerializeField>() != null));
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        class AssetConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.Value is string path ? Load(path, objectType) : null;
            }
            public override bool CanWrite { get { return false; } }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }
        }
    }

    public static class PlayerPrefs
    {
        internal static bool loaded;
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (!loaded)
                {
                    loaded = true;
                    values = System.IO.File.Exists(File)
                        ? JObject.Parse(System.IO.File.ReadAllText(File)).Properties().ToDictionary(p => p.Name, p => p.Value.Type == JTokenType.Integer ? (object)p.Value.Value<int>() : p.Value.Type == JTokenType.Float ? (object)p.Value.Value<float>() : p.Value.Value<string>())
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Values reach the file only here, whereas Unity also writes prefs to disk when the
        /// application quits; in this stub anything set after the last Save is lost when the
        /// process ends.
        /// </summary>
        public static void Save() { System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Values)); }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = EngineLoop.activeScene }; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EngineLoop.pendingLoad = new AsyncOperation { sceneName = sceneName };
            return EngineLoop.pendingLoad;
        }
    }
}
