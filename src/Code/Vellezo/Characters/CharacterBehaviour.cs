/*
 * Base component for a character. On Awake it builds the attribute set from the serialized
 * initializer, then the stat set on top of those attributes, then the inventory from the body's
 * natural parameters. It then looks up the combat and defeat components on the same GameObject.
 * Other code reads these objects through the getters. The Init and Override methods can later
 * replace attributes, skills, inventory contents and the name, but they need Awake to have run
 * first.
 */
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters
{
    public abstract class CharacterBehaviour : MonoBehaviour
    {
        [SerializeField]
        protected DataAttributesInitializer initialAttributes;
        [SerializeField]
        protected SkillsData initialSkills;
        [SerializeField]
        protected StatsDataInitializer initialStats;
        [SerializeField]
        private InventoryInitializer invInitializer;

        [Space(10)]
        [SerializeField]
        protected string charName;

        [SerializeField]
        private Sprite avatar;

        /// <summary>
        /// Not assigned by this class, so Skills and InitSkills depend on a subclass setting it.
        /// </summary>
        protected ISkillSet skills;
        protected IAttributeSet attributes;
        protected StatSet stats;
        protected CharInventory inventory;
        /// <summary>
        /// Like skills, this stays null here unless a subclass assigns it.
        /// </summary>
        protected ICoverCalculator coverCalculator;
        /// <summary>
        /// Created empty in Awake; executors run in the order they were added.
        /// </summary>
        protected ICollection<IOnDefeatExecutor> onDefeatExecutors;

        private IFighter fighter;
        private IActionHandler actionHandler;
        private IDefeatByPlayerProcessor defeatByPlayerProcessor;

        /// <summary>
        /// Awake reads Body.NaturalParameters, so a subclass must have its body ready by the time
        /// the base Awake runs.
        /// </summary>
        public abstract IBody Body { get; }   

        public string CharName
        {
            get
            {
                return charName;
            }

            set
            {
                charName = value;
            }
        }

        public IAttributeSet Attributes
        {
            get
            {
                return attributes;
            }
        }

        public ISkillSet Skills
        {
            get
            {
                return skills;
            }
        }

        public StatSet Stats
        {
            get
            {
                return stats;
            }
        }

        public CharInventory Inventory
        {
            get
            {
                return inventory;
            }
        }

        public IFighter Fighter
        {
            get
            {
                return fighter;
            }
        }

        public IActionHandler ActionHandler
        {
            get
            {
                return actionHandler;
            }
        }

        public ICoverCalculator CoverCalculator
        {
            get
            {
                return coverCalculator;
            }
        }

        public Sprite Avatar
        {
            get
            {
                return avatar;
            }
        }

        public IDefeatByPlayerProcessor DefeatByPlayerProcessor
        {
            get
            {
                return defeatByPlayerProcessor;
            }
        }

        public void InitAttributes(IAttributesInitializer attrIni)
        {
            attributes.OverrideAttributes(attrIni);
        }

        public void InitSkills(ISkillsInitializer skillsIni)
        {
            skills.OverrideSkills(skillsIni);
        }

        /// <summary>
        /// Fills the inventory created in Awake through the serialized initializer, passing the
        /// override weapon and armors along.
        /// </summary>
        public void InitInventory(Weapon overrideWeapon,
            List<Armor> overrideArmors)
        {
            invInitializer.InitializeInventory(inventory,
                overrideWeapon, overrideArmors);
        }

        public void AddOnDefeatExecutor(IOnDefeatExecutor executor)
        {
            onDefeatExecutors.Add(executor);
        }

        /// <summary>
        /// The stored name is used as a localization key, so a name set through OverrideCharName is
        /// also looked up by the translator.
        /// </summary>
        public virtual string GetLocalizedCharName(ILocalizer translator)
        {
            return translator.LocalizeKey(CharName);
        }

        public void OverrideCharName(string name)
        {
            CharName = name;
        }

        /// <summary>
        /// Adding an executor from inside Execute would change the list during enumeration, and the
        /// foreach would throw.
        /// </summary>
        protected void RunOnDefeatExecutors()
        {
            foreach (IOnDefeatExecutor onDefeatExecutor in onDefeatExecutors)
            {
                onDefeatExecutor.Execute();
            }
        }

        /// <summary>
        /// Overrides must call this base version, since the sets, the inventory and the executor
        /// list are all created here; the Init methods and AddOnDefeatExecutor fail if called
        /// before it.
        /// </summary>
        protected virtual void Awake()
        {
            // Order matters: stats are built from the attributes, so the attributes must exist
            // first.
            attributes = new AttributeSet(initialAttributes);
            stats = new StatSet(attributes, initialStats);
            inventory = invInitializer.CreateInventory(Body.NaturalParameters);

            // GetComponent returns null when the GameObject has no such component, so Fighter and
            // ActionHandler may be null.
            fighter = GetComponent<IFighter>();
            actionHandler = GetComponent<IActionHandler>();
            // Falls back to a null-object processor when none is attached, so callers can use the
            // result without a null check.
            defeatByPlayerProcessor = GetComponent<IDefeatByPlayerProcessor>() ??
                new NullDefeatByPlayerProcessor();

            onDefeatExecutors = new List<IOnDefeatExecutor>();
        }

        protected virtual void OnValidate()
        {
        }
    }
}
