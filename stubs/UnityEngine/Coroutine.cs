// Stand-in for the Unity engine: UnityEngine.Coroutine, the yield instructions and AsyncOperation (only what the game calls).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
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

        // Whether the coroutine waits no more, in the frame's main pass or its end-of-frame pass.
        internal bool ReadyThisFrame(bool endOfFrame)
        {
            if (Done || lastFrame == Time.frameCount && !(endOfFrame && waitingOn is WaitForEndOfFrame))
                return false;
            switch (waitingOn)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame;
                case WaitForSeconds _:
                    return !endOfFrame && Time.time >= resumeAt;
                case WaitForSecondsRealtime _:
                    return !endOfFrame && Time.unscaledTime >= resumeAt;
                case Coroutine nested:
                    return !endOfFrame && nested.Done;
                case AsyncOperation op:
                    return !endOfFrame && op.isDone;
                default:
                    return !endOfFrame;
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

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => predicate();
    }

    // An operation that completes over a few frames (scene loading).
    public class AsyncOperation : YieldInstruction
    {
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
