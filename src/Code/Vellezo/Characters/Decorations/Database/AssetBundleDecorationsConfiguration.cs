/*
 * Holds the folder and name of the decorations AssetBundle and joins them into a relative path,
 * which the factory resolves under the streaming assets folder.
 */
using System.IO;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations.Database
{
    public class AssetBundleDecorationsConfiguration : ScriptableObject
    {
        [Tooltip("Decoration AssetBundles folder")]
        [SerializeField]
        private string assetBundleFolder;

        [Tooltip("Decoration AssetBundles name")]
        [SerializeField]
        private string assetBundleName;

        public string AssetBundlePath
        {
            get
            {
                return Path.Combine(assetBundleFolder,
                    assetBundleName);
            }
        }
    }
}
