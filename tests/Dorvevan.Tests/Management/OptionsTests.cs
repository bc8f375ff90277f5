/*
 * Tests of the option controls: the volume sliders, the combat speed slider, the vsync and
 * forced-keyboard toggles, the time scale slider, the language dropdown and the fullscreen slider.
 * Each control is made with World.Make and given one frame to start. The test then sets the UI
 * value directly and checks the effect on Unity's globals (AudioSource volume, QualitySettings,
 * Time, Screen, PlayerPrefs) and on the stored preference. Tests that change process-wide state
 * such as time scale, language or resolution set it back at their end. Each test has its own data
 * folder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Assets.Scripts.Options.UI;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Common.Graphics;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.Localization.UI;
using Vellezo.Dorvevan.Options;
using Vellezo.Dorvevan.Options.Audio;
using Vellezo.Dorvevan.Options.UI;
using Dorvevan.Tests.Characters;
using Xunit;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Management
{
    public class OptionsTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public void Dispose() => data.Dispose();

        [Fact]
        public void VolumeSlidersSetThePlayersVolumesAndKeepThem()
        {
            var sfxSource = World.Make<AudioSource>();
            var musicSource = World.Make<AudioSource>();
            // Set before the controller starts, so a slider reading 0.8 can only come from the
            // music player's current volume.
            musicSource.volume = 0.8f;
            // "sfxVolume" and "musicVolume" are the PlayerPrefs keys read back at the end of the
            // test.
            AudioPlayerLocator.ProvideSfxPlayer(new AudioPlayer(sfxSource, "sfxVolume", false));
            AudioPlayerLocator.ProvideMusicPlayer(new AudioPlayer(musicSource, "musicVolume", true));
            var sfxSlider = World.Make<VolumeSlider>();
            var musicSlider = World.Make<VolumeSlider>();
            World.Make<MainVolumeController>(c => c.Set("sfxSlider", sfxSlider).Set("musicSlider", musicSlider));
            // One frame lets the controller fill the sliders from the players.
            Frames.Step();
            Assert.Equal(0.8f, musicSlider.GetComponent<Slider>().value);

            // Assigning Slider.value fires onValueChanged at once, so the asserts that follow need
            // no frame step.
            sfxSlider.GetComponent<Slider>().value = 0.25f;
            musicSlider.GetComponent<Slider>().value = 0.5f;

            Assert.Equal(0.25f, sfxSource.volume);
            Assert.Equal(0.5f, musicSource.volume);
            Assert.Equal(0.25f, PlayerPrefs.GetFloat("sfxVolume"));
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("musicVolume"));
        }

        [Theory]
        [InlineData(1f, 2f)]
        [InlineData(0f, 0.5f)]
        [InlineData(0.3f, 1f)]
        public void CombatSpeedSliderStoresTheChosenSpeed(float position, float expectedSpeed)
        {
            // The chosen speed is stored under the "combat.speed" preference name.
            var options = Items.Asset<PrefCombatOptionsWrapper>().Set("combatSpeedOptionName", "combat.speed");
            float announced = 0f;
            options.CombatSpeedChanged += (s, speed) => announced = speed;
            // Speeds run from 0.5 through 1 to 2; the theory cases pin position 0 to the minimum,
            // position 1 to the maximum, and position 0.3 to the normal speed of 1.
            var slider = World.Make<CombatSpeedSlider>(c => c.Set("minSpeed", 0.5f).Set("normalSpeed", 1f).Set("maxSpeed", 2f)
                .Set("combatOptionsWrapper", options)).GetComponent<Slider>();
            // The slider opens at the middle position.
            Assert.Equal(0.5f, slider.normalizedValue);

            slider.normalizedValue = position;

            Assert.Equal(expectedSpeed, options.CurrentCombatSpeed);
            // The CombatSpeedChanged event must announce the same value that is stored.
            Assert.Equal(expectedSpeed, announced);
            // Read again through the interface, so both views of the options agree.
            Assert.Equal(expectedSpeed, ((ICombatOptionsWrapper)options).CurrentCombatSpeed);
        }

        [Fact]
        public void DisplayAndInputTogglesApplyAndKeepTheirSetting()
        {
            var vsync = World.Make<ToggleVSync>(t => t.Set("vsyncOptionName", "vsync"));
            var keyboard = World.Make<ForceKeyboardToggle>();
            var timeScale = World.Make<TimeScaleSlider>();
            Frames.Step();
            // These are the starting states: vsync on, keyboard forcing off.
            Assert.True(vsync.GetComponent<Toggle>().isOn);
            Assert.False(keyboard.GetComponent<Toggle>().isOn);

            vsync.GetComponent<Toggle>().isOn = false;
            keyboard.GetComponent<Toggle>().isOn = true;
            timeScale.GetComponent<Slider>().value = 0.5f;

            Assert.Equal(0, QualitySettings.vSyncCount);
            // The default of 1 passed here means a result of 0 can only come from a stored 0.
            Assert.Equal(0, PlayerPrefs.GetInt("vsync", 1));
            // at the next start the saved choice is applied, not only shown
            QualitySettings.vSyncCount = 1;
            // A second toggle stands for the next start; vSyncCount was forced to 1 above, so 0
            // afterwards proves the stored value was applied.
            var vsyncNextStart = World.Make<ToggleVSync>(t => t.Set("vsyncOptionName", "vsync"));
            Frames.Step();
            Assert.False(vsyncNextStart.GetComponent<Toggle>().isOn);
            Assert.Equal(0, QualitySettings.vSyncCount);
            // The toggle's choice is read back through the static PrefInputOptionsWrapper.
            Assert.True(PrefInputOptionsWrapper.IsForceKeyboardEnabled());
            Assert.Equal(0.5f, Time.timeScale);
            // Time.timeScale is process-wide, so it is reset after the check.
            Time.timeScale = 1f;
        }

        [Fact]
        public void LanguageAndScreenModeControlsApplyTheChoice()
        {
            Dorvevan.Tests.Characters.World.ProvideLocalizer();
            // English is set first so that the dropdown's starting index is 0.
            PixelCrushers.DialogueSystem.DialogueManager.SetLanguage("en");
            // The order of the list fixes the indexes: 0 is "en" and 1 is "es".
            var languages = World.Make<LocalizationSelectionDropdown>(d => d.Set("languages", new List<Language>
            {
                new Language().Set("code", "en").Set("name", "English"), new Language().Set("code", "es").Set("name", "Español")
            }));
            Screen.fullScreen = true;
            // Windowed mode defaults to 1280x720 and fullscreen to 1920x1080, with 400 as the
            // smallest windowed dimension.
            var fullscreen = World.Make<FullscreenSlider>(f => f.Set("fullscreenSetter", World.Make<FullscreenSetter>(s => s
                .Set("defaultWindowedWidth", 1280).Set("defaultWindowedHeight", 720).Set("defaultFullWidth", 1920)
                .Set("defaultFullHeight", 1080).Set("minWindowedDimension", 400)))).GetComponent<Slider>();
            // With maxValue 1, the value 0 used below is the windowed end of the slider.
            fullscreen.maxValue = 1f;
            Frames.Step();
            Assert.Equal(0, languages.GetComponent<Dropdown>().value);

            languages.GetComponent<Dropdown>().value = 1;
            fullscreen.value = 0f;

            Assert.Equal("es", PixelCrushers.DialogueSystem.Localization.Language);
            Assert.False(Screen.fullScreen);
            // 720 is the defaultWindowedHeight given to the setter.
            Assert.Equal(720, Screen.height);
            // The language and the resolution are process-wide, so both are restored.
            PixelCrushers.DialogueSystem.DialogueManager.SetLanguage("en");
            Screen.SetResolution(1920, 1080, true);
        }
    }
}
