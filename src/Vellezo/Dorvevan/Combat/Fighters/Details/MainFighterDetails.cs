using UnityEngine;

using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI;
using Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Fighters.Details
{
    public class MainFighterDetails : MonoBehaviour
    {
        [SerializeField] private FighterNameDisplay nameDisplay;
        [SerializeField] private AttributesDisplayContainer attributesDisplay;
        [SerializeField] private FighterSkillsDisplayContainer skillsDisplay;
        [SerializeField] private StatsDisplayContainer statsDisplay;
        [SerializeField] private EffectsDisplayContainer effectsDisplay;
        [SerializeField] private FighterEquipmentDisplayContainer equipmentDisplay;
        [SerializeField] private ReachComparisonDisplay reachDisplay;


        public void DisplayCharacter(ICharacter character, FighterUIPositionTracker positionTracker)
        {
            nameDisplay.SetName(character.GetLocalizedCharName(TranslationLocator.Translator));
            attributesDisplay.Refresh(character.Attributes);
            skillsDisplay.DisplaySkills(character);
            statsDisplay.DisplayStats(character.Stats);
            effectsDisplay.DisplayEffects(character.Fighter);
            equipmentDisplay.DisplayEquipment(character.Inventory);
            reachDisplay.DisplayComparisons(character, positionTracker);
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
