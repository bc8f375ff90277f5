/*
 * Describes what one fighter faces in combat: its opponents, whether the space is enclosed, and a
 * slope coefficient that marks unfavourable ground when below 1.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Fighters
{
    public class Side
    {
        ICollection<ICharacter> opponents;
        bool enclosed;
        float slopeCoefficient;


        public Side(ICollection<ICharacter> opponents, bool enclosed, float slopeCoefficient)
        {
            Opponents = opponents;
            Enclosed = enclosed;
            SlopeCoefficient = slopeCoefficient;
        }



        public bool Enclosed { get => enclosed; set => enclosed = value; }
        /// <summary>
        /// True when none of the opponents is the player, so a fighter facing the player is never
        /// on the player side.
        /// </summary>
        public bool IsPlayerSide => !opponents.Any(o => o.IsThePlayer == true);
        public ICollection<ICharacter> Opponents { get => opponents; private set => opponents = value; } 
        public float SlopeCoefficient { get => slopeCoefficient; private set => slopeCoefficient = value; }
        public bool IsUnfavourableGround => SlopeCoefficient < 1f;

    }
}
