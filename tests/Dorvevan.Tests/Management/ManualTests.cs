/*
 * Tests of the in-game help: the equipment help runner, the introductory note that shows only
 * once, and the combat manual screens. Each test gets its own temporary data folder and subscribes
 * to the static AlertDispatcher.MessageDispatched event, so every alert raised during the test is
 * appended to alerts in order. The tests move time forward with Frames.Step and Stage.StepUntil.
 * They answer alerts by calling ActionOnContinue, then wait for the next alerts to appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dorvevan.Tests.Characters;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Manual;
using Vellezo.Dorvevan.Manual.Highlighters;
using Vellezo.Dorvevan.Management.Alerts;
using Xunit;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Management
{
    public class ManualTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the persistent data path is
        /// redirected before anything else in the test runs; Dispose releases it last.
        /// </summary>
        private readonly IDisposable data = Stage.TempData();
        private readonly List<AlertEventArgs> alerts = new List<AlertEventArgs>();

        public ManualTests()
        {
            World.ProvideLocalizer();
            // The event is static and outlives this instance, so the matching unsubscribe in
            // Dispose keeps a finished test's list from collecting later tests' alerts.
            AlertDispatcher.MessageDispatched += Collect;
        }

        public void Dispose()
        {
            AlertDispatcher.MessageDispatched -= Collect;
            data.Dispose();
        }

        private void Collect(object sender, AlertEventArgs alert) => alerts.Add(alert);

        /// <summary>
        /// One blink at a 0.01 s interval on a 0.05 s fader keeps each highlight short, well inside
        /// StepUntil's 2000-frame cap.
        /// </summary>
        private static HelpHighlighter Highlighter() =>
            World.Make<HelpHighlighter>(h => h.Set("fader", Stage.Fader()).Set("blinks", 1).Set("blinkInterval", 0.01f));

        [Fact]
        public void HelpRunnerHighlightsEachSectionUntilItsMessagesAreRead()
        {
            // Only the equipment highlighter is kept, because its fader's alpha is the visible
            // state checked below.
            var equipment = Highlighter();
            var runner = World.Make<EquipmentHelpRunner>(r => r.Set("eqHighlighter", equipment).Set("armorDataHighlighter", Highlighter())
                .Set("attackDataHighlighter", Highlighter()).Set("itemDetailsMessage", "help_item").Set("armorInitialMessage", "help_armor")
                .Set("armorCoverMessage", "help_cover").Set("handinessDataMessage", "help_handiness").Set("meleeDamageDataMessage", "help_melee")
                .Set("throwDamageDataMessage", "help_throw").Set("secondActionMessage", "help_second").Set("noActionMessage", "help_none"));

            runner.Run();
            Stage.StepUntil(() => alerts.Count == 1);
            // The extra ten frames, followed by Assert.Single, show that no second message appears
            // while the first is still unanswered.
            Frames.Step(10);
            Assert.Single(alerts);
            // The double Get reaches the CanvasGroup inside the PlainFader made by Stage.Fader;
            // alpha 1 means the equipment section is highlighted while its message is open.
            Assert.Equal(1f, ((CanvasGroup)equipment.Get("fader").Get("fader")).alpha);

            alerts[0].ActionOnContinue();
            // Answering the first message brings two more, the armor messages, for 3 in all;
            // answering those brings the remaining five, for 8.
            Stage.StepUntil(() => alerts.Count == 3);
            alerts[1].ActionOnContinue();
            alerts[2].ActionOnContinue();
            Stage.StepUntil(() => alerts.Count == 8);
            foreach (var alert in alerts.Skip(3))
            {
                alert.ActionOnContinue();
            }
            // The runner deactivates its own GameObject when it finishes, so this waits for that
            // rather than for a fixed number of frames.
            Stage.StepUntil(() => !runner.gameObject.activeSelf);

            Assert.Equal(new[] { "help_item", "help_armor", "help_cover", "help_handiness", "help_melee", "help_throw", "help_second", "help_none" },
                alerts.Select(a => a.Message));
            // Back to alpha 0: the equipment highlight has faded out once every message was read.
            Assert.Equal(0f, ((CanvasGroup)equipment.Get("fader").Get("fader")).alpha);
        }

        [Fact]
        public void IntroductoryNoteIsShownOnlyTheFirstTime()
        {
            // Two keys in one set; the note joins them with Environment.NewLine, as the final
            // assert expects.
            var note = Items.Asset<LocalizationKeySet>().Set("locKeys", new[] { "intro_1", "intro_2" });
            // Both launchers use the same preference name "intro.seen", and the preference is
            // stored in this test's temporary data folder.
            World.Make<IntroductoryNoteLauncher>(l => l.Set("preferenceName", "intro.seen").Set("fullNoteLocKeys", new List<LocalizationKeySet> { note }));
            Frames.Step();
            // The second launcher stands for a later start; because the first one recorded the
            // preference, alerts.Single shows it stays silent.
            World.Make<IntroductoryNoteLauncher>(l => l.Set("preferenceName", "intro.seen").Set("fullNoteLocKeys", new List<LocalizationKeySet> { note }));
            Frames.Step();

            Assert.Equal("intro_1" + Environment.NewLine + "intro_2", alerts.Single().Message);
        }

        [Fact]
        public void CombatManualOpensAndItsSectionsLeadBackToIt()
        {
            var launcher = Dorvevan.Tests.Combat.Scene.FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.CombatManual(root));
            var main = (CombatHelpMain)launcher.Get("mainHelp");
            // Single also asserts that the built manual has exactly one section.
            var section = ((CombatHelpSection[])main.Get("sections")).Single();

            launcher.GetComponent<Button>().onClick.Invoke();
            Assert.True(main.gameObject.activeSelf);
            // Opening a section hides the main help page.
            main.GetComponentInChildren<CombatHelpSectionButton>().GetComponent<Button>().onClick.Invoke();
            Assert.False(main.gameObject.activeSelf);
            // The section lists its action entries, and the attack entry's text carries the
            // HELP_ATTACK_SUCCESS key.
            Assert.Contains("HELP_ATTACK_SUCCESS", ((Text)section.GetComponentInChildren<CombatHelpActionEntry>().Get("txtActionEntry")).text);
            ((Button)section.Get("btnClose")).onClick.Invoke();

            // Closing the section hides it and shows the main page again.
            Assert.False(section.gameObject.activeSelf);
            Assert.True(main.gameObject.activeSelf);
        }
    }
}
