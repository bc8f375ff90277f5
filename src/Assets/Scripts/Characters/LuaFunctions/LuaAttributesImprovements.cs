/*
 * Exposes a Lua function, Learn, to dialogue, registered only while the component is enabled. Each
 * call builds charisma, awareness and intellect benefits from the inspector difficulty and
 * increase message, runs them through one multi-exercise handler with no-op feedback and failure
 * recording, and queues each non-empty outcome as a player narration notice.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
using Vellezo.Dorvevan.Lull.Exercise.Handlers;
using Vellezo.Dorvevan.Characters.Workout;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Characters.LuaFunctions
{
  public class LuaAttributesImprovements : LuaPlayerFunctions
  {

    [SerializeField]
    WorkoutTextFeedback learningMessages;
    [SerializeField, Header("Difficulty")]
    WorkoutDifficulty learnDifficulty;

    /// <summary>
    /// Paired with OnDisable so the name is unbound while the component is disabled.
    /// </summary>
    void OnEnable() => Lua.RegisterFunction("Learn", this, SymbolExtensions.GetMethodInfo(() => Learn()));
    void OnDisable() => Lua.UnregisterFunction("Learn");

    void Learn()
    {
      ICollection<PotentialBenefit> benefits = new List<PotentialBenefit>();
      var player = PlayerLocator.GetPlayer();
      // Each MakeBenefit call takes a current-value reader, a starting-value reader, an increase
      // action and a message composer selector.
      PotentialAttributeBenefitFactory builder = new PotentialAttributeBenefitFactory(player, learnDifficulty, learningMessages.IncreaseMessage);
      benefits.Add(builder.MakeBenefit(
        attributes => attributes.Charisma,
        initialAttrs => initialAttrs.Charisma,
        attributes => attributes.Charisma++,
        m => m.ComposeMessageCharisma));
      // Awareness is read via AwarenessPlain and raised with ImproveAwareness(1), not a direct
      // increment.
      benefits.Add(builder.MakeBenefit(
        attributes => attributes.AwarenessPlain,
        initialAttrs => initialAttrs.Awareness,
        attributes => attributes.ImproveAwareness(1),
        m => m.ComposeMessageAwareness));
      benefits.Add(builder.MakeBenefit(
        attributes => attributes.Intellect,
        initialAttrs => initialAttrs.Intellect,
        attributes => attributes.Intellect++,
        m => m.ComposeMessageIntellect));
      IExerciseHandler handler = new MultiExerciseHandler(benefits, new NullExerciseFeedbackMaker(), new NullExerciseFailureRecorder());

      foreach (string outcomePart in handler.RunExercise(learningMessages))
      {
        if (string.IsNullOrEmpty(outcomePart)) continue;
        // The foreach variable is fresh on each iteration, so each producer returns its own
        // outcome text.
        player.NarrationNoticeWriter.AddNoticeProducer(() => outcomePart);
      }
    }
    protected override void OnValidate()
    {
      base.OnValidate();
    }
  }
}
