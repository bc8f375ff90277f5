/*
 * Maps each character in combat to the position number of its placement. When a character's
 * fighter is knocked out, it unsubscribes from that fighter and removes the entry. When combat
 * finishes it unsubscribes from all fighters and clears the map.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.CustomEvents;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class FighterUIPositionTracker : IFinishCombatListener
    {
        private Dictionary<ICharacter, int> positions;

        public FighterUIPositionTracker()
        {
            positions = new Dictionary<ICharacter, int>();
        }

        public void AddFighterCharacter(ICharacter fighterCharacter, int position)
        {
            // Dictionary.Add throws for a character already present, so each character may be
            // added only once until it is removed.
            positions.Add(fighterCharacter, position);
            fighterCharacter.Fighter.Ko += Fighter_Ko;
        }

        public void OnCombatFinished()
        {
            foreach (var character in positions.Keys)
            {
                character.Fighter.Ko -= Fighter_Ko;
            }
            positions.Clear();
        }

        public int GetPosition(ICharacter fighterCharacter)
        {
            try
            {
                // An unknown character is logged, and the method returns 0.
                return positions[fighterCharacter];
            } 
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                Debug.LogError($"Could not find fighter character for position: {e.Message}");
                return 0;
            }
        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            
            // Unsubscribing first means a second Ko from the same fighter no longer reaches this
            // handler.
            e.Defeated.Fighter.Ko -= Fighter_Ko;
            if (!positions.Remove(e.Defeated))
                Debug.LogError("Trying to remove a non-existing Character in positions dictionary");
        }
    }
}
