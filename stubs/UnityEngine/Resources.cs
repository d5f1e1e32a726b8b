// Stand-in for the Unity engine: Resources and TextAsset. Resources.Load("X/Y") reads Assets/Resources/X/Y.prefab
// (a view, see Views.cs; the loaded object is a template, in the scene only once instantiated) or X/Y.txt / X/Y.bytes
// (a TextAsset). Art asked for by type (textures, materials, sounds ...) is a blank object of that type when no file
// is there; a missing view or text is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text); }
        public byte[] bytes { get; internal set; } = new byte[0];
        public string text => Assets.Text(bytes);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(Application.dataPath, "Resources");
            string key = Path.Combine(folder, path) + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out Object o) && o != null) return o;
            o = Assets.Load(folder, path, systemTypeInstance, null);
            if (o != null) loaded[key] = o;
            return o;
        }

        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object assetToUnload) { }
    }

    internal static class Assets
    {
        internal static string Text(byte[] b)
        {
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        // <folder>/<name>.prefab as a view, .txt/.bytes as a TextAsset; .ogg/.png (art files, not decoded) and art types
        // asked for give a blank placeholder.
        internal static Object Load(string folder, string name, Type type, string tableFolder)
        {
            string file = Path.Combine(folder, name);
            bool wantsView = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (wantsView && File.Exists(file + ".prefab"))
            {
                GameObject g = Views.Load(file + ".prefab", tableFolder);
                return type == typeof(Object) || type == typeof(GameObject) ? g : g.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (string ext in new[] { ".txt", ".bytes" })
                    if (File.Exists(file + ext))
                        return new TextAsset { name = Path.GetFileName(name), bytes = File.ReadAllBytes(file + ext) };
            foreach ((string ext, Type art) in new[] { (".ogg", typeof(AudioClip)), (".png", typeof(Texture2D)) })
                if ((type == typeof(Object) || type == art) && File.Exists(file + ext))
                    type = art;
            if (type == typeof(Object) || type == typeof(TextAsset) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                return null;
            Object blank = (Object)Serialized.New(type);
            blank.name = Path.GetFileName(name);
            return blank;
        }
    }
}
