using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Repository
{
    /// <summary>
    /// Asset repository. This contains the list of assets, so other pieces of code can retrieve the list. 
    /// This is useful because FindAssetsByType only works in editor.
    /// The repository can be manually rebuilded, so it contains an updated list of all assets.
    /// </summary>
    [System.Obsolete("No longer used since the introduction for AssetBundles for the Item database")]
    public class AssetsRepository : ScriptableObject
    {
        [Header("Armors")]
        [SerializeField]
        private string armorsSearchLabel;

        [Space(10)]
        [Header("Weapons")]
        [SerializeField]
        private string weaponsSearchLabel;
        [SerializeField]
        private List<WeaponTypeData> weaponTypes;

        [Header("Shields")]
        [SerializeField]
        private string shieldsSearchLabel;
        [SerializeField]
        private List<ShieldTypeData> shieldTypes;

        [SerializeField]
        private List<ArmorTypeData> armorTypes = new List<ArmorTypeData>();

        #region Public interface

        /// <summary>
        /// Scans all assets (and not only scriptable objects).
        /// This also updates previous data.
        /// </summary>
        public void Rebuild(IAssetsRetriever assetsRetriever)
        {
            // Each list is replaced with the retriever's result rather than merged, so assets that
            // are no longer found under their search label drop out.
            armorTypes = assetsRetriever.RetrieveAssets<ArmorTypeData>(armorsSearchLabel);
            weaponTypes = assetsRetriever.RetrieveAssets<WeaponTypeData>(weaponsSearchLabel);
            shieldTypes = assetsRetriever.RetrieveAssets<ShieldTypeData>(shieldsSearchLabel);
        }

        public IItemsDatabase MakeItemsDatabase()
        {
            // The database is built from the lists as they stand now, so Rebuild has to run first
            // for it to reflect current assets.
            return new ItemsDatabase(armorTypes, weaponTypes, shieldTypes);
        }
        #endregion
    }
}
