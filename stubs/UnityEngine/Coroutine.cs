// Stand-in for the Unity engine: UnityEngine.Coroutine, the yield instructions and AsyncOperation (only what the game calls).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        private float resumeAt;
        private int lastFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Done { get; private set; }

        internal void Stop()
        {
            Done = true;
            stack.Clear();
        }

        // Whether the coroutine waits no more this frame.
        internal bool ReadyThisFrame()
        {
            if (Done || lastFrame == Time.frameCount)
                return false;
            switch (waitingOn)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeAt;
                case WaitForSecondsRealtime _:
                    return Time.unscaledTime >= resumeAt;
                case Coroutine nested:
                    return nested.Done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        internal void Resume()
        {
            lastFrame = Time.frameCount;
            while (!Done)
            {
                if (stack.Count == 0)
                {
                    Done = true;
                    owner.coroutines.Remove(this);
                    return;
                }
                var top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    owner.coroutines.Remove(this);
                    return;
                }
                if (Done)
                    return;
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                waitingOn = top.Current;
                if (waitingOn is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (waitingOn is WaitForSeconds ws)
                    resumeAt = Time.time + ws.seconds;
                else if (waitingOn is WaitForSecondsRealtime wr)
                    resumeAt = Time.unscaledTime + wr.seconds;
                return;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    // Run as a nested routine: it keeps waiting while the predicate is false.
    public sealed class WaitUntil : IEnumerator
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;

        public object Current => null;

        public bool MoveNext() => !predicate();

        public void Reset()
        {
        }
    }

    // An operation that completes over a few frames (scene loading).
    public class AsyncOperation
    {
        /// <summary>
        /// The operation finishes on its second Tick, a fixed two frames after it is made, and
        /// progress reads 0, then 0.45, then 1 once done; in Unity, how long it takes and how
        /// progress climbs depend on the actual load.
        /// </summary>
        private const int FramesToComplete = 2;
        private readonly Action onComplete;
        private int framesDone;

        internal AsyncOperation(Action onComplete)
        {
            this.onComplete = onComplete;
            Frames.operations.Add(this);
        }

        public bool isDone { get; private set; }

        public float progress => isDone ? 1f : 0.9f * framesDone / FramesToComplete;

        internal void Tick()
        {
            if (framesDone < FramesToComplete)
                framesDone++;
            if (framesDone < FramesToComplete)
                return;
            Frames.operations.Remove(this);
            isDone = true;
            onComplete?.Invoke();
        }
    }
}
