/*
 * Single entry point that bundles the combat settings assets and hands each one out as its
 * interface. Consumers can therefore depend on IMainCombatSettings and the settings interfaces
 * rather than on the concrete ScriptableObjects. Each property returns its serialized reference
 * directly, so every settings asset has to be assigned in the inspector.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "MainCombatSettings", menuName = "Dorvevan/Combat/Settings/Main")]
    public class MainCombatSettings : ScriptableObject, IMainCombatSettings
    {
        /// <summary>
        /// The fields use concrete types so the inspector can take the assets; the properties below
        /// expose them only through their interfaces.
        /// </summary>
        [SerializeField] private ArmorBypassSettings armorBypassSettings;
        [SerializeField] private CharacterLimitsSettings characterLimitsSettings;
        [SerializeField] private SpatialSettings spatialSettings;
        [SerializeField] private StanceLossSettings stanceLossSettings;
        [SerializeField] private FatigueCostSettings fatigueCostSettings;
        [SerializeField] private RoundLimitsSettings roundLimitsSettings;
        [SerializeField] private RotationEnemySettings rotationEnemySettings;
        [SerializeField] private GainDivisorSettings gainDivisorSettings;

        public IArmorBypassSettings ArmorBypassSettings => armorBypassSettings;
        public ICharacterLimitsSettings CharacterLimitsSettings => characterLimitsSettings;
        public ISpatialSettings SpatialSettings => spatialSettings;
        public IStanceLossSettings StanceLossSettings => stanceLossSettings;
        public IFatigueCostSettings FatigueCostSettings => fatigueCostSettings;
        public IRoundLimitsSettings RoundLimitsSettings => roundLimitsSettings;
        public IRotationEnemySettings RotationEnemySettings => rotationEnemySettings;
        public IGainDivisorSettings GainDivisorSettings => gainDivisorSettings;

        private void OnValidate()
        {
        }
    }
}
