/*
 * Asset that picks the first throw performer for a combat.
 */
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.PreliminaryLosses
{
    [CreateAssetMenu(fileName = "FirstThrowPerformerFactory", menuName = "Dorvevan/Combat/FirstThrowPerformerFactory")]
    public class FirstThrowPerformerFactory : ScriptableObject
    {
        [SerializeField, Tooltip("Helper holding the first throw checks")]
        private ThrowActionHelper throwHelper;

        public IFirstThrowPerformer MakeFirstThrowPerformer(FirstJavelinThrow firstThrow, CombatType combatType)
        {
            // Unity's overloaded null check also catches a destroyed asset. The null performer
            // only raises FirstThrowIsFinished, so the combat begins at once.
            if (firstThrow == null)
            {
                return new NullFirstThrowPerformer();
            }

            return new FirstThrowPerformer(firstThrow, throwHelper);
        }
    }
}
