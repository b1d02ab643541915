// Stand-in for the engine's coroutines and yield instructions: a coroutine runs to its first yield
// when started, then is stepped once a frame after Update; it waits for null (one frame),
// WaitForSeconds (game time), a nested IEnumerator or Coroutine, an AsyncOperation or a
// CustomYieldInstruction (such as WWW).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation
    {
        /// <summary>
        /// isDone is true from construction in this stub, so a yielded operation lets the coroutine
        /// go on at its next step; in the engine it becomes true only when the operation has
        /// finished.
        /// </summary>
        public bool isDone { get; internal set; } = true;
    }

    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Waiting;
        float m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(IEnumerator routine)
        {
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Stack.Clear();
        }

        bool StillWaiting()
        {
            switch (m_Waiting)
            {
                case WaitForSeconds _:
                    return Time.time < m_WaitUntil;
                case Coroutine c:
                    return !c.m_Done;
                case AsyncOperation op:
                    return !op.isDone;
                case CustomYieldInstruction y:
                    return y.keepWaiting;
                default:
                    return false;
            }
        }

        internal void Step()
        {
            if (m_Done || StillWaiting())
            {
                return;
            }
            m_Waiting = null;
            while (m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                if (!top.MoveNext())
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Waiting = current;
                if (current is WaitForSeconds wait)
                {
                    m_WaitUntil = Time.time + wait.m_Seconds;
                }
                return;
            }
            m_Done = true;
        }
    }
}
