// Part of the Unity engine stand-in (headless): coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool finished;
        internal Coroutine parent;       // coroutine waiting for this one
        internal Coroutine waitingFor;   // child this one waits for
        internal Coroutines.Wait wait;
        internal double resumeAt;
        internal int waitFrame;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary>Nothing here loads asynchronously, so no operation is ever made or under way.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get { return 0f; } }
    }

    /// <summary>The scheduler behind StartCoroutine.</summary>
    internal static class Coroutines
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Child }

        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            running.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        static void Step(Coroutine co)
        {
            while (true)
            {
                if (co.finished) return;
                if (co.owner.destroyed) { Finish(co); return; }
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e)
                {
                    Engine.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.finished) return; // stopped from inside
                if (!more) { Finish(co); return; }
                object y = co.routine.Current;
                co.waitFrame = Engine.frameCount;
                if (y == null) { co.wait = Wait.NextFrame; return; }
                if (y is WaitForSeconds ws) { co.wait = Wait.Seconds; co.resumeAt = Engine.time + ws.m_Seconds; return; }
                if (y is WaitForEndOfFrame) { co.wait = Wait.EndOfFrame; return; }
                if (y is Coroutine other)
                {
                    if (other.finished) continue;
                    co.wait = Wait.Child; co.waitingFor = other; other.parent = co;
                    return;
                }
                if (y is IEnumerator nested)
                {
                    // A wait already satisfied goes on at once, here: the child is tied to its
                    // parent only once it waits, so its end does not resume the parent twice.
                    var child = new Coroutine { owner = co.owner, routine = nested };
                    running.Add(child);
                    Step(child);
                    if (child.finished) continue;
                    co.wait = Wait.Child; co.waitingFor = child; child.parent = co;
                    return;
                }
                co.wait = Wait.NextFrame; // anything else: the next frame
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            if (co.finished) return;
            co.finished = true;
            running.Remove(co);
            if (co.waitingFor != null) { co.waitingFor.parent = null; Kill(co.waitingFor); }
            var parent = co.parent;
            co.parent = null;
            if (parent != null && !parent.finished && parent.waitingFor == co)
            {
                parent.waitingFor = null;
                Step(parent);
            }
        }

        /// <summary>Stops a coroutine (and the children it waits for) without resuming a parent.</summary>
        static void Kill(Coroutine co)
        {
            if (co.finished) return;
            co.finished = true;
            running.Remove(co);
            if (co.waitingFor != null) { co.waitingFor.parent = null; Kill(co.waitingFor); }
        }

        static void Stop(Coroutine co)
        {
            if (co == null || co.finished) return;
            if (co.parent != null && co.parent.waitingFor == co)
            {
                // A parent waiting on a stopped coroutine never resumes in Unity; it is stopped too.
                var p = co.parent;
                co.parent = null;
                Stop(p);
            }
            Kill(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co != null && co.owner == (object)owner) Stop(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in running.ToArray())
                if (co.owner == (object)owner) Kill(co);
        }

        internal static void ResumeFrame()
        {
            foreach (var co in running.ToArray())
            {
                if (co.finished || co.waitFrame >= Engine.frameCount) continue;
                switch (co.wait)
                {
                    case Wait.NextFrame: Step(co); break;
                    case Wait.Seconds:
                        if (Engine.time + 1e-5 >= co.resumeAt) Step(co);
                        break;
                    case Wait.Child:
                        // Custom yield instructions (WaitUntil...) are children re-checked each frame.
                        break;
                }
            }
        }

        internal static void ResumeEndOfFrame()
        {
            foreach (var co in running.ToArray())
                if (!co.finished && co.wait == Wait.EndOfFrame) Step(co);
        }

        internal static void Clear() { running.Clear(); }
    }
}
