/*
 * Specializes the shared character behaviour for the player. Awake builds the player-only parts: a
 * skill set with limits, equipment penalty and cover calculators, an activity tracker, opinions,
 * decorations, vanquished enemies and enhancement. It also subscribes to rank promotions and to
 * hall-of-fame winner scores. Combat rotations are delegated to the current rank's rotation
 * handler, and a promotion re-syncs the superior's name in the opinions. Defeat, retirement, demo
 * end and victory each record a hall-of-fame entry, some after raising an event. ResetToGameStart
 * restores the initial state across these parts, and ReinitializeDerivativeValues then rebuilds
 * opinions and stats.
 */
using System;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.Events;
using Vellezo.Dorvevan.Characters.LimitsEnforcers;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.Records;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.GameOver;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Penalties;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Battle.Score;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters
{
  [RequireComponent(typeof(IUsedHappenings))]
  public class PlayerCharacter :
    CharacterBehaviour,
    IPlayer
  {
    [Header("Player specific")]
    [SerializeField]
    private SkillsShortSwordComparison shortSwordComparison;

    [SerializeField]
    private CharacterLimitsSettings characterLimits;

    [SerializeField]
    private OpinionsInitializer opinionsIni;

    [SerializeField]
    private HumanoidBodyType body;

    [SerializeField]
    private PlayerRank rank;

    [SerializeField]
    private MoneyPouch money;

    [SerializeField]
    private Trackers.StressRiskSettings overtrainingStressSettings;

    [SerializeField]
    private NarrationNoticeWriter narrationNoticeWriter;

    [SerializeField]
    [Tooltip("Generates a GameOver screen")]
    private GameOverGenerator gameOverGenerator;

    [SerializeField]
    [Tooltip("Hall of fame handler for the player")]
    private PlayerHallOfFameHandler hofHandler;

    [Header("Achievements notification")]
    [SerializeField]
    private PlayerBroadcaster broadcaster;

    [SerializeField]
    private NarrationReporter narrationReporter;

    #region Private members

    private Opinions opinions;

    private ActivityTracker activityTracker;

    private InitialExercisableAttributes exercisableAttributesStartingValues;

    private IUsedHappenings usedHappenings;

    private IDecorationsCase decorationsCase;

    private VanquishedEnemiesListing defeatedEnemies;

    private PlayerEnhancement playerEnhancement;

    private ScoreMeter scoreMeter;

    /// <summary>
    /// Replaced by GenerateScrt through the hall-of-fame handler, or set directly by OverrideScrt.
    /// </summary>
    private string scrt;

    #endregion

    public event EventHandler<DefeatEventArgs> Defeated;

    /// <summary>
    /// Relays the hall-of-fame handler's LegitWinnerScore, keeping the handler as sender.
    /// </summary>
    public event System.EventHandler<int> SurvivingFinalScore;

    public event EventHandler Died;

    public event EventHandler Won;

    #region IPlayer properties

    public bool IsThePlayer =>
      true;

    /// <summary>
    /// Read from the current rank's rotation handler, so the value can change after a promotion.
    /// </summary>
    public bool MustReplaceAlliesOnRotation =>
      rank.RotationHandler.MustReplaceAlliesOnRotation;

    public override IBody Body =>
      body;

    public Opinions PlayerOpinions =>
      opinions;

    public ActivityTracker ActivityTracker =>
      activityTracker;

    public InitialExercisableAttributes ExercisableAttributesStartingValues =>
      exercisableAttributesStartingValues;

    public IUsedHappenings UsedHappenings =>
      usedHappenings;

    public PlayerRank Rank =>
      rank;

    public NarrationNoticeWriter NarrationNoticeWriter =>
      narrationNoticeWriter;

    public MoneyPouch Money =>
      money;

    public ScoreMeter ScoreMeter =>
      scoreMeter;

    public IDecorationsCase DecorationsCase =>
      decorationsCase;

    public VanquishedEnemiesListing DefeatedEnemies =>
      defeatedEnemies;

    public PlayerEnhancement PlayerEnhancement =>
      playerEnhancement;

    public INarrationReporter NarrationReporter =>
      narrationReporter;

    public IPlayerBroadcaster PlayerBroadcaster =>
      broadcaster;

    public string Scrt =>
      scrt;

    #endregion

    /// <summary>
    /// Needs the opinions made in Awake. It fills them from the current attributes, then copies the
    /// current rank's superior name key into them.
    /// </summary>
    public void InitOpinions()
    {
      opinionsIni.InitOpinions(opinions, attributes);
      RefreshSuperiorName();
    }

    public void OverrideOpinions(SavedOpinions op)
    {
      opinions.OverrideOpinions(op);
    }

    public void Die()
    {
      // Died is raised before the game-over screen is generated, so listeners run first.
      Died?.Invoke(this, null);

      gameOverGenerator.GenerateGameOver();
    }

    /// <summary>
    /// Ignores the localizer and returns the name set by SetPlayerName unchanged.
    /// </summary>
    public override string GetLocalizedCharName(ILocalizer localizer) =>
      CharName;

    public void SetPlayerName(string playerName) =>
      charName = playerName;

    public void RegisterExercisableAttributesStartingValues(IAttributesInitializer attributesInitializer)
    {
      exercisableAttributesStartingValues = new InitialExercisableAttributes(attributesInitializer);
    }

    /// <summary>
    /// Replaces any existing tracker with a new one bound to this player, using a new stress risk
    /// calculator built from overtrainingStressSettings.
    /// </summary>
    public void CreateActivityTracker()
    {
      IStressRiskCalculator stressRiskCalculator = new StressRiskCalculator(overtrainingStressSettings);

      activityTracker = new ActivityTracker(this, stressRiskCalculator);
    }

    public void OnDefeat(ICharacter perpetrator)
    {
      // Defeat executors run first, then a hall-of-fame entry records the perpetrator's CharName
      // as the cause, then Defeated is raised. The perpetrator's name is read, so it must not be
      // null.
      RunOnDefeatExecutors();

      RegisterCauseOfDeath(perpetrator.CharName);

      Defeated?.Invoke(this, new DefeatEventArgs(this, perpetrator));
    }

    /// <summary>
    /// All three rotation methods defer to the rotation handler of the current rank and pass this
    /// player along.
    /// </summary>
    public void BeforeCombatStart(int combatRotations) =>
      rank.RotationHandler.PerformBeforeCombatStart(combatRotations, this);

    public void CurrentRotationEnd(Action acceptedRotationCallback, Action refusedRotationCallback) =>
      rank.RotationHandler.PerformEndRotation(acceptedRotationCallback, refusedRotationCallback, this);

    public void NextRotationBegin() =>
      rank.RotationHandler.PerformNextRotation(this);

    public void RemoveFromGame() =>
      Die();

    /// <summary>
    /// Heals and rests the stats and restores attributes and skills from their initial values. It
    /// clears the inventory and re-initializes it with no arguments. It then resets rank, money,
    /// tracker, used happenings, decorations, defeated enemies, hall-of-fame entry and enhancement,
    /// and generates a new scrt. Opinions are left alone; ReinitializeDerivativeValues handles
    /// them.
    /// </summary>
    public void ResetToGameStart()
    {
      stats.Heal();
      stats.FullRest();
      attributes.OverrideAttributes(initialAttributes);
      skills.OverrideSkills(initialSkills);
      inventory.ClearAll();
      InitInventory(null, null);
      // ResetRank raises RankChanged but not Promoted, so the superior name in the opinions is
      // only re-synced once InitOpinions runs.
      rank.ResetRank();
      money.ResetToInitial();
      activityTracker.ResetAll();
      usedHappenings.ClearAll();
      decorationsCase.Clear();
      defeatedEnemies.Clear();
      hofHandler.ResetEntry();
      playerEnhancement.Reset();
      GenerateScrt();
    }

    /// <summary>
    /// Rebuilds the opinions from the attributes, re-syncing the superior name, then restores the
    /// stats from initialStats.
    /// </summary>
    public void ReinitializeDerivativeValues()
    {
      InitOpinions();
      stats.RestoreAll(initialStats);
    }

    /// <summary>
    /// The meter is null until it is registered and again after ClearScoreMeter, so readers of
    /// ScoreMeter must handle null.
    /// </summary>
    public void RegisterScoreMeter(ScoreMeter scoreMeter)
    {
      this.scoreMeter = scoreMeter;
    }

    public void ClearScoreMeter()
    {
      scoreMeter = null;
    }

    public void RegisterCauseOfDeath(string causeOfDeathLocKey)
    {
      // Each Register method creates one hall-of-fame entry, tagged with a game-over reason and a
      // key.
      hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Killed, causeOfDeathLocKey);
    }

    public void RegisterRetired(string lastCampaignLocKey)
    {
      hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Retired, lastCampaignLocKey);
    }

    public void RegisterEndDemo()
    {
      hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.WonDemo, string.Empty);
    }

    public void RegisterWon()
    {
      // Won is raised before the hall-of-fame entry is written.
      Won?.Invoke(this, null);

      hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Won, string.Empty);
    }

    public bool IsHallofFameEntry(long entryTimestamp) =>
      hofHandler.IsHallofFameEntry(entryTimestamp);

    public void HandleGameOverScreenClose()
    {
      hofHandler.HandleAfterGameOverScreen();
    }

    public void GenerateScrt() =>
      scrt = hofHandler.GenerateNewScrt();

    public void OverrideScrt(string scrt)
    {
      this.scrt = scrt;
    }

    #region Unity Methods

    protected override void Awake()
    {
      base.Awake();

      // Fetched from this GameObject, for which the class declares it as a required component.
      usedHappenings = GetComponent<IUsedHappenings>();

      CharacterLimitsEnforcer limitsEnforcer = new CharacterLimitsEnforcer(characterLimits);

      // Skills are rebuilt from initialSkills after base.Awake, wrapped with the limits enforcer
      // and the short sword comparison.
      skills = new PlayerSkillSet(initialSkills, shortSwordComparison, limitsEnforcer);

      // Both calculators take this character's inventory; the cover calculator also takes the
      // body.
      attributes.EqPenaltyApplier = new HumanoidEqPenaltyApplier(inventory);
      inventory.AsideEq = new AsideEquipment();
      coverCalculator = new HumanoidCoverCalculator(body, Inventory);

      CreateActivityTracker();

      // Starting values come from initialAttributes, the same source that ResetToGameStart
      // restores attributes from.
      RegisterExercisableAttributesStartingValues(initialAttributes);

      opinions = opinionsIni.MakeOpinions();

      decorationsCase = new DecorationsCase();

      defeatedEnemies = new VanquishedEnemiesListing();

      playerEnhancement = new PlayerEnhancement();

      // These subscriptions are undone in OnDestroy.
      rank.Promoted += Rank_Promoted;
      hofHandler.LegitWinnerScore += HofHandler_LegitWinnerScore;

      broadcaster.WirePlayer(this);
    }

    protected override void OnValidate()
    {
      base.OnValidate();
    }

    private void OnDestroy()
    {
      rank.Promoted -= Rank_Promoted;
      hofHandler.LegitWinnerScore -= HofHandler_LegitWinnerScore;
    }

    private void Rank_Promoted(object sender, RankEventArgs e)
    {
      RefreshSuperiorName();
    }

    private void HofHandler_LegitWinnerScore(object sender, int score)
    {
      SurvivingFinalScore?.Invoke(sender, score);
    }

    private void RefreshSuperiorName()
    {
      // Does nothing while the opinions have not been made yet, and writes only when the key
      // differs from the rank's.
      if (opinions != null && opinions.Superior.NameLocalizationKey != rank.CurrentSuperiorName)
      {
        opinions.Superior.NameLocalizationKey = rank.CurrentSuperiorName;
      }
    }

    #endregion
  }
}
