/*
 * Starts a new game from the shipped start data and fights its battle to check how the combat
 * screens behave. Each test makes its own StartTests, which lays out the data folders and removes
 * them in Dispose. FightShippedBattle gets a stop condition and an action to repeat. The tests
 * check the mood cost of a fully defensive attitude, that the tutorial shows only at the first
 * choice, and that a touch device gets the translated touch text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.UI.Tutorial;
using Vellezo.Dorvevan.Interface.Localization;
using Xunit;
using static Dorvevan.Tests.Startup.StartTests;

namespace Dorvevan.Tests.Startup
{
    public class CombatScreensTests : IDisposable
    {
        // the start's data folders, as the start's tests lay them
        private readonly StartTests start = new StartTests();

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so every test
        /// starts from fresh data.
        /// </summary>
        public void Dispose() => start.Dispose();

        [Fact]
        public void ThePlayerAtTheMostDefensiveAttitudeLosesMoodForHisWimpinessInTheShippedBattle()
        {
            var player = NewGame(StartGame());

            // he slides his attitude to the most defensive, then fights until his mood changes
            var slider = (Slider)((FighterPlacement)TheCombatUI().Get("playerUI")).GetComponent<PlayerContainer>().Get("attitudeSlider").Get("slider");
            // The fight runs until mood leaves its starting 50, with the slider pushed to -0.5
            // throughout.
            FightShippedBattle(() => player.Stats.Mood != 50, () => slider.value = -0.5f);

            Assert.Equal(-0.5f, player.Stats.Attitude);
            // Mood drops from 50 to 45.
            Assert.Equal(45, player.Stats.Mood);
        }

        [Fact]
        public void TheTutorialShowsAtTheFirstChoiceUntilClosedAndNotAtTheNext()
        {
            NewGame(StartGame());
            var tutorial = TheCombatUI().GetComponentsInChildren<CombatTutorial>(true).Single();
            var pages = new List<string>();
            int choices = 0;
            // Every PreparedForAction event counts as one choice, and the fight stops after three.
            TheCombatUI().PreparedForAction += (s, e) => choices++;

            // the player closes the tutorial each time it shows, through his first three choices
            FightShippedBattle(() => choices >= 3, () =>
            {
                // A page is recorded only while the tutorial object is active, which captures each
                // time it shows.
                if (tutorial.gameObject.activeSelf)
                {
                    pages.Add(tutorial.GetComponentInChildren<TutorialPage>().GetComponentInChildren<Text>().text);
                    ((Button)tutorial.Get("btnClose")).onClick.Invoke();
                }
            });

            // Exactly one recorded page means the tutorial appeared at the first choice and not at
            // the next two.
            Assert.Equal(new[] { "TUTORIAL_ACTIONS" }, pages);
        }

        [Fact]
        public void OnATouchDeviceTheTutorialPageShowsItsTranslatedTouchText()
        {
            NewGame(StartGame());
            var tutorial = TheCombatUI().GetComponentsInChildren<CombatTutorial>(true).Single();
            var page = ((TutorialPage[])tutorial.Get("pagePrefabs"))[0];
            page.Set("touchAlternatives", new List<TouchTextAlternative> { page.gameObject.AddComponent<TouchTextAlternative>()
                .Set("txtWithAlternative", page.GetComponentsInChildren<Text>(true).Single()).Set("alternateTextLocKey", "TUTORIAL_ACTIONS_TOUCH") });
            // The new key is added straight into the localizer's field list so the touch
            // alternative can be translated to a known text.
            var texts = (List<TextTable.Field>)GameObject.Find("GameManagement").GetComponent<DsLocalizer>().Get("localizedText").Get("fields");
            texts.Add(new TextTable.Field { fieldName = "TUTORIAL_ACTIONS_TOUCH", texts = { "Tap an action to take it" } });
            string shown = null;

            // touchSupported is a static flag, so the finally block resets it to keep later tests
            // off a touch device.
            Input.touchSupported = true;
            try
            {
                // The null-conditional keeps shown null until a tutorial page exists, and the
                // fight runs until it appears.
                FightShippedBattle(() => shown != null, () => shown = tutorial.GetComponentInChildren<TutorialPage>()?.GetComponentInChildren<Text>().text);
            }
            finally
            {
                Input.touchSupported = false;
            }

            Assert.Equal("Tap an action to take it", shown);
        }
    }
}
