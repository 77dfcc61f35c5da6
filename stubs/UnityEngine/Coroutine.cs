// Stands in for Unity's Coroutine: an iterator resumed once a frame after Update.
using System.Collections;

namespace UnityEngine
{
    internal sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal readonly int startFrame;

        internal Coroutine(IEnumerator routine, int startFrame)
        {
            this.routine = routine;
            this.startFrame = startFrame;
        }
    }
}
