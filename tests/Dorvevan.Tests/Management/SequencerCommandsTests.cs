/*
 * Tests of the custom Dialogue System sequencer commands. Each one is played with
 * DialogueManager.PlaySequence and given a frame, or a StepUntil, to act. MakeDialogueWindow
 * builds a MainDialoguePanel tagged with SequencerTags.MAIN_DIALOGUE_TAG, holding success and
 * failure displayers, a skip button, a log button controller and a DialogueJukebox with the battle
 * and titles clips. The panel is kept in window so that Dispose destroys it. The scene,
 * persistence and narration tests reuse helpers from SceneChangeTests and GamePersistenceTests.
 */
using System;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Management.CombatLoading;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Common.Achievements;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Dialogue.Extentions;
using Vellezo.Dorvevan.Dialogue.UI;
using Dorvevan.Tests.Characters;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class SequencerCommandsTests : IDisposable
    {
        public SequencerCommandsTests() => Stage.OpenManagementScene();

        private MainDialoguePanel window;

        public void Dispose()
        {
            if (window != null)
            {
                UnityEngine.Object.Destroy(window.gameObject);
            }
        }

        /// <summary>
        /// Each displayer shows its text for 0.1 s behind a 0.05 s fader.
        /// </summary>
        private static CheckOutcomeDisplayer Displayer() =>
            World.Make<CheckOutcomeDisplayer>(d => d.Set("txtOutcome", World.Make<Text>()).Set("fader", Stage.Fader()).Set("displayTime", 0.1f));

        // The main dialogue window of the dialogue scene, as the sequencer commands find it by its tag.
        private MainDialoguePanel MakeDialogueWindow(AudioClip battle, AudioClip titles)
        {
            var panel = World.Make<MainDialoguePanel>(p =>
            {
                p.gameObject.tag = SequencerTags.MAIN_DIALOGUE_TAG;
                p.Set("successDisplayer", Displayer()).Set("failureDisplayer", Displayer())
                    .Set("skipDialogueButton", World.Make<SkipDialogueButton>(b => b.Set("canvasGroup", b.gameObject.AddComponent<CanvasGroup>())))
                    .Set("openLogButtonShowController", World.Make<ShowOnConversationStart>(s => s.Set("canvasGroup", s.gameObject.AddComponent<CanvasGroup>())));
                p.gameObject.AddComponent<DialogueJukebox>().Set("battleMusic", battle).Set("titlesMusic", titles);
            });
            // The skip button starts inactive, so an active button afterwards can only come from
            // AllowSkipping.
            panel.SkipDialogueButton.gameObject.SetActive(false);
            window = panel;
            return panel;
        }

        [Fact]
        public void ALinesSequenceDrivesTheDialogueWindow()
        {
            var music = World.Make<AudioSource>();
            AudioPlayerLocator.ProvideMusicPlayer(new AudioPlayer(music, "musicVolume", true));
            // These clips serve only as identities, checked with Assert.Same.
            var battle = new AudioClip();
            var panel = MakeDialogueWindow(battle, new AudioClip());

            // Four commands run in one sequence, separated by semicolons; a single frame is enough
            // for all of them.
            DialogueManager.PlaySequence("CheckOutcome(success, Strength); AllowSkipping(); DisableLogButton(); ActionMusic()");
            Frames.Step();

            Assert.Equal("Strength", ((Text)panel.SuccessDisplayer.Get("txtOutcome")).text);
            // The ?? treats null text as empty: the failure displayer must stay untouched.
            Assert.Equal(string.Empty, ((Text)panel.FailureDisplayer.Get("txtOutcome")).text ?? string.Empty);
            Assert.True(panel.SkipDialogueButton.gameObject.activeSelf);
            // After DisableLogButton, the log button's canvas group is fully transparent.
            Assert.Equal(0f, ((CanvasGroup)panel.OpenLogButtonShowController.Get("canvasGroup")).alpha);
            Assert.Same(battle, music.clip);
            Assert.True(music.isPlaying);
            // No GameObject named "Sequencer: CheckOutcome" remains after the frame.
            Assert.Null(GameObject.Find("Sequencer: CheckOutcome"));
        }

        [Fact]
        public void ChangeSceneCommandLoadsTheScene()
        {
            var (loader, _, flagger) = SceneChangeTests.MakeManagement();

            DialogueManager.PlaySequence("ChangeScene(Camp)");
            Frames.Step();
            // The wait lasts until the load ends and input comes back.
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            Assert.Equal("Camp", loader.GetActiveSecondaryScene().name);
        }

        [Fact]
        public void AConversationStopsTheSceneUIAndBackToPreviousContextResumesAndSavesIt()
        {
            // This class has no data folder of its own, and this test saves a game, so a temporary
            // one is opened just for it.
            using (Stage.TempData())
            {
                var player = GamePersistenceTests.Player(100);
                var (persistence, flagger) = GamePersistenceTests.MakeGamePersistence(player, GamePersistenceTests.FileSerializer());
                SceneChangeTests.LoadAndWait("Lull", flagger);
                var sceneUI = World.Make<SecondarySceneUIController>();
                var listener = World.Make<DialogueManagerConversationListener>();
                Frames.Step();

                // The listener's OnConversationStart handler is called directly, with a null
                // Transform argument.
                Stage.Send(listener, "OnConversationStart", (Transform)null);
                Assert.False(sceneUI.gameObject.activeSelf);
                DialogueManager.PlaySequence("BackToPreviousContext()");
                Frames.Step();

                Assert.True(sceneUI.gameObject.activeSelf);
                // BackToPreviousContext both reactivates the scene UI and writes a save.
                Assert.True(persistence.HasSavedGame);
            }
        }

        [Theory]
        [InlineData("CARTHAGO_NOVA", nameof(INarrationReporter.CarthagoNova))]
        [InlineData("CONSUL", nameof(INarrationReporter.Consul))]
        public void SignalEvtReportsTheFeatOfThePlayer(string feat, string reportedEvent)
        {
            var player = GamePersistenceTests.Player(100);
            int reported = 0;
            // Reflection attaches a handler to the event named by reportedEvent, so one method
            // covers every feat; nameof keeps the event names checked at compile time.
            typeof(INarrationReporter).GetEvent(reportedEvent).AddEventHandler(player.NarrationReporter, new EventHandler((s, e) => reported++));

            DialogueManager.PlaySequence("SignalEvt(" + feat + ")");
            Frames.Step();

            // Exactly one report: the signal must not fire twice.
            Assert.Equal(1, reported);
        }

        [Fact]
        public void TitlesMusicCommandPlaysTheTitlesMusic()
        {
            var music = World.Make<AudioSource>();
            AudioPlayerLocator.ProvideMusicPlayer(new AudioPlayer(music, "musicVolume", true));
            var titles = new AudioClip();
            MakeDialogueWindow(new AudioClip(), titles);

            DialogueManager.PlaySequence("TitlesMusic()");
            Frames.Step();

            Assert.Same(titles, music.clip);
        }

        [Fact]
        public void LaunchingACombatOfACampaignWithoutItsBundleFails()
        {
            using (Stage.TempData())
            {
                var loader = World.Make<AssetBundleCombatLoader>(l => l.Set("combatAssetBundleMainName", "combats"));
                CombatLoaderLocator.ProvideCombatLoader(loader);

                // A campaign with no bundle makes LoadCombat throw a UnityException whose message
                // names the campaign.
                var error = Assert.Throws<UnityException>(() => CombatLoaderLocator.CombatLoader.LoadCombat("nowhere", "ambush"));
                Assert.Contains("nowhere", error.Message);
            }
        }

        /// <summary>
        /// An argument of "none" and no argument at all must both leave the displayers empty.
        /// </summary>
        [Theory]
        [InlineData("CheckOutcome(none)")]
        [InlineData("CheckOutcome()")]
        public void CheckOutcomeWithoutAnOutcomeShowsNothing(string sequence)
        {
            var panel = MakeDialogueWindow(new AudioClip(), new AudioClip());

            DialogueManager.PlaySequence(sequence);
            Frames.Step();

            Assert.True(string.IsNullOrEmpty(((Text)panel.SuccessDisplayer.Get("txtOutcome")).text));
            Assert.True(string.IsNullOrEmpty(((Text)panel.FailureDisplayer.Get("txtOutcome")).text));
        }
    }
}
