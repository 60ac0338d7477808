// Stand-in for UnityEngine.Resources, AssetBundle and AssetBundleRequest (Unity engine): loads complete at once.
// A text asset is read from the Resources folder beside the program, as Unity reads it from the project's
// Resources folders; the game's art and prefabs are not here, so any other asset is a blank placeholder of its type.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                return LoadText(path);
            }

            return Placeholder.Create(System.IO.Path.GetFileName(path), type);
        }

        /// <summary>Null when no file of that name is in the Resources folder, as Unity answers.</summary>
        private static TextAsset LoadText(string path)
        {
            var folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path) ?? "");
            if (!System.IO.Directory.Exists(folder)) return null;
            foreach (var file in System.IO.Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*"))
            {
                var bytes = System.IO.File.ReadAllBytes(file);
                return new TextAsset { name = System.IO.Path.GetFileName(path), bytes = bytes, text = System.Text.Encoding.UTF8.GetString(bytes) };
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation(true);
        }

    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset) : base(true)
        {
            this.asset = asset;
        }

        public Object asset { get; private set; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle) : base(true)
        {
            assetBundle = bundle;
        }

        public AssetBundle assetBundle { get; private set; }
    }

    /// <summary>A bundle of the game's assets; each asset asked for is a blank placeholder of its type.</summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public AssetBundle()
        {
        }

        public AssetBundle(string name)
        {
            this.name = name;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return new AssetBundle(System.IO.Path.GetFileNameWithoutExtension(path));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        public Object Load(string name)
        {
            return Load(name, typeof(Object));
        }

        public Object Load(string name, Type type)
        {
            Object asset;
            var key = name + "|" + type.FullName;
            if (!_loaded.TryGetValue(key, out asset) || asset == null)
            {
                asset = Placeholder.Create(name, type);
                _loaded[key] = asset;
            }
            return asset;
        }

        public AssetBundleRequest LoadAsync(string name, Type type)
        {
            return new AssetBundleRequest(Load(name, type));
        }
    }

    public sealed class TextAsset : Object
    {
        public TextAsset()
        {
            text = "";
            bytes = new byte[0];
        }

        public string text { get; set; }

        public byte[] bytes { get; set; }
    }

    /// <summary>Blank placeholders for the game's missing art and prefabs.</summary>
    internal static class Placeholder
    {
        internal static Object Create(string name, Type type)
        {
            Object asset = null;
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                asset = GameObject.CreatePrefab(name);
            }
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var prefab = GameObject.CreatePrefab(name);
                return prefab.CreateComponent(type);
            }
            else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                asset = (Object)Activator.CreateInstance(type);
            }
            if (asset != null) asset.name = name;
            return asset;
        }
    }
}
