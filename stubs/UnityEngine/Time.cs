// Stand-in for the engine's Time: game time advances by the frame step the host gives.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }

        internal static void Advance(float step)
        {
            time += step;
            frameCount++;
        }
    }
}
