/*
 * Tests of the scene changer. Each test first opens a fresh Management scene. MakeManagement wires
 * a LevelLoader, a fading SceneChangeLoadOperator, a SceneChanger, and an
 * InputDisablingFlaggerOnLoad that watches three load operators, then registers the changer with
 * GameManagementLocator. LoadAndWait requests a scene, checks that input is disabled one frame
 * later, and waits until it is enabled again. SequencerCommandsTests reuses both helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.LevelLoading;
using Dorvevan.Tests.Characters;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class SceneChangeTests
    {
        public SceneChangeTests() => Stage.OpenManagementScene();

        internal static (LevelLoader loader, SceneChangeLoadOperator fadeOperator, InputDisablingFlaggerOnLoad flagger) MakeManagement()
        {
            var loader = World.Make<LevelLoader>();
            var fadeOperator = World.Make<SceneChangeLoadOperator>(o => o.Set("fader", Stage.Fader()));
            var changer = World.Make<SceneChanger>(c => c.Set("sceneChangeHelper", fadeOperator).Set("levelLoader", loader));
            // The FirstSceneLoader sits on an inactive object, so the flagger can reference it
            // while Unity runs none of its Awake or Start.
            var firstLoader = new GameObject("FirstSceneLoader");
            firstLoader.SetActive(false);
            var savedOperator = World.Make<SavedGameLoadOperator>();
            var flagger = World.Make<InputDisablingFlaggerOnLoad>(f => f.Set("sceneChangerLoadOperator", fadeOperator)
                .Set("savedLoadOperator", savedOperator).Set("firstSceneLoadOperator", firstLoader.AddComponent<FirstSceneLoader>()));
            GameManagementLocator.ProvideSceneChanger(changer);
            return (loader, fadeOperator, flagger);
        }

        internal static void LoadAndWait(string sceneName, InputDisablingFlaggerOnLoad flagger)
        {
            GameManagementLocator.SceneChanger.LoadScene(sceneName);
            Frames.Step();
            // One frame after the request the load is under way, and input must already be off.
            Assert.True(flagger.IsInputDisabled);
            Stage.StepUntil(() => !flagger.IsInputDisabled);
            Frames.Step();
        }

        [Fact]
        public void SceneChangerSwapsTheSecondarySceneBehindAFadeWithInputDisabled()
        {
            var (loader, fadeOperator, flagger) = MakeManagement();
            LoadAndWait("MainMenu", flagger);
            // This count is taken with one secondary scene loaded; the next load must replace it,
            // not add to it.
            int scenes = SceneManager.sceneCount;

            LoadAndWait("Lull", flagger);

            Assert.Equal("Lull", loader.GetActiveSecondaryScene().name);
            Assert.Equal("Lull", SceneManager.GetActiveScene().name);
            // The same count as before proves that MainMenu was unloaded when Lull came in.
            Assert.Equal(scenes, SceneManager.sceneCount);
            // The fade has ended fully transparent.
            Assert.Equal(0f, ((CanvasGroup)fadeOperator.Get("fader").Get("fader")).alpha);
        }

        [Fact]
        public void ALoadAskedWhileLoadingIsIgnored()
        {
            var (loader, _, flagger) = MakeManagement();

            GameManagementLocator.SceneChanger.LoadScene("Lull");
            // This second request arrives while Lull is still loading.
            GameManagementLocator.SceneChanger.LoadScene("Battle");
            // The wait ends once the loader reports a secondary scene name and input is back on.
            Stage.StepUntil(() => loader.GetActiveSecondaryScene().name != null && !flagger.IsInputDisabled);

            Assert.Equal("Lull", loader.GetActiveSecondaryScene().name);
        }
    }
}
