using UnityEngine;

using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI.Reach
{
    public class ReachIconSelector : ScriptableObject
    {
        [SerializeField, Tooltip("Icon data used when the opponent has an advantage")] 
        private ReachIconInitializer advantageOpponent;

        [SerializeField, Tooltip("Icon data used when the opponent is at a disadvantage")] 
        private ReachIconInitializer disadvantageOpponent;
        
        [SerializeField, Tooltip("Icon data used when the opponent's advantage is denied by the present conditions")] 
        private ReachIconInitializer deniedAdvantageOpponent;
        
        [SerializeField, Tooltip("Icon data used when the opponent's disadvantage is denied by the present conditions")] 
        private ReachIconInitializer deniedDisadvantageOpponent;
        
        [SerializeField, Tooltip("Icon data used when the weapon reaches are equal")] 
        private ReachIconInitializer equalOpponent;

        public ReachIconInitializer SelectIcon(ReachComparison comparison)
        {
            switch (comparison)
            {
                case ReachComparison.AdvantageOpponent:
                    return advantageOpponent;
                case ReachComparison.DisadvantageOpponent:
                    return disadvantageOpponent;
                case ReachComparison.DeniedAdvantageOpponent:
                    return deniedAdvantageOpponent;
                case ReachComparison.DeniedDisadvantageOpponent:
                    return deniedDisadvantageOpponent;
                case ReachComparison.Equals:
                    return equalOpponent;
                default:
                    Debug.LogError("Unknown reach comparison value");
                    return null;
            }
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
