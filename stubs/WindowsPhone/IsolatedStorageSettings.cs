// 替身：Windows Phone 的 IsolatedStorageSettings。值存在应用的独立存储（.NET 自己的 IsolatedStorageFile）里，
// 每次设值都写回，下次启动接着用
using System.Collections.Generic;
using System.IO;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "__ApplicationSettings";
        private static IsolatedStorageSettings applicationSettings;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    using (var store = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (store.FileExists(FileName))
                        {
                            using (var reader = new StreamReader(store.OpenFile(FileName, FileMode.Open)))
                            {
                                string line;
                                while ((line = reader.ReadLine()) != null)
                                {
                                    var tab = line.IndexOf('\t');
                                    // Values reload as strings because they were saved as ToString
                                    // text; the phone's class keeps their types.
                                    applicationSettings.values[line.Substring(0, tab)] = line.Substring(tab + 1);
                                }
                            }
                        }
                    }
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get
            {
                return this.values[key];
            }
            set
            {
                this.values[key] = value;
                // This stub writes on every set; the phone's class saves only on Save or when the
                // app exits.
                using (var store = IsolatedStorageFile.GetUserStoreForApplication())
                using (var writer = new StreamWriter(store.CreateFile(FileName)))
                {
                    foreach (var pair in this.values)
                    {
                        writer.WriteLine(pair.Key + "\t" + pair.Value);
                    }
                }
            }
        }

        public bool Contains(string key)
        {
            return this.values.ContainsKey(key);
        }
    }
}
