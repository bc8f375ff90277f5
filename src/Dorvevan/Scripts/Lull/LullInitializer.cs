using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.OpinionBased;
using Vellezo.Dorvevan.Lull.Misc;
using Vellezo.Dorvevan.Lull.Shop;
using Vellezo.Dorvevan.Lull.Turns;
using Vellezo.Dorvevan.Lull.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull
{
    public class LullInitializer : MonoBehaviour, ILullInitData
    {
        [Header("Configurable data")]
        [Header("Shop")]
        [SerializeField]
        private ShopGenerator shopGenerator;

        [Header("Turn Runner")]
        [SerializeField]
        private TurnInitLengthData turnInitLengthData;

        [SerializeField]
        [Header("Extra Patrol")]
        private ExtraDutyInitData extraPatrolInitData;

        [Header("Happening Selectors")]
        [SerializeField]
        private RandomHappeningSelector randomHappeningSelector;
        [SerializeField]
        private ForagingHappeningSelector foragingHappeningSelector;
        [SerializeField]
        private TraitBasedHappeningSelector traitBasedHappeningSelector;
        [SerializeField]
        private OpinionIncidentSelector opinionIncidentSelector;
        [SerializeField][Tooltip("Variable part of the lull screen title")]
        private string lullPartNumber;

        [Header("Battle Scene")]
        [SerializeField]
        private SceneField nextBattleInterludeScene;

        [Space(10)]
        [Header("Lull prefab")]
        [SerializeField]
        private LullInitGateway lullPrefab;

        void Awake()
        {
            LullFactory lullFactory = new LullFactory(lullPrefab, this.transform);
            lullFactory.MakeLull(this);
        }

        public ShopGenerator ShopGenerator
        {
            get { return shopGenerator; }
        }

        public TurnInitLengthData TurnInitLengthData
        {
            get { return turnInitLengthData; }
        }

        public ExtraDutyInitData ExtraPatrolInitData
        {
            get { return extraPatrolInitData; }
        }

        public RandomHappeningSelector RandomHappeningSelector
        {
            get { return randomHappeningSelector; }
        }

        public ForagingHappeningSelector ForagingHappeningSelector
        {
            get { return foragingHappeningSelector; }
        }

        public TraitBasedHappeningSelector TraitBasedHappeningSelector
        {
            get { return traitBasedHappeningSelector; }
        }

        public OpinionIncidentSelector OpinionIncidentSelector
        {
            get { return opinionIncidentSelector; }
        }

        public string LullPartNumber
        {
            get { return lullPartNumber; }
        }
        public string NextBattleInterludeScene
        {
            get { return nextBattleInterludeScene.SceneName; }
        }

        void OnValidate()
        {
#if UNITY_EDITOR
            if (shopGenerator == null)
            {
                Debug.LogError("Shop generator is required!");
            }

            if (turnInitLengthData == null)
            {
                Debug.LogError("Turn init length data is required!");
            }

            if (randomHappeningSelector == null)
            {
                Debug.LogError("Random happening selector is required!");
            }

            if(foragingHappeningSelector == null)
            {
                Debug.LogError("Foraging happening selector is required!");
            }

            if (traitBasedHappeningSelector == null)
            {
                Debug.LogError("Trait based happening selector is required!");
            }

            if (extraPatrolInitData == null)
            {
                Debug.LogError("Extra patrol init data can't be null");
            }

            if(opinionIncidentSelector == null)
            {
                Debug.LogError("Opinion Incident selector is required");
            }
            
            if (nextBattleInterludeScene == null)
            {
                Debug.LogError("Next battle interlude scene is required!");
            }

            if(lullPrefab == null)
            {
                Debug.LogWarning("Assign the Lull prefab");
            }
#endif
        }
    }
}
