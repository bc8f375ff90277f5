/*
 * Loads combat data from a per-campaign asset bundle under the streaming assets path and launches
 * it through the serialized combat maker. Only one bundle is held at a time. A request for the
 * same campaign reuses it, while a different campaign unloads the old bundle before loading the
 * new one.
 */
using Vellezo.Dorvevan.Combat;
using System.IO;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.CombatLoading
{
    public class AssetBundleCombatLoader : MonoBehaviour, ICombatLoader
    {
        [SerializeField]
        CombatMaker combatMaker;

        [SerializeField]
        string combatAssetBundleMainName;

        string currentCampaign;

        AssetBundle loadedAssetBundle;

        public void LoadCombat(string campaign, string combatName)
        {
            CheckLoadedAssetBundle(campaign);
            // AssetBundle.LoadFromFile returns null when the file cannot be loaded, so a missing
            // campaign bundle shows up here as an exception.
            if (loadedAssetBundle == null)
                throw new UnityException("Assetbundle for " + campaign + " not found");

            CombatContextData combatContext = loadedAssetBundle.LoadAsset<CombatContextData>(combatName);

            combatContext.LaunchCombat(combatMaker);
        }

        void CheckLoadedAssetBundle(string campaign)
        {
            if (loadedAssetBundle != null)
            {
                if (currentCampaign == campaign)
                    return;

                // unload assetbundle if campaign changes.
                Debug.Log("Unloading assetbundle: " + loadedAssetBundle.name);
                // Passing true also unloads objects already loaded from the old bundle, along with
                // the bundle itself.
                loadedAssetBundle.Unload(true);
            }

            // The bundle file for a campaign is found under the configured folder name, e.g.
            // "combats" plus "math5_1" gives "combats/math5_1".
            string fileName = Path.Combine(combatAssetBundleMainName, campaign);
            Debug.Log("Loading new assetBundle: " + fileName);
            // load from file (standalone)
            loadedAssetBundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, fileName));

            currentCampaign = campaign;
        }
    }
}
