// Stand-in for the Unity engine: UnityEngine.AssetBundle (only what the game calls).
//
// The stand-in's own bundle format (Unity's binary bundles are not read). A bundle is a JSON file at the path
// given to LoadFromFile (or that path + ".json"), or a folder whose *.json files are read together:
//
//   { "assets": [
//       { "name": "Gladius", "type": "Vellezo.Dorvevan.Equipment.WeaponTypeData, Dorvevan",
//         "fields": { "damage": 5, "icon": "GladiusIcon", "grades": [1, 2] } },
//       ...
//   ] }
//
// - "type": the asset's full type name (", Dorvevan" may be left off); most assets are ScriptableObjects.
// - "fields": the asset's serialized fields by field name, with JsonUtility's rules (FromJsonOverwrite):
//   public or [SerializeField] fields; absent fields keep their initial values; enums as numbers.
// - A field holding a UnityEngine.Object (or an array/list of them) holds names: each is the asset of that name
//   in the same bundle (else in another bundle already loaded); a missing Sprite, AudioClip, Font or Texture is
//   a blank placeholder of that name; any other missing name is null.
// - A prefab is an asset of type "UnityEngine.GameObject" with its components instead of fields, each with its
//   full type name and its fields in the same form:
//       { "name": "Warrior", "type": "UnityEngine.GameObject", "components": [
//           { "type": "Vellezo.Dorvevan.Characters.Character", "fields": { "charName": "WARRIOR" } }, ... ] }
//   A field holding a component names its prefab: it is that prefab's component of the field's type.
// Loading creates every asset, fills the fields, then calls Awake and OnEnable as Unity does. A prefab stays
// asleep, as a prefab asset does (it lies in no scene, under the bundle's inactive holder); Instantiate copies it
// into the active scene, awake.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private static readonly List<AssetBundle> loadedBundles = new List<AssetBundle>();

        private readonly List<Object> assets = new List<Object>();
        private GameObject prefabHolder;

        private AssetBundle()
        {
        }

        public static AssetBundle LoadFromFile(string path)
        {
            string[] files;
            if (Directory.Exists(path))
                files = Directory.GetFiles(path, "*.json").OrderBy(f => f, StringComparer.Ordinal).ToArray();
            else if (File.Exists(path))
                files = new[] { path };
            else if (File.Exists(path + ".json"))
                files = new[] { path + ".json" };
            else
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }

            var bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
            loadedBundles.Add(bundle);
            var entries = new List<(Object asset, string fields)>();
            foreach (var file in files)
            {
                using var document = JsonDocument.Parse(File.ReadAllText(file));
                foreach (var entry in document.RootElement.GetProperty("assets").EnumerateArray())
                {
                    string typeName = entry.GetProperty("type").GetString();
                    Type type = FindType(typeName) ?? throw new InvalidDataException("Unknown asset type " + typeName + " in " + file);
                    if (type == typeof(GameObject))
                    {
                        var prefab = bundle.NewPrefab(entry.GetProperty("name").GetString());
                        bundle.assets.Add(prefab);
                        foreach (var part in entry.GetProperty("components").EnumerateArray())
                        {
                            string partName = part.GetProperty("type").GetString();
                            var component = prefab.AddComponent(FindType(partName) ?? throw new InvalidDataException("Unknown component type " + partName + " in " + file));
                            bundle.assets.Add(component);
                            entries.Add((component, Fields(part)));
                        }
                        continue;
                    }
                    var asset = (Object)Activator.CreateInstance(type, true);
                    asset.name = entry.GetProperty("name").GetString();
                    bundle.assets.Add(asset);
                    entries.Add((asset, Fields(entry)));
                }
            }

            JsonUtility.resolveReference = bundle.Resolve;
            try
            {
                foreach (var (asset, fields) in entries)
                    JsonUtility.FromJsonOverwrite(fields, asset);
            }
            finally
            {
                JsonUtility.resolveReference = null;
            }
            foreach (var asset in bundle.assets.OfType<ScriptableObject>())
                Lifecycle.Call(asset, "Awake", "OnEnable");
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object =>
            assets.OfType<T>().FirstOrDefault(a => string.Equals(a.name, name, StringComparison.OrdinalIgnoreCase));

        public T[] LoadAllAssets<T>() where T : Object => assets.OfType<T>().ToArray();

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (var asset in assets)
                    Destroy(asset);
                Destroy(prefabHolder);
            }
            assets.Clear();
            loadedBundles.Remove(this);
            Destroy(this);
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (var bundle in loadedBundles.ToList())
                bundle.Unload(unloadAllObjects);
        }

        private static string Fields(JsonElement entry) => entry.TryGetProperty("fields", out var fields) ? fields.GetRawText() : null;

        // A prefab of this bundle: under the inactive holder, in no scene, so that it neither wakes nor goes with a scene.
        private GameObject NewPrefab(string prefabName)
        {
            if (prefabHolder == null)
            {
                prefabHolder = new GameObject(name) { scene = default };
                prefabHolder.SetActive(false);
            }
            var prefab = new GameObject(prefabName) { scene = default };
            prefab.transform.SetParent(prefabHolder.transform);
            return prefab;
        }

        // An asset of this bundle, else of another loaded bundle, else a placeholder for missing art.
        private Object Resolve(string assetName, Type type) =>
            assets.Concat(loadedBundles.SelectMany(b => b.assets)).FirstOrDefault(a => a.name == assetName && type.IsInstanceOfType(a))
            ?? JsonUtility.Placeholder(assetName, type);

        private static Type FindType(string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null)
                return type;
            string fullName = typeName.Split(',')[0].Trim();
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }
    }
}
