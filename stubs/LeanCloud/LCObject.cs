// Stand-in for the object, query and user types of the LeanCloud storage SDK, over the local store (LCStore.cs).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LeanCloud.Storage
{
    public class LCObject
    {
        internal readonly string ClassName;
        readonly Dictionary<string, object> data = new Dictionary<string, object>();
        readonly Dictionary<string, object> set = new Dictionary<string, object>();
        readonly Dictionary<string, object> increments = new Dictionary<string, object>();

        public LCObject(string className)
        {
            ClassName = className;
        }

        /// <summary>Null until the object is saved or read from the store.</summary>
        public string ObjectId { get; internal set; }

        /// <summary>A field; null when the object has no such field.</summary>
        public object this[string key]
        {
            get => data.TryGetValue(key, out var value) ? value : null;
            set
            {
                data[key] = value;
                set[key] = value;
                increments.Remove(key);
            }
        }

        /// <summary>Adds to a number field here; Save adds the same amount to the stored value.</summary>
        public void Increment(string key, object amount)
        {
            data[key] = LCStore.Add(this[key], amount);
            if (set.ContainsKey(key)) set[key] = data[key];
            else increments[key] = LCStore.Add(increments.TryGetValue(key, out var sum) ? sum : null, amount);
        }

        public Task<LCObject> Save()
        {
            LCStore.Save(this, set, increments);
            return Task.FromResult(this);
        }

        internal void Fill(Dictionary<string, object> values)
        {
            data.Clear();
            foreach (var kv in values) data[kv.Key] = kv.Value;
            set.Clear();
            increments.Clear();
        }
    }

    /// <summary>A user: an object of the class "_User" with a user name.</summary>
    public class LCUser : LCObject
    {
        public LCUser() : base("_User")
        {
        }

        public string Username
        {
            get => this["username"]?.ToString();
            set => this["username"] = value;
        }
    }

    public class LCQuery<T> where T : LCObject
    {
        readonly string className;
        readonly Dictionary<string, object> where = new Dictionary<string, object>();

        public LCQuery(string className)
        {
            this.className = className;
        }

        public LCQuery<T> WhereEqualTo(string key, object value)
        {
            where[key] = value;
            return this;
        }

        /// <summary>The first saved match, or null.</summary>
        public Task<T> First()
        {
            var found = LCStore.Find(className, where);
            return Task.FromResult(found.Count > 0 ? (T)found[0] : null);
        }

        /// <summary>The object with this id; fails when the store has none.</summary>
        public Task<T> Get(string objectId)
        {
            var obj = LCStore.Get(className, objectId);
            return obj != null ? Task.FromResult((T)obj)
                : Task.FromException<T>(new KeyNotFoundException(className + " " + objectId + " not found"));
        }
    }
}
