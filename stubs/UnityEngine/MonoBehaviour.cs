// Stand-in for the Unity engine: MonoBehaviour with coroutines, Invoke and the yield instructions.
// Not a rebuild of the engine; the messages are sent by Engine.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                // This message goes to the plain log here, while Unity reports it as an error.
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.Runs(routine))) c.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.owner == this && i.method == methodName); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    // A running coroutine: a stack of enumerators, resumed by Engine when what it waits for is over.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal bool done, endOfFrame;
        int steppedFrame;
        float waitUntil;
        object waitingOn;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal bool Ready(bool atEndOfFrame)
        {
            if (done || endOfFrame != atEndOfFrame || (!atEndOfFrame && steppedFrame == Time.frameCount)) return false;
            if (Time.time < waitUntil) return false;
            if (waitingOn is Coroutine c) return c.done;
            if (waitingOn is CustomYieldInstruction y) return !y.keepWaiting;
            return true;
        }

        internal void Step()
        {
            waitingOn = null; waitUntil = 0; endOfFrame = false;
            steppedFrame = Time.frameCount;
            while (!done)
            {
                if (!owner || stack.Count == 0) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                else if (y is WaitForEndOfFrame) endOfFrame = true;
                else if (y is Coroutine || y is CustomYieldInstruction) waitingOn = y;
                else if (y is IEnumerator nested) { stack.Push(nested); continue; }
                return;
            }
        }
    }
}
