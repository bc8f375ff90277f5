using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Dorvevan.Common.UI;
using Dorvevan.Tests.Characters;
using Xunit;

namespace Dorvevan.Tests.Management
{
    // Scene objects of the management jobs, their fields set before they wake, as a scene loads them.
    internal static class Stage
    {
        // A component on a child of the parent's GameObject, as part of the same prefab.
        public static T Child<T>(Component parent) where T : Component
        {
            // The GameObject is named after the component's type.
            var component = new GameObject(typeof(T).Name).AddComponent<T>();
            // With false, the child keeps its local position rather than its world one.
            component.transform.SetParent(parent.transform, false);
            return component;
        }

        // A fresh first scene, active, for the objects made next: as in the game, the scenes that the level loader
        // loads and unloads come above it and it stays.
        public static void OpenManagementScene()
        {
            SceneManager.LoadScene("Management", LoadSceneMode.Additive);
            // The scene just loaded is the last in the list. Making it active puts new GameObjects
            // into it.
            SceneManager.SetActiveScene(SceneManager.GetSceneAt(SceneManager.sceneCount - 1));
        }

        public static PlainFader Fader() =>
            World.Make<PlainFader>(f => f.Set("fader", f.gameObject.AddComponent<CanvasGroup>()).Set("fadeDuration", 0.05f));

        // Points the persistent data folder (saves, player prefs) at a fresh temporary folder, removed on dispose.
        public static IDisposable TempData() => new TempDataFolder();

        private sealed class TempDataFolder : IDisposable
        {
            /// <summary>
            /// A new GUID for each folder, so no two instances share saves or prefs.
            /// </summary>
            private readonly string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorvevan-" + Guid.NewGuid().ToString("N"));

            public TempDataFolder() => Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", path);

            public void Dispose()
            {
                // The variable is cleared first, so the data path goes back to its default before
                // the folder is deleted.
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
                if (System.IO.Directory.Exists(path))
                {
                    // Recursive, so saves and prefs written inside go too.
                    System.IO.Directory.Delete(path, true);
                }
            }
        }

        // Calls a message handler as Unity would send it.
        public static void Send(UnityEngine.Object target, string message, params object[] arguments) =>
            target.GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                .Invoke(target, arguments.Length == 0 ? null : arguments);

        // Runs frames until done (as Unity would keep running them), failing if it never comes.
        public static void StepUntil(Func<bool> done, int maxFrames = 2000)
        {
            // The state is checked before each frame, so an already-done state runs no frame at
            // all. The cap is 2000 frames.
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frames.Step();
            }
            // Checked once more after the last frame, so a timeout fails with this message.
            Assert.True(done(), "the awaited state never came");
        }
    }
}
