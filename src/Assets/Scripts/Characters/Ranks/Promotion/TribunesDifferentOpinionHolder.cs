/*
 * Builds the player's new superior opinion from the old one minus a fixed reduction, shifted by
 * scaled comrades and commander scores. Writing Superior.Score once at the end lets Opinion clamp
 * the total.
 */
using UnityEngine;

using Vellezo.Dorvevan.Characters.Relationships;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{

    public class TribunesDifferentOpinionHolder : DifferentOpinionHolder
    {
        [SerializeField]
        [Range(0f, 100f)]
        [Tooltip("Above this value, comrades' opinion will increase the tribunes new opinion")]
        private int comradesPositiveThreshold;
        [SerializeField]
        [Tooltip("When comrades' opinion is added/removed to the tribunes' new opinion, this is by how much it's divided")]
        private int comradesOpinionDivisor;
        [SerializeField]
        [Tooltip("When the commmander's opinion is added/removed to the tribunes' new opinion, this is by how much it's divided")]
        private int commanderOpinionDivisor;
        [SerializeField]
        [Tooltip("The tribunes' opinion will remove this value from the old centurion's opinion to make its starting value")]
        private int reduction;

        public override void AlterOpinion(Opinions playerOpinions)
        {
            // Example: superior 60, reduction 20, comrades 80, threshold 50, divisor 5, commander
            // 30, divisor 10 gives 40 + 6 + 3 = 49.
            var newOpinion = playerOpinions.Superior.Score - this.reduction;
            var comradesOpinion = playerOpinions.Comrades.Score;
            // Comrades scores from zero to just under the threshold add nothing; integer division
            // truncates toward zero, so -12 over 5 adds -2, and a zero divisor throws.
            if(comradesOpinion >= this.comradesPositiveThreshold)
            {
                newOpinion += (comradesOpinion - this.comradesPositiveThreshold) / this.comradesOpinionDivisor;
            }
            else if(comradesOpinion < 0)
            {
                newOpinion += comradesOpinion / this.comradesOpinionDivisor;
            }
            newOpinion += playerOpinions.Commander.Score / this.commanderOpinionDivisor;
            playerOpinions.Superior.Score = newOpinion;
        }

        protected override void OnValidate()
        {
            //This method shouldn't do anything
        }

    }

}
