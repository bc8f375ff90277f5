using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.LevelLoading;
using Dorvevan.Tests.Characters;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Combat
{
    // Scene objects of the combat jobs, their fields set before they wake, as a scene loads them.
    internal static class Scene
    {
        // A component of a type the game keeps to itself, its fields set before it wakes.
        public static Component Make(Type type, Action<Component> fill = null)
        {
            var go = new GameObject(type.Name);
            // Unity holds Awake and OnEnable on an inactive GameObject, so the fields are filled
            // before the component wakes.
            go.SetActive(false);
            var component = go.AddComponent(type);
            fill?.Invoke(component);
            go.SetActive(true);
            return component;
        }

        // A component added to a scene object, its fields set before it wakes.
        public static T Attach<T>(GameObject go, Action<T> fill) where T : Component
        {
            // The object always ends active, even if it was inactive before the call.
            go.SetActive(false);
            var component = go.AddComponent<T>();
            fill(component);
            go.SetActive(true);
            return component;
        }

        // A part of the first scene, built as the first scene builds it under its root, with its prefabs asleep, then woken.
        public static T FromFirstScene<T>(Func<GameObject, GameObject, T> build)
        {
            var root = new GameObject("FirstScene");
            // The root stays inactive while the part is built. The prefabs child has its own
            // inactive flag, so it stays asleep after the root wakes.
            root.SetActive(false);
            var prefabs = new GameObject("Prefabs");
            prefabs.transform.SetParent(root.transform);
            prefabs.SetActive(false);
            var part = build(root, prefabs);
            // Woken only once the part is built, as the scene wakes after loading.
            Vellezo.Dorvevan.Host.FirstScene.Wake(root);
            return part;
        }

        // A plain control (Text, Button, CanvasGroup...) on its own GameObject.
        public static T Ui<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

        // A scene object's transform (a RectTransform), as the parent of instantiated controls.
        public static RectTransform Container() => (RectTransform)new GameObject("Container").transform;

        // Fills every serialized Text or Button field of a control left empty, as the designer links them.
        public static T WithControls<T>(this T component) where T : Component
        {
            // Stops at MonoBehaviour so Unity's own fields are never touched. DeclaredOnly on each
            // level reaches private fields of base classes and visits each field once.
            for (var t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // Only fields still null are filled, so controls already linked are kept.
                    if ((field.FieldType == typeof(Text) || field.FieldType == typeof(Button)) && field.GetValue(component) == null)
                    {
                        // Each control gets its own unparented GameObject, named after the field.
                        field.SetValue(component, new GameObject(field.Name).AddComponent(field.FieldType));
                    }
                }
            }
            return component;
        }

        // An asset filled in as the designers fill it.
        public static T Asset<T>(Action<T> fill) where T : ScriptableObject
        {
            var asset = Items.Asset<T>();
            fill(asset);
            return asset;
        }

        // The localizer the game's locator holds (the locator is internal to the game).
        public static ILocalizer Translator() =>
            (ILocalizer)typeof(ILocalizer).Assembly.GetType("Vellezo.Dorvevan.Interface.Localization.TranslationLocator")
                .GetProperty("Translator", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);

        // The input listeners' tracker, provided as the game's management provides it.
        public static void ProvideInputTracker()
        {
            var firstLoader = new GameObject("FirstSceneLoader");
            // Inactive so the FirstSceneLoader added to it does not wake.
            firstLoader.SetActive(false);
            var flagger = World.Make<InputDisablingFlaggerOnLoad>(f => f
                .Set("sceneChangerLoadOperator", World.Make<SceneChangeLoadOperator>(o => o.Set("fader", Management.Stage.Fader())))
                .Set("savedLoadOperator", World.Make<SavedGameLoadOperator>())
                .Set("firstSceneLoadOperator", firstLoader.AddComponent<FirstSceneLoader>()));
            InputListenerTrackerLocator.ProvideTracker(new InputListenerTracker(flagger));
        }
    }
}
