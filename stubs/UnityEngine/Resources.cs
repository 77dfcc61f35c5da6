// Stands in for Unity's Resources: text assets read from the Resources folder beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            foreach (string extension in new[] { ".txt", ".json" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file))
                {
                    return (T)(Object)new TextAsset(File.ReadAllText(file));
                }
            }
            return null;
        }
    }
}
