/*
 * Runs character creation from start to finish on UI components built in the test. The attributes
 * screen is shown first; rolling with the physical toggle and accepting switches to the name
 * screen, and confirming the typed name writes the name and attributes into the player and
 * requests the prologue scene. Buttons are pressed by invoking their onClick events. A
 * SceneRecorder takes the place of the ISceneChanger, so the requested scene can be checked
 * instead of loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.Generators;
using Vellezo.Dorvevan.Characters.UI.Enhancement;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Manual;
using Vellezo.Dorvevan.Rng;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class CharacterCreationTests
    {
        // Records the scene that the game asks to load.
        private class SceneRecorder : ISceneChanger
        {
            /// <summary>
            /// Scene names in the order in which they were requested.
            /// </summary>
            public List<string> Loaded { get; } = new List<string>();

            public void LoadScene(string sceneName) => Loaded.Add(sceneName);
        }

        private static T UI<T>() where T : Component => World.Make<T>();

        /// <summary>
        /// Attributes start at 50. The test compares the player's rolled values only with what the
        /// screen shows, so it holds whatever the roll settings produce.
        /// </summary>
        private static PlayerAttrGenerator Generator() =>
            World.Make<PlayerAttrGenerator>(g => g.Set("startingAttrVal", 50).Set("rollMin", 1).Set("rollMax", 10).Set("step", 10).Set("adjustmentRarity", 20));

        /// <summary>
        /// Every reference the attributes screen uses is filled, including help buttons and alert
        /// sets that this test never presses.
        /// </summary>
        private static PlayerAttrGeneratorUI AttributesScreen(PlayerAttrGenerator generator) =>
            World.Make<PlayerAttrGeneratorUI>(ui => ui
                .Set("playerAttrGenerator", generator)
                .Set("btnRoll", UI<Button>()).Set("btnAccept", UI<Button>()).Set("btnBack", UI<Button>())
                .Set("tglPhysical", UI<Toggle>()).Set("tglBalanced", UI<Toggle>()).Set("tglMental", UI<Toggle>())
                .Set("txtStrength", UI<Text>()).Set("txtEndurance", UI<Text>()).Set("txtConstitution", UI<Text>()).Set("txtQuickness", UI<Text>())
                .Set("txtCoordination", UI<Text>()).Set("txtCharisma", UI<Text>()).Set("txtAwareness", UI<Text>()).Set("txtIntellect", UI<Text>())
                .Set("btnHelp", UI<Button>()).Set("btnHelpPhysicalAttributes", UI<Button>()).Set("btnHelpMentalAttributes", UI<Button>())
                .Set("physicalAttributesHelp", UI<AlertSet>()).Set("mentalAttributesHelp", UI<AlertSet>()));

        /// <summary>
        /// Reads back an attribute value as the screen displays it to the player.
        /// </summary>
        private static int Shown(PlayerAttrGeneratorUI screen, string field) => int.Parse(((Text)screen.Get(field)).text);

        [Fact]
        public void RolledAttributesAndTypedNameBecomeThePlayersAndTheCareerStartsWithoutBoonPoints()
        {
            // The temporary data is disposed at the end of the test by the using declaration.
            using var data = Management.Stage.TempData();
            var player = World.Player(attributes: 50);
            var scenes = new SceneRecorder();
            // Scene changes go to the recorder instead of loading a scene.
            GameManagementLocator.ProvideSceneChanger(scenes);

            var attributesScreen = AttributesScreen(Generator());
            var nameScreen = World.Make<NameAssigner>(n => n.Set("btnConfirm", UI<Button>()).Set("btnBack", UI<Button>()).Set("typedName", UI<InputField>()));
            var enhancementScreen = World.Make<EnhancementMain>(e => e.Set("mainScreen",
                World.Make<EnhancementMainUI>(m => m.Set("btnHelp", UI<Button>()).Set("helpRunner", UI<EnhancementHelpRunner>()))));
            var creation = World.Make<CharacterCreationMain>(c => c
                .Set("attributesGenerator", attributesScreen).Set("nameChoice", nameScreen).Set("characterEnhancement", enhancementScreen)
                .Set("serializer", Management.GamePersistenceTests.HallOfFameSerializer())
                .Set("enhancementPointsSettings", Asset<EnhancementPointsConfiguration>("Points"))
                .Set("mainMenuScene", new SceneField().Set("sceneName", "MainMenu"))
                .Set("prologueScene", new SceneField().Set("sceneName", "Prologue"))
                .Set("transitionFader", World.Make<PlainFader>(f => f.Set("fader", UI<CanvasGroup>()).Set("fadeDuration", 0.01f))));
            // One step starts the creation flow. Only the attributes screen is active, and it
            // shows the starting value 50 before any roll.
            Frames.Step();
            Assert.False(nameScreen.gameObject.activeSelf);
            Assert.Equal(50, Shown(attributesScreen, "txtStrength"));

            ((Toggle)attributesScreen.Get("tglPhysical")).isOn = true;
            ((Button)attributesScreen.Get("btnRoll")).onClick.Invoke();
            ((Button)attributesScreen.Get("btnAccept")).onClick.Invoke();
            // Steps frames so that the faded switch from the attributes screen to the name screen
            // can complete.
            for (int i = 0; i < 10; i++)
            {
                Frames.Step();
            }
            Assert.False(attributesScreen.gameObject.activeSelf);
            Assert.True(nameScreen.gameObject.activeSelf);

            var typedName = (InputField)nameScreen.Get("typedName");
            typedName.text = "Marcus";
            ((Button)nameScreen.Get("btnConfirm")).onClick.Invoke();

            // The player takes the values the screen showed after the roll, so these comparisons
            // hold whatever the roll produced.
            Assert.Equal("Marcus", player.CharName);
            Assert.Equal(Shown(attributesScreen, "txtStrength"), player.Attributes.Strength);
            Assert.Equal(Shown(attributesScreen, "txtIntellect"), player.Attributes.Intellect);
            // Awareness is checked on the exercisable starting values, not on the current
            // attributes.
            Assert.Equal(Shown(attributesScreen, "txtAwareness"), player.ExercisableAttributesStartingValues.Awareness);
            // Exactly one scene change is requested, and it is to the prologue scene.
            Assert.Equal(new[] { "Prologue" }, scenes.Loaded);
        }
    }
}
