using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.LevelLoading;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class SceneChangeTests
    {
        private static (SceneChanger changer, LevelLoader loader, SceneChangeLoadOperator fadeOperator, InputDisablingFlaggerOnLoad flagger) MakeManagement(string startingScene)
        {
            var loader = Stage.Make<LevelLoader>();
            var fadeOperator = Stage.Make<SceneChangeLoadOperator>(o => o.Set("fader", Stage.Fader()));
            var changer = Stage.Make<SceneChanger>(c => c.Set("sceneChangeHelper", fadeOperator).Set("levelLoader", loader));
            var first = Stage.Make<FirstSceneLoader>(f => f.Set("levelLoader", loader).Set("fadeOperator", fadeOperator)
                .Set("startingScene", new SceneField().Set("sceneName", startingScene)));
            var savedOperator = Stage.Make<SavedGameLoadOperator>();
            var flagger = Stage.Make<InputDisablingFlaggerOnLoad>(f => f.Set("sceneChangerLoadOperator", fadeOperator)
                .Set("savedLoadOperator", savedOperator).Set("firstSceneLoadOperator", first));
            GameManagementLocator.ProvideSceneChanger(changer);
            return (changer, loader, fadeOperator, flagger);
        }

        [Fact]
        public void SceneChangerSwapsTheSecondarySceneBehindAFadeWithInputDisabled()
        {
            SceneManager.LoadScene("Management");
            var (changer, loader, fadeOperator, flagger) = MakeManagement("MainMenu");
            Stage.StepUntil(() => loader.GetActiveSecondaryScene().name == "MainMenu" && !flagger.IsInputDisabled);

            GameManagementLocator.SceneChanger.LoadScene("Lull");
            Frames.Step();
            Assert.True(flagger.IsInputDisabled);
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            Assert.Equal("Lull", loader.GetActiveSecondaryScene().name);
            Assert.Equal("Lull", SceneManager.GetActiveScene().name);
            Assert.Equal(2, SceneManager.sceneCount);
            Assert.Equal(0f, ((CanvasGroup)fadeOperator.Get("fader").Get("fader")).alpha);
        }

        [Fact]
        public void ALoadAskedWhileLoadingIsIgnored()
        {
            SceneManager.LoadScene("Management");
            var (changer, loader, _, flagger) = MakeManagement("MainMenu");
            Stage.StepUntil(() => !flagger.IsInputDisabled && loader.GetActiveSecondaryScene().name == "MainMenu");

            changer.LoadScene("Lull");
            changer.LoadScene("Battle");
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            Assert.Equal("Lull", loader.GetActiveSecondaryScene().name);
        }
    }
}
