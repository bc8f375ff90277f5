/*
 * A one-time skill bonus bought with points. Select adds the configured bonus and charges its
 * cost; Unselect restores the initial value and refunds that cost. Selection is not stored
 * separately but derived from the enhanced value differing from the initial one.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class SkillEnhancement
    {
        private int initialValue;
        private int enhancedValue;
        private SkillEnhancementData enhancementData;
        private IEnhancementPointsTracker pointsTracker;

        public SkillEnhancement(int initialSkillValue, IEnhancementPointsTracker pointsTracker, SkillEnhancementData enhancementData)
        {
            this.initialValue = initialSkillValue;
            this.enhancedValue = initialSkillValue;
            this.pointsTracker = pointsTracker;
            this.enhancementData = enhancementData;
        }
        public int InitialSkillValue => initialValue;
        public int EnhancedSkillValue => enhancedValue;
        public bool Selected => initialValue != enhancedValue;//the skill is only selected when there is an actual
                                                              //bonus being applied

        /// <summary>
        /// Selects the enhancement but doesn't attempt to check whether it's selectable
        /// </summary>
        public void Select()
        {
            if (!Selected)
            {
                enhancedValue += enhancementData.Bonus;
                pointsTracker.Spent += enhancementData.Cost;
            }
        }
        public void Unselect()
        {
            if (Selected)
            {
                enhancedValue = initialValue;
                pointsTracker.Spent -= enhancementData.Cost;
            }
        }
        /// <summary>
        /// Checks the full cost against the remaining points and ignores whether the skill is
        /// already selected.
        /// </summary>
        public bool Selectable()
        {

            return pointsTracker.Remaining >= enhancementData.Cost;
        }
        public int GetCost()
        {
            return enhancementData.Cost;
        }
    }
}
