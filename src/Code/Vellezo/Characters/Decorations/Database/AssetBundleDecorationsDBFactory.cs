/*
 * Opens the decorations AssetBundle from streaming assets when constructed, and builds a
 * decoration database from every Decoration asset in it.
 */
using System.IO;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Decorations.Database
{
    public class AssetBundleDecorationsDBFactory
    {
        private AssetBundle decorations;

        public AssetBundleDecorationsDBFactory(
            AssetBundleDecorationsConfiguration assetBundleConfig)
        {
            decorations = AssetBundle.LoadFromFile(
                Path.Combine(Application.streamingAssetsPath,
                assetBundleConfig.AssetBundlePath));
        }

        public DecorationDatabase MakeDatabase()
        {
            // The bundle stays open on this object, so each call reloads all Decoration assets
            // from it and returns a new database.
            var allDecorations = decorations.LoadAllAssets<Decoration>();
            return new DecorationDatabase(allDecorations);
        }
    }
}
