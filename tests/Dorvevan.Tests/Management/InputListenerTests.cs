/*
 * Tests how key presses reach buttons through InputListenerTracker. The most recently opened
 * listener takes the keys and gives them back to the previous one when it is deactivated; keys are
 * ignored while a scene loads and on a non-interactable button; hotkeys click their button and an
 * executor trigger runs its command. Each test first provides a tracker built on the flagger from
 * SceneChangeTests.MakeManagement.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Interface.UInput.Executors;
using Vellezo.Dorvevan.Options;
using Dorvevan.Tests.Characters;
using Xunit;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Management
{
    public class InputListenerTests
    {
        public InputListenerTests() => Stage.OpenManagementScene();

        /// <summary>
        /// Holds the key down for exactly one frame and counts the button's clicks; the key and all
        /// click listeners are cleared afterwards, so the next call starts clean.
        /// </summary>
        private static int Press(KeyCode key, Button button)
        {
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            Input.keysDown.Add(key);
            Frames.Step();
            Input.keysDown.Clear();
            button.onClick.RemoveAllListeners();
            return clicks;
        }

        /// <summary>
        /// A listener with a button bound to the confirm key trigger; two frames are stepped before
        /// the panel is returned.
        /// </summary>
        private static (InputListener listener, Button button) MakePanel()
        {
            var listener = World.Make<InputListener>();
            var button = World.Make<Button>();
            World.Make<ConfirmButtonKeyTrigger>(t => t.Set("listener", listener).Set("confirmButton", button));
            Frames.Step(2);
            return (listener, button);
        }

        [Fact]
        public void TheLastOpenedListenerTakesTheKeysAndGivesThemBackWhenClosed()
        {
            var (_, _, flagger) = SceneChangeTests.MakeManagement();
            InputListenerTrackerLocator.ProvideTracker(new InputListenerTracker(flagger));
            var (_, mainButton) = MakePanel();
            Assert.Equal(1, Press(KeyCode.Return, mainButton));

            var (popup, popupButton) = MakePanel();
            // The popup, opened later, now takes Return and the main button gets nothing.
            Assert.Equal(0, Press(KeyCode.Return, mainButton));
            Assert.Equal(1, Press(KeyCode.Return, popupButton));

            // Deactivating the popup and stepping a frame hands the keys back to the main panel.
            popup.gameObject.SetActive(false);
            Frames.Step();
            Assert.Equal(1, Press(KeyCode.Return, mainButton));
        }

        [Fact]
        public void KeysAreIgnoredWhileLoadingAndOnANonInteractableButton()
        {
            var (_, _, flagger) = SceneChangeTests.MakeManagement();
            InputListenerTrackerLocator.ProvideTracker(new InputListenerTracker(flagger));
            var (_, button) = MakePanel();

            Vellezo.Dorvevan.Management.GameManagementLocator.SceneChanger.LoadScene("Lull");
            Frames.Step();
            // One frame into the scene load, input is disabled and Return clicks nothing; the test
            // then waits for loading to finish.
            Assert.Equal(0, Press(KeyCode.Return, button));
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            // A non-interactable button is not clicked; once interactable again it takes the
            // press.
            button.interactable = false;
            Assert.Equal(0, Press(KeyCode.Return, button));
            button.interactable = true;
            Assert.Equal(1, Press(KeyCode.Return, button));
        }

        [Fact]
        public void HotkeysPressTheirButtonOrExecuteTheirCommand()
        {
            var (_, _, flagger) = SceneChangeTests.MakeManagement();
            InputListenerTrackerLocator.ProvideTracker(new InputListenerTracker(flagger));
            var listener = World.Make<InputListener>();
            var button = World.Make<Button>();
            var hotkey = Items.Asset<Hotkey>().Set("associatedKeyCode", KeyCode.C).Set("symbol", "C");
            var hotkeyTrigger = World.Make<HotkeyButtonKeyTrigger>(t => t.Set("listener", listener).Set("hotkey", hotkey).Set("button", button));
            // A unique name, so the GameObject.Find for its clone cannot match an options object
            // left by another test.
            var optionsPrefab = World.Make<OptionsMain>(o => o.name = "Options" + System.Guid.NewGuid().ToString("N"));
            World.Make<ExecutorKeyTrigger>(t =>
            {
                t.gameObject.AddComponent<OpenOptionsCommand>().Set("optionsPrefab", optionsPrefab);
                t.Set("listener", listener).Set("associatedKeyCode", KeyCode.Escape);
            });
            Frames.Step(2);

            Assert.Equal("C", hotkeyTrigger.HotkeySymbol);
            Assert.Equal(1, Press(KeyCode.C, button));
            // Pressing C clicks the hotkey's button and opens no options screen.
            Assert.Null(GameObject.Find(optionsPrefab.name + "(Clone)"));
            Press(KeyCode.Escape, button);
            // Escape runs OpenOptionsCommand, which instantiates the options prefab; the button's
            // click count is not checked for this press.
            Assert.NotNull(GameObject.Find(optionsPrefab.name + "(Clone)"));
        }
    }
}
