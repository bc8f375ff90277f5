/*
 * Holds a battle scene's Inspector settings and exposes them through IBattleInitData. On Awake it
 * builds the battle from its prefabs, under this object's transform, and passes itself as the data
 * source. The gateway then reads these properties to set up the board choice, the score meter, the
 * title, the Lua helper and the equipment lock rules.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Battle.Equipment;
using Vellezo.Dorvevan.Battle.Score;
using Vellezo.Dorvevan.Battle.Score.Goals;
using Vellezo.Dorvevan.Characters.LuaFunctions;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Dialogue;
using UnityEngine;

namespace Vellezo.Dorvevan.Battle
{
    /// <summary>
    /// This merely stores data about this batlle scene to be consumed by other classes at awake. 
    /// </summary>
    public class BattleInitializer : MonoBehaviour, IBattleInitData
    {
        [SerializeField]
        [Tooltip("This is the main Narration for a specific Battle scene")]
        private Narration battleHub;

        [SerializeField]
        [Tooltip("Battle title")]
        private string battleTitle;
        
        [SerializeField]
        [Tooltip("Lull scene that will follow this battle")]
        private SceneField nextLull;
        
        [SerializeField]
        [Tooltip("Battle prefab")]
        private BattleInitGateway battlePrefab;
        
        [Space(10)]
        [SerializeField]
        [Tooltip("Battle phase lua functions prefab")]
        private LuaBattleHelper luaBattlePhasePrefab;
        
        [Space(10)]
        [SerializeField]
        [Tooltip("At the end of this battle, the player character's combat skill will improve by this value")]
        private int battleSkillPrize;

        [Header("ScoreMeter goals")]
        [SerializeField]
        [Tooltip("Goal to get a further skill bonus")]
        private SkillBonusGoal skillBonusGoal;
        [SerializeField]
        [Tooltip("Overall decoration score goal for the ScoreMeter of this Battle Scene")]
        private DecorationGoal[] decorationGoals;

        [Space(10)]
        [SerializeField]
        private List<int> eqUnlockedBattlePhases;

        public Narration BattleHub => battleHub;
        /// <summary>
        /// The gateway uses this as the localization key of the title text, not as displayed text.
        /// </summary>
        public string BattleTitleLocKey => battleTitle;
        public string NextLull => nextLull.SceneName;

        public int BattleSkillPrize => battleSkillPrize;
        public SkillBonusGoal SkillBonusGoal => skillBonusGoal;
        public DecorationGoal[] DecorationGoals => decorationGoals;
        /// <summary>
        /// The lock chooser keeps this same list instance, not a copy.
        /// </summary>
        public List<int> EqUnlockedBattlePhases { get => eqUnlockedBattlePhases; }

        private void Awake()
        {
            // Passing this transform makes the battle and Lua helper children of this object.
            BattleFactory factory = new BattleFactory(battlePrefab, luaBattlePhasePrefab, transform);
            factory.MakeBattle(this);
        }

        private void OnValidate() {}
    }
}
