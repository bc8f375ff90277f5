/*
 * Editor asset holding one range of lull-phase turns in which happenings and foraging cannot take
 * place; RandomHappeningSelector expands it into single turn numbers.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Happenings
{
    [CreateAssetMenu(fileName = "ForbiddenHappeningTurnInterval", menuName = "Dorvevan/Lull/ForbiddenHappeningInterval")]
    public class ForbiddenHappeningTurnInterval : ScriptableObject
    {
        [SerializeField, Tooltip("Starting from this turn, no happenings or foraging can take place during this lull phase")]
        private int initialForbiddenTurn;

        /// <summary>
        /// The end is inclusive: with 4 and 6, turns 4, 5 and 6 are all forbidden.
        /// </summary>
        [SerializeField, Tooltip("After this turn, happenings and foraging can take place again")]
        private int finalForbiddenTurn;

        public int InitialForbiddenTurn => initialForbiddenTurn;
        public int FinalForbiddenTurn => finalForbiddenTurn;
    }
}
