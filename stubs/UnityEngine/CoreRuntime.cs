// Stand-in for the engine's script runtime: MonoBehaviour, coroutines and their yield instructions, Invoke, Time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every frame here lasts exactly 0.02 s, so deltaTime is always 0.02 times timeScale, and
    /// unscaledDeltaTime and fixedDeltaTime are always 0.02. In Unity, deltaTime is the real frame
    /// time and fixedDeltaTime can be set.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, root = routine };
            c.stack.Push(routine);
            Host.routines.Add(c);
            c.Advance();
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Host.routines) if (c.owner == this && c.root == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (var c in Host.routines) if (c.owner == this) c.done = true; }

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation { mb = this, name = methodName, at = Time.t + time });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { mb = this, name = methodName, at = Time.t + time, rate = repeatRate, repeat = true });
        public void CancelInvoke() { foreach (var i in Host.invokes) if (i.mb == this) i.dead = true; }
        public void CancelInvoke(string methodName) { foreach (var i in Host.invokes) if (i.mb == this && i.name == methodName) i.dead = true; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Resumes on the next frame (nothing is drawn in between).
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        double until;
        int frame;

        internal bool Ready()
        {
            if (owner.destroyed) done = true;
            if (done || Time.frameCount < frame) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.t >= until - 1e-6;
                case Coroutine c: return c.done;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        // Runs to the next yield; a yielded IEnumerator runs nested at once, as the engine does.
        internal void Advance()
        {
            while (!done && stack.Count > 0)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Host.Report(x); break; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator sub && !(y is CustomYieldInstruction)) { stack.Push(sub); continue; }
                wait = y;
                frame = Time.frameCount + 1;
                if (y is WaitForSeconds w) until = Time.t + w.seconds;
                return;
            }
            done = true;
            // A coroutine waiting on this one goes on in the same frame.
            foreach (var r in Host.routines.ToArray()) if (r.wait == this && !r.done && r.Ready()) r.Advance();
        }
    }

    public static class Time
    {
        internal const float Step = 0.02f;
        internal static double t, ut;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Step * timeScale;
        public static float unscaledDeltaTime => Step;
        public static float fixedDeltaTime => Step;
        public static float time => (float)t;
        public static int frameCount { get; internal set; }
    }
}
