// Stand-in for the Unity engine: the player loop. Frames.Step() is the one thing the stand-in adds
// (Unity runs frames by itself): it advances Time by a fixed step, calls Start once on each new enabled
// behaviour, sends the 2D triggers (see Physics2D), then Update, resumes the coroutines, then calls LateUpdate;
// the keys put in Input.keysDown / keysUp count for that one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Frames
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);

        internal static void Unregister(MonoBehaviour mb) => behaviours.Remove(mb);

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance();

            foreach (var op in operations.ToList())
                op.Tick();

            var current = behaviours.ToList();
            foreach (var mb in current)
            {
                if (mb.started || !mb.isActiveAndEnabled)
                    continue;
                mb.started = true;
                if (Lifecycle.Call(mb, "Start") is System.Collections.IEnumerator routine)
                    mb.StartCoroutine(routine);
            }

            Physics2D.Step();
            Call(current, "Update");

            foreach (var mb in current)
                foreach (var c in mb.coroutines.ToList())
                    if (c.ReadyThisFrame())
                        c.Resume();

            Call(current, "LateUpdate");

            // A key goes down or up for one frame.
            Input.keysDown.Clear();
            Input.keysUp.Clear();
        }

        /// <summary>Runs the given number of frames.</summary>
        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
                Step();
        }

        private static void Call(List<MonoBehaviour> current, string message)
        {
            foreach (var mb in current)
                if (mb.started && mb.isActiveAndEnabled && Lifecycle.Find(mb.GetType(), message) != null)
                    Lifecycle.Call(mb, message);
        }
    }

    public static class Time
    {
        // Every frame lasts this long (unscaled), whatever the machine.
        internal const float FrameStep = 0.05f;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float time { get; private set; }

        internal static float unscaledTime { get; private set; }

        internal static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = FrameStep;
            unscaledTime += FrameStep;
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
        }
    }
}
