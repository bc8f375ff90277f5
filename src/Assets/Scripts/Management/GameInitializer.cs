/*
 * Sets up the game's shared services in Awake. It first sets log filtering, restores a saved UI
 * language and point-filters the font texture. It then builds the item and decoration databases
 * from their asset bundle configurations and gives them to persistence and the Lua inventory
 * functions, and prepares the save structure. Finally it publishes the player, scene changer,
 * persistence, context overseer, random generator, combat loader, input tracker and audio players
 * through static locators. Until this Awake has run, those locator properties return null, and so
 * does anything reading them.
 */
using System;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations.Database;
using Vellezo.Dorvevan.Characters.LuaFunctions;
using Vellezo.Dorvevan.Dialogue.Persistence;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Management.CombatLoading;
using Vellezo.Dorvevan.Management.LevelLoading;
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Audio;
namespace Vellezo.Dorvevan.Management
{
    class GameInitializer : MonoBehaviour
    {
        [SerializeField]
        PlayerCharacter player;

        [SerializeField]
        SceneChanger sceneChanger;

        [SerializeField]
        GamePersistence gamePersistence;

        [SerializeField]
        AssetBundleCombatLoader combatLoader;

        [SerializeField]
        AssetBundeItemsConfiguration assetBundleItemsConfiguration;

        [SerializeField]
        AssetBundleDecorationsConfiguration assetBundleDecorationsConfiguration;

        [Space(10)]
        [Header("Lua functions requiring initialization")]
        [SerializeField]
        LuaInventory luaInventoryFunctions;

        [Header("Sounds")]
        [SerializeField]
        AudioSource soundEffectsSource;
        [SerializeField]
        AudioSource musicSource;        
        [SerializeField]
        string soundEffectsPlayerName;
        [SerializeField]
        string musicPlayerName;

        [Header("Input")]
        [SerializeField]
        [Tooltip("Sets a flag indicating whether input must be ignored, based on the current loading status")]
        InputDisablingFlaggerOnLoad inputDisablingFlaggerOnLoad;

        [Header("Font")]
        [SerializeField]
        Font font;

        [Header("Localization")]
        [SerializeField]
        DsLocalizer localizer;

        [SerializeField]
        PixelCrushers.UILocalizationManager uiLocalizationManager;

        private void Awake()
        {
            SetLoggingOptions();
            // The saved language is applied before any other setup, while the localization
            // manager's current language can still be changed before anything uses it.
            SetLanguage();

            SetFontsFilterMode();

            // order matters! if no DB is passed after loading for this classes, they won't work.
            AssetBundleItemsDBFactory itemsDBFactory = new AssetBundleItemsDBFactory(assetBundleItemsConfiguration);
            var itemsDB = itemsDBFactory.MakeItemsDatabase();
            // The same items database object goes to both persistence and the Lua inventory
            // functions, so both look items up in one place.
            gamePersistence.InitItemsDatabase(itemsDB);

            luaInventoryFunctions.RegisterItemDatabase(itemsDB);

            AssetBundleDecorationsDBFactory decorationsConfigurationFactory = new AssetBundleDecorationsDBFactory(assetBundleDecorationsConfiguration);
            // The decorations database is built and handed over in one step; unlike the items
            // database, nothing else in this method uses it.
            gamePersistence.InitDecorationsDatabase(decorationsConfigurationFactory.MakeDatabase());

            // not strictly god-object related, but needed by the Dialogue database to work properly
            gamePersistence.InitDialogueDataWrapper(new DialogueSystemDataWrapper());

            // this must be run once, early on
            gamePersistence.CreateSaveStructureIfNotExists();

            TranslationLocator.Provide(localizer);

            PlayerLocator.ProvidePlayer(player);
            GameManagementLocator.ProvideSceneChanger(sceneChanger);
            GameManagementLocator.ProvideGamePersistence(gamePersistence);
            // The overseer subscribes to the dialogue conversation-start event in its constructor,
            // so creating it here is what starts that listening.
            GameManagementLocator.ProvideGameContextOverseer(new GameContextOverseer());
            RandomLocator.ProvideRandomGenerator(new UnityRandom());
            CombatLoaderLocator.ProvideCombatLoader(combatLoader);
            // The tracker gets the load flagger, whose IsInputDisabled stays true while more
            // started-loading events than finished-loading events have been counted.
            InputListenerTrackerLocator.ProvideTracker(new InputListenerTracker(inputDisablingFlaggerOnLoad));

            // Audio is set up last, after all other services have been published.
            InitAudio();
        }

        private void SetFontsFilterMode()
        {
            // Point filtering makes the font texture sample its nearest pixel instead of blending
            // neighbours when scaled. It changes the texture on the font's material, not a
            // per-text copy.
            font.material.mainTexture.filterMode = FilterMode.Point;
        }

        private void SetLoggingOptions()
        {
            // Debug builds keep ordinary log messages; other builds filter logging down to errors.
            if (Debug.isDebugBuild)
                Debug.unityLogger.filterLogType = LogType.Log;
            else
                Debug.unityLogger.filterLogType = LogType.Error;
        }

        void InitAudio()
        {
            // this should really be some kind of enum or something, but hey,
            // I'm hackin' here
            IAudioPlayer sfxAudioPlayer = new AudioPlayer(soundEffectsSource, soundEffectsPlayerName, false);
            // The player name strings also act as the PlayerPrefs keys for each player's saved
            // volume, read back in InitVolume.
            IAudioPlayer musicAudioPlayer = new AudioPlayer(musicSource, musicPlayerName, true);

            // this is also going to be handled in gameinitializer (not forgetting on the settings menu as well)
            InitVolume(sfxAudioPlayer, soundEffectsPlayerName);
            InitVolume(musicAudioPlayer, musicPlayerName);

            // The players are published only after their saved volumes are applied, so later users
            // see the stored volume from the start.
            AudioPlayerLocator.ProvideSfxPlayer(sfxAudioPlayer);
            AudioPlayerLocator.ProvideMusicPlayer(musicAudioPlayer);
        }

        /// <summary>
        /// The volume changes only when a value was saved under the player's name; otherwise the
        /// player keeps the volume it was created with.
        /// </summary>
        void InitVolume(IAudioPlayer audioPlayer, string audioPlayerName)
        {
            // if we find a volume saved to the playerprefs, init the player's volume
            if (PlayerPrefs.HasKey(audioPlayerName))
            {
                audioPlayer.SetVolume(PlayerPrefs.GetFloat(audioPlayerName));
            }
        }

        void SetLanguage()
        {
            // before activating all those localizations, we check whether the user had a language saved, if
            // so, we hack the current language before activating anything
            if (!String.IsNullOrEmpty(uiLocalizationManager.currentLanguagePlayerPrefsKey) && PlayerPrefs.HasKey(uiLocalizationManager.currentLanguagePlayerPrefsKey))
            {
                uiLocalizationManager.currentLanguage = PlayerPrefs.GetString(uiLocalizationManager.currentLanguagePlayerPrefsKey);
            }
        }
                
        private void OnValidate()
        {
        }
    }
}
