/*
 * Small shared services: console logging, random draws, an hh:mm:ss formatter, an Interlocked
 * counter for temporary ids, LitJson conversion and whole-file reads. On output, JsonHelper turns
 * each JSON object whose keys all parse as int into a string holding that object's JSON. Its
 * static constructor registers importers that read such a string back into a Dictionary<int,int>
 * or Dictionary<int,long>, so these dictionaries round-trip through LitJson.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ET
{
    public static class Log
    {
        public static void Debug(string msg) => Console.WriteLine(msg);
        public static void Error(string msg) => Console.Error.WriteLine(msg);
        public static void Error(Exception e) => Console.Error.WriteLine(e);
    }

    public static class RandomHelper
    {
        private static readonly Random random = new Random();

        /// <summary>A number from lower up to, not including, upper.</summary>
        public static int RandomNumber(int lower, int upper) => random.Next(lower, upper);

        /// <summary>count different numbers from lower up to, not including, upper.</summary>
        public static int[] RandomAreaNoRepeat(int lower, int upper, int count)
        {
            // Draws without repeats by removing each pick from a pool holding lower up to upper -
            // 1. For example, lower 0, upper 5, count 3 may take index 2 (value 2), then index 3
            // of [0,1,3,4] (value 4). A count above upper - lower makes pool[j] throw once the
            // pool is empty.
            List<int> pool = new List<int>();
            for (int i = lower; i < upper; i++)
            {
                pool.Add(i);
            }
            int[] result = new int[count];
            for (int i = 0; i < count; i++)
            {
                int j = random.Next(pool.Count);
                result[i] = pool[j];
                pool.RemoveAt(j);
            }
            return result;
        }
    }

    /// <summary>
    /// Hours do not wrap at 24: 90061 seconds gives 25:01:01.
    /// </summary>
    public static class TimeHelper
    {
        /// <summary>A duration in seconds as hh:mm:ss.</summary>
        public static string GetPlayTime(int seconds) => $"{seconds / 3600:00}:{seconds / 60 % 60:00}:{seconds % 60:00}";
    }

    public class IdGenerater
    {
        public static IdGenerater Instance = new IdGenerater();
        private long last;

        /// <summary>
        /// last starts at 0, so the first id is 1; Interlocked stops concurrent calls from getting
        /// the same id.
        /// </summary>
        public long GenerateTempId() => Interlocked.Increment(ref this.last);
    }

    public static class JsonHelper
    {
        // LitJson reads a JSON object only into a string-keyed dictionary, so an object whose keys
        // are all numbers (an int-keyed dictionary) is written as a string holding that object, and
        // an importer reads such a string back into the dictionary.
        static JsonHelper()
        {
            LitJson.JsonMapper.RegisterImporter<string, Dictionary<int, int>>(IntKeyed<int>);
            LitJson.JsonMapper.RegisterImporter<string, Dictionary<int, long>>(IntKeyed<long>);
        }

        private static Dictionary<int, T> IntKeyed<T>(string json)
        {
            var dict = new Dictionary<int, T>();
            // Reads the string as a string-keyed dictionary, then runs int.Parse on each key,
            // which throws on a key that is not an integer.
            foreach (var kv in LitJson.JsonMapper.ToObject<Dictionary<string, T>>(json))
            {
                dict.Add(int.Parse(kv.Key), kv.Value);
            }
            return dict;
        }

        public static string ToJson(object obj) => IntKeysAsText(LitJson.JsonMapper.ToObject(LitJson.JsonMapper.ToJson(obj)))?.ToJson() ?? "null";

        private static LitJson.JsonData IntKeysAsText(LitJson.JsonData data)
        {
            if (data == null || (!data.IsArray && !data.IsObject))
            {
                return data;
            }
            // An empty object stays an object, because intKeys needs Count > 0.
            bool intKeys = data.IsObject && data.Count > 0;
            var keys = data.IsObject ? new List<string>(data.Keys) : null;
            for (int i = 0; i < data.Count; i++)
            {
                if (keys == null)
                {
                    data[i] = IntKeysAsText(data[i]);
                    continue;
                }
                intKeys &= int.TryParse(keys[i], out _);
                data[keys[i]] = IntKeysAsText(data[keys[i]]);
            }
            // Children are rewritten before their parent is judged. For example, in
            // {"3":5,"7":{"1":2}} the inner object becomes a string first; then, because keys 3
            // and 7 are ints, the whole object becomes one string.
            return intKeys ? new LitJson.JsonData(data.ToJson()) : data;
        }
        public static T FromJson<T>(string json) => LitJson.JsonMapper.ToObject<T>(json);
    }

    public static class FileHelper
    {
        public static string ReadFile(string path) => File.ReadAllText(path);
    }
}
