// Stand-in for the Unity engine: Coroutine, the handle of a running coroutine (also a yield value:
// the yielding coroutine waits for it to end).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;

        /// <summary>Ended or stopped.</summary>
        internal bool Done;

        /// <summary>Resumes in the coroutine phase of this frame number or later...</summary>
        internal int ResumeFrame;

        /// <summary>...once Time.time has reached this value.</summary>
        internal float ResumeTime;

        /// <summary>The coroutine this one waits for, if any.</summary>
        internal Coroutine WaitingFor;

        internal readonly List<Coroutine> Waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
        }
    }
}
