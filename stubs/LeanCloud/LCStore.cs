// Stand-in for the cloud storage server of the LeanCloud storage SDK (the server can't be had): keeps every
// object in one JSON file, store.json, in the folder the setting GAME_CLOUD_PATH names (default `cloud` under
// the current directory). While that file is absent the store starts from seed.json beside the program.
// File format: { "<class name>": { "<object id>": { "<key>": value, ... }, ... }, ... }.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LeanCloud.Storage
{
    internal static class LCStore
    {
        public static string FilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_CLOUD_PATH");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "cloud");
                return Path.Combine(dir, "store.json");
            }
        }

        static JsonObject Load()
        {
            var path = FilePath;
            if (!File.Exists(path)) path = Path.Combine(AppContext.BaseDirectory, "LeanCloud", "seed.json");
            return File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject() : new JsonObject();
        }

        static void Write(JsonObject doc)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, doc.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        /// <summary>The saved objects of a class whose fields equal the given values, in the order they were first saved.</summary>
        public static List<LCObject> Find(string className, Dictionary<string, object> where)
        {
            var rows = Load()[className] as JsonObject ?? new JsonObject();
            return rows.Where(r => where.All(w => Same(r.Value?[w.Key], ToNode(w.Value))))
                .Select(r => ToObject(className, r.Key, r.Value.AsObject())).ToList();
        }

        public static LCObject Get(string className, string objectId)
        {
            return Load()[className]?[objectId] is JsonObject row ? ToObject(className, objectId, row) : null;
        }

        /// <summary>Writes the set fields, adds the increments to the stored values, and reloads the object from its stored row.</summary>
        public static void Save(LCObject obj, Dictionary<string, object> set, Dictionary<string, object> increments)
        {
            var doc = Load();
            if (doc[obj.ClassName] is not JsonObject rows) doc[obj.ClassName] = rows = new JsonObject();
            obj.ObjectId ??= Guid.NewGuid().ToString("N").Substring(0, 24);
            if (rows[obj.ObjectId] is not JsonObject row) rows[obj.ObjectId] = row = new JsonObject();
            foreach (var kv in set) row[kv.Key] = ToNode(kv.Value);
            foreach (var kv in increments) row[kv.Key] = ToNode(Add(ToValue(row[kv.Key]), kv.Value));
            Write(doc);
            obj.Fill(Values(row));
        }

        static bool Same(JsonNode a, JsonNode b) => (a?.ToJsonString() ?? "null") == (b?.ToJsonString() ?? "null");

        static JsonNode ToNode(object value) => value == null ? null : JsonSerializer.SerializeToNode(value, value.GetType());

        static LCObject ToObject(string className, string objectId, JsonObject row)
        {
            var obj = className == "_User" ? new LCUser() : new LCObject(className);
            obj.ObjectId = objectId;
            obj.Fill(Values(row));
            return obj;
        }

        static Dictionary<string, object> Values(JsonObject row) => row.ToDictionary(kv => kv.Key, kv => ToValue(kv.Value));

        /// <summary>A stored value as .NET data: long or double, string, bool, List&lt;object&gt; or Dictionary&lt;string, object&gt;.</summary>
        static object ToValue(JsonNode node)
        {
            switch (node)
            {
                case null: return null;
                case JsonArray a: return a.Select(ToValue).ToList();
                case JsonObject o: return Values(o);
            }
            var e = node.GetValue<JsonElement>();
            switch (e.ValueKind)
            {
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return e.GetString();
            }
        }

        public static object Add(object a, object b)
        {
            if (a is double || a is float || b is double || b is float) return Convert.ToDouble(a ?? 0) + Convert.ToDouble(b ?? 0);
            return Convert.ToInt64(a ?? 0) + Convert.ToInt64(b ?? 0);
        }
    }
}
