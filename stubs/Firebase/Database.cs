// Stand-in for Firebase Realtime Database: a JSON tree of values by path, kept in the file
// FirebaseDatabase.json in Application.persistentDataPath. Each call completes at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference => new DatabaseReference(new string[0]);

        internal static string FilePath => Path.Combine(Application.persistentDataPath, "FirebaseDatabase.json");

        internal static JToken Parse(string json)
        {
            return JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });
        }
    }

    public class DatabaseReference
    {
        private readonly string[] keys;

        internal DatabaseReference(string[] keys)
        {
            this.keys = keys;
        }

        public DatabaseReference Child(string pathString)
        {
            return new DatabaseReference(keys.Concat(pathString.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());
        }

        public Task SetRawJsonValueAsync(string json)
        {
            return Run(() =>
            {
                JObject root = File.Exists(FirebaseDatabase.FilePath) ? (JObject)FirebaseDatabase.Parse(File.ReadAllText(FirebaseDatabase.FilePath)) : new JObject();
                JObject node = root;
                for (int i = 0; i < keys.Length - 1; i++)
                {
                    if (!(node[keys[i]] is JObject child)) node[keys[i]] = child = new JObject();
                    node = child;
                }
                // With no keys (the root reference) this index is -1 and the task faults, whereas
                // Firebase replaces the whole tree.
                node[keys[keys.Length - 1]] = FirebaseDatabase.Parse(json);
                File.WriteAllText(FirebaseDatabase.FilePath, root.ToString());
                return true;
            });
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            return Run(() =>
            {
                JToken node = File.Exists(FirebaseDatabase.FilePath) ? FirebaseDatabase.Parse(File.ReadAllText(FirebaseDatabase.FilePath)) : null;
                foreach (string key in keys) node = (node as JObject)?[key];
                return new DataSnapshot(node);
            });
        }

        private static Task<T> Run<T>(Func<T> work)
        {
            // A failure faults the task instead of throwing, as a database call does.
            var task = new Task<T>(work);
            // The task has already finished when it is returned, unlike Firebase, whose tasks
            // complete later off the main thread.
            task.RunSynchronously();
            return task;
        }
    }

    public class DataSnapshot
    {
        private readonly JToken value;

        internal DataSnapshot(JToken value)
        {
            this.value = value;
        }

        /// <summary>The child values in key order.</summary>
        public IEnumerable<DataSnapshot> Children =>
            (value as JObject)?.Properties().OrderBy(p => p.Name, StringComparer.Ordinal).Select(p => new DataSnapshot(p.Value)) ?? Enumerable.Empty<DataSnapshot>();

        /// <summary>The value as JSON, or null where nothing is stored.</summary>
        public string GetRawJsonValue()
        {
            return value?.ToString(Formatting.None);
        }
    }
}
