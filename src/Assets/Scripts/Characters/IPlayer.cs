/*
 * Extends ICharacter with what the game keeps about the user's character across a career:
 * opinions, rank, money, score meter, decorations, defeated enemies, enhancements and narration
 * reporting. Events report a surviving final score as an int, a death and a win. Methods cover
 * setup (name, opinions, starting attribute values), the combat rotation cycle, registering and
 * clearing the score meter, and end-of-career records.
 */
using System;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.Records;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Battle.Score;

namespace Vellezo.Dorvevan.Characters
{
  /// <summary>
  /// The character played by the user, with his career.
  /// </summary>
  public interface IPlayer : ICharacter
  {
    event EventHandler<int> SurvivingFinalScore;

    event EventHandler Died;

    event EventHandler Won;

    bool MustReplaceAlliesOnRotation { get; }

    Opinions PlayerOpinions { get; }

    ActivityTracker ActivityTracker { get; }

    InitialExercisableAttributes ExercisableAttributesStartingValues { get; }

    IUsedHappenings UsedHappenings { get; }

    PlayerRank Rank { get; }

    NarrationNoticeWriter NarrationNoticeWriter { get; }

    MoneyPouch Money { get; }

    ScoreMeter ScoreMeter { get; }

    IDecorationsCase DecorationsCase { get; }

    VanquishedEnemiesListing DefeatedEnemies { get; }

    PlayerEnhancement PlayerEnhancement { get; }

    INarrationReporter NarrationReporter { get; }

    string Scrt { get; }

    void InitOpinions();

    void SetPlayerName(string playerName);

    void RegisterExercisableAttributesStartingValues(IAttributesInitializer attributesInitializer);

    /// <summary>
    /// Receives the number of combat rotations before the fight begins.
    /// </summary>
    void BeforeCombatStart(int combatRotations);

    /// <summary>
    /// Takes one callback for an accepted rotation and one for a refused rotation, so the caller
    /// can continue differently in each case.
    /// </summary>
    void CurrentRotationEnd(Action acceptedRotationCallback, Action refusedRotationCallback);

    void NextRotationBegin();

    void ReinitializeDerivativeValues();

    void RegisterScoreMeter(ScoreMeter scoreMeter);

    /// <summary>
    /// Pairs with RegisterScoreMeter and drops the meter registered there.
    /// </summary>
    void ClearScoreMeter();

    void RegisterRetired(string lastCampaignLocKey);

    void RegisterWon();

    /// <summary>
    /// The entry to check is identified by a long timestamp.
    /// </summary>
    bool IsHallofFameEntry(long entryTimestamp);

    void HandleGameOverScreenClose();
  }
}
