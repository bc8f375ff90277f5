/*
 * Builds the player's three Opinion objects with localized name keys and sets their starting
 * scores from the player's attributes. MakeOpinions creates them at zero, and InitOpinions then
 * writes comrades from charisma while superior and commander are set to zero.
 */
using UnityEngine;

using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Characters.Relationships
{

    [CreateAssetMenu(fileName = "OpinionInitializer", menuName = "Dorvevan/Single/Character/Opinions/Initializer")]
    public class OpinionsInitializer : ScriptableObject
    {
        [Header("Names")]
        [SerializeField]
        private string comradesName;
        [SerializeField]
        private string centurionName;
        [SerializeField]
        private string tribunesName;
        [SerializeField]
        private string proconsulName;
        [SerializeField]
        private string consulName;
        [SerializeField]
        private CharacterLimitsSettings characterLimits;
        [SerializeField]
        [Tooltip("Coefficient to initialize comrades opinion based on charisma")]
        private float chaComradesOpCoefficient;

        public string ComradesName => this.comradesName;
        public string CenturionName => this.centurionName;
        public string TribunesName => this.tribunesName;
        public string ProconsulName => this.proconsulName;
        public string ConsulName => this.consulName;

        public Opinions MakeOpinions()
        {
            var comrades = new Opinion(this.ComradesName, 0);
            // The superior starts under the centurion name and the commander under the proconsul
            // name; the tribunes and consul names are only exposed through their properties here.
            var superior = new Opinion(this.CenturionName, 0);
            var commander = new Opinion(this.ProconsulName, 0);
            return new Opinions(comrades, superior, commander);
        }

        public void InitOpinions(Opinions currentOp, IAttributeSet playerAttrs)
        {
            // Each assignment goes through Opinion.Score, so results are clamped to -100..100 and
            // fire OpinionChanged when they differ from the current score.
            currentOp.Comrades.Score = this.InitScoreComrades(playerAttrs);
            currentOp.Superior.Score = this.InitScoreSuperior(playerAttrs);
            currentOp.Commander.Score = this.InitScoreCommander(playerAttrs);
        }

        private int InitScoreComrades(IAttributeSet playerAttrs)
        {
            // Charisma above the average raises the score and below lowers it: charisma 14,
            // average 10 and coefficient 2.5 give 10; Mathf.RoundToInt sends halves to the even
            // integer, so 2.5 becomes 2.
            return Mathf.RoundToInt((playerAttrs.Charisma - this.characterLimits.AverageValue) * this.chaComradesOpCoefficient);
        }

        private int InitScoreSuperior(IAttributeSet playerAttrs)
        {
            return 0;
        }

        private int InitScoreCommander(IAttributeSet playerAttrs)
        {
            return 0;
        }

        private void OnValidate()
        {
            //Does nothing, name is not filled as it is localized
        }

    }

}
