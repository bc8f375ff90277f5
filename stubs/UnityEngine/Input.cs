// Stand-in for the Unity engine: UnityEngine.Input and KeyCode (only what the game calls).
// No device is read: nothing is pressed unless a test puts keys in Input.keysDown / keysUp (pressed or
// released during the next frame: Frames.Step clears them at its end), sets Input.axes or Input.mousePosition,
// or makes this a touch device with Input.touchSupported.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Unity's numbers.
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        A = 97,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        K = 107,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        RightControl = 305,
        LeftControl = 306,
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        public static bool anyKeyDown => keysDown.Any();

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        public static Vector3 mousePosition { get; set; }

        public static bool touchSupported { get; set; }
    }
}
