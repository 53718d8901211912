// Stands in for the Unity engine (no renderer, no physics): coroutines and their yield
// instructions, resumed by Engine.RunFrame after Update.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator root;
        internal bool done;
        internal object wait;
        internal double until;
        internal int lastFrame = -1;

        // Runs the coroutine until its next yield (or its end).
        internal static void Step(MonoBehaviour owner, Coroutine c)
        {
            c.lastFrame = Engine.frame;
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Engine.LogException(e); c.done = true; break; }
                if (c.done) break;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                if (y is WaitForSeconds ws) c.until = Time.scaled + ws.seconds;
                return;
            }
            owner.coroutines.Remove(c);
        }

        bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.scaled >= until - 1e-5;
                case WaitUntil u: return u.predicate();
                // Any other yielded value, including a Coroutine, resumes on the next frame in
                // this stub, whereas Unity waits for a yielded Coroutine to finish first.
                default: return true;
            }
        }

        // Resumes the owner's coroutines whose wait is over (once per frame).
        internal static void Resume(MonoBehaviour owner)
        {
            foreach (var c in owner.coroutines.ToArray())
            {
                if (owner.destroyed || !owner.go.activeInHierarchy) return;
                if (c.done || c.lastFrame == Engine.frame) continue;
                bool ready;
                try { ready = c.Ready(); }
                catch (Exception e) { Engine.LogException(e); c.done = true; owner.coroutines.Remove(c); continue; }
                if (ready) Step(owner, c);
            }
        }
    }
}
