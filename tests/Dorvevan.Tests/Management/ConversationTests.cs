/*
 * Each test starts the game in the constructor and disposes the temporary data afterwards; xUnit
 * makes a new instance per test. The tests check that an interlude moves to its next scene once
 * its narration stops. They also check that starting a conversation hides the foraging canvas and
 * disables the mover.
 */
using System;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using Dorvevan.Tests.Characters;
using Dorvevan.Tests.Equipment;
using Dorvevan.Tests.Startup;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Foraging;
using Vellezo.Dorvevan.Foraging.Movement;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Management;
using Xunit;

namespace Dorvevan.Tests.Management
{
    // Conversations started and stopped reach the game through the first scene's Dialogue Manager.
    public class ConversationTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public ConversationTests() => StartTests.StartGame();

        public void Dispose() => data.Dispose();

        [Fact]
        public void AnInterludeMovesOnToItsNextSceneWhenItsNarrationEnds()
        {
            World.Make<Interlude>(i => i.Set("transitionNarration", Items.Asset<Narration>().Set("conversation", "Promotion"))
                .Set("nextScene", new SceneField().Set("sceneName", "Lull")));
            // One frame starts the narration. The scene stays the starting one while the narration
            // runs.
            Frames.Step();
            Assert.Equal("Promotion", DialogueManager.CurrentConversation);
            Assert.Equal(FirstScene.StartingScene, SceneManager.GetActiveScene().name);

            DialogueManager.StopConversation();

            // The scene load completes over later frames, so the test steps until the active scene
            // changes.
            Stage.StepUntil(() => SceneManager.GetActiveScene().name == "Lull");
        }

        [Fact]
        public void AConversationStartStopsTheForagingContext()
        {
            World.Make<SecondarySceneUIController>();
            var canvas = World.Make<CanvasGroup>();
            var mover = World.Make<ForagingMover>(m => m.Set("moveTime", 0.05f));
            World.Make<ForagingMainController>(c => c.Set("foragingCanvasGroup", canvas).Set("mover", mover));

            DialogueManager.StartConversation("FO_AMBUSH");

            // The test checks straight after StartConversation, without stepping a frame, so the
            // response is immediate.
            Assert.Equal(0f, canvas.alpha);
            Assert.False(mover.enabled);
        }
    }
}
