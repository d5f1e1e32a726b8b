// Stand-in for the Unity engine: AssetBundle and AssetBundleManifest. A bundle is a folder under
// Assets/StreamingAssets, read through WWW("file://.../<folder>").assetBundle: LoadAsset(name) reads
// <folder>/<name>.prefab (a view, see Views.cs, with its tables) or <name>.txt, or gives a blank sound for <name>.ogg
// and a blank texture for <name>.png (art is not shipped: those files are empty); mainAsset is <folder>/main.*.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        readonly string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal AssetBundle(string folder) { this.folder = folder; name = Path.GetFileName(folder); }

        public Object mainAsset => LoadAsset("main", typeof(Object));

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type)
        {
            string key = name + "|" + type.FullName;
            if (loaded.TryGetValue(key, out Object o) && o != null) return o;
            o = Directory.GetFiles(folder, name + ".*").Length > 0 ? Assets.Load(folder, name, type, folder) : null;
            if (o != null) loaded[key] = o;
            return o;
        }

        public Object[] LoadAllAssets()
        {
            List<Object> l = new List<Object>();
            foreach (string f in Directory.GetFiles(folder))
            {
                string ext = Path.GetExtension(f);
                if (ext != ".prefab" && ext != ".txt" && ext != ".bytes") continue;
                string n = Path.GetFileNameWithoutExtension(f);
                Object o = LoadAsset(n, ext == ".prefab" ? typeof(GameObject) : typeof(TextAsset));
                if (o != null && !l.Contains(o)) l.Add(o);
            }
            return l.ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects) => loaded.Clear();
    }

    public sealed class AssetBundleManifest : Object { }
}
