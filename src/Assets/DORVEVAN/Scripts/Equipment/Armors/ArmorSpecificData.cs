/*
 * An asset describing one particular armor as a type plus optional overrides. MakeArmor builds a
 * new Armor from it on each call. If the cover or penalties are null, the Armor constructor falls
 * back to the type's values.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorSpecific", menuName = "Dorvevan/Equipment/Armor/Specific")]
    public class ArmorSpecificData : ScriptableObject
    {
        [SerializeField]
        private ArmorTypeData armorTypeData;

        [SerializeField]
        [Tooltip("This cover, if not null, will override the type values")]
        private ArmorCover armorCover;


        [SerializeField]
        [Tooltip("These penalties, if not null, will override the type values")]
        private ArmorPenalty penalties;

        [SerializeField]
        [Tooltip("This material quality, if not negative, will override the " +
            "type values. The negative value is a workaround because unity " +
            "does not serialize nullable integers")]
        private int materialQuality = -1;



        // PUBLIC
        public EquipmentType ArmorType => armorTypeData.ArmorType;

        public Armor MakeArmor()
        {
            // A negative materialQuality becomes null, so -1 keeps the type's quality. Any value
            // of 0 or above, zero included, replaces it.
            return new Armor(
                armorTypeData,
                armorCover,
                materialQuality < 0 ? null : (int?)materialQuality,
                penalties
            );
        }
    }
}
