using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;

namespace ET
{
    /// <summary>
    /// A table of config rows by id; TSelf is the table's own category class, whose Instance is
    /// set when the tables load.
    /// </summary>
    public abstract class ConfigCategory<TSelf, T> where TSelf : ConfigCategory<TSelf, T>, new() where T : IConfig
    {
        public static TSelf Instance;
        private Dictionary<int, T> dict = new Dictionary<int, T>();

        public T Get(int id)
        {
            if (!this.dict.TryGetValue(id, out T config))
            {
                throw new Exception($"{typeof(T).Name} has no row {id}");
            }
            return config;
        }

        public bool Contain(int id)
        {
            return this.dict.ContainsKey(id);
        }

        public Dictionary<int, T> GetAll()
        {
            return this.dict;
        }

        // A table file is a JSON array of rows.
        public static void Load(byte[] bytes)
        {
            var category = new TSelf();
            foreach (T row in JsonMapper.ToObject<List<T>>(Encoding.UTF8.GetString(bytes)))
            {
                category.dict.Add(row.Id, row);
            }
            Instance = category;
        }
    }

    public class ConfigComponent : Entity
    {
        public IConfigLoader ConfigLoader;
    }

    public static class ConfigComponentSystem
    {
        public class AwakeSystem : AwakeSystem<ConfigComponent>
        {
            public override void Awake(ConfigComponent self)
            {
                self.ConfigLoader = new ConfigLoader();
                self.Load();
            }
        }

        /// <summary>
        /// Every category class in this assembly is filled from the file named after its row class;
        /// a missing file throws.
        /// </summary>
        public static void Load(this ConfigComponent self)
        {
            var files = new Dictionary<string, byte[]>();
            self.ConfigLoader.GetAllConfigBytes(files);
            foreach (Type type in typeof(ConfigComponent).Assembly.GetTypes())
            {
                Type baseType = type.BaseType;
                if (type.IsAbstract || baseType == null || !baseType.IsGenericType || baseType.GetGenericTypeDefinition() != typeof(ConfigCategory<,>))
                {
                    continue;
                }
                string name = baseType.GetGenericArguments()[1].Name;
                if (!files.TryGetValue(name, out byte[] bytes))
                {
                    throw new Exception($"config file of {name} not found");
                }
                baseType.GetMethod("Load").Invoke(null, new object[] { bytes });
            }
        }
    }

    /// <summary>
    /// Reads the table files that ship with the game, Config/Data/*.json beside the program.
    /// </summary>
    public class ConfigLoader : IConfigLoader
    {
        public static string DataPath = Path.Combine(AppContext.BaseDirectory, "Config", "Data");

        public void GetAllConfigBytes(Dictionary<string, byte[]> output)
        {
            foreach (string file in Directory.GetFiles(DataPath, "*.json"))
            {
                output[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(file);
            }
        }

        public byte[] GetOneConfigBytes(string configName)
        {
            return File.ReadAllBytes(Path.Combine(DataPath, configName + ".json"));
        }

        public string GetOneBDTreeNodeConfig(string path)
        {
            return File.ReadAllText(path);
        }
    }
}
