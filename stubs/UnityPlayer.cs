// Stand-in for the Unity player that runs the scripts: a player loop on a simulated clock, which the
// host runs with no real waiting, and the native messages by which the Android side reaches a
// GameObject by its name (UnitySendMessage).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        const int FramesPerSecond = 30;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static int frame;

        /// <summary>
        /// The simulated seconds since the player began.
        /// </summary>
        public static double time
        {
            get { return (double)frame / FramesPerSecond; }
        }

        /// <summary>
        /// Runs frames for the given simulated seconds: in each, the pending Start calls, then the
        /// coroutines that are due.
        /// </summary>
        public static void Run(float seconds)
        {
            int end = frame + (int)System.Math.Round(seconds * FramesPerSecond);
            for (; frame < end; frame++)
            {
                var due = routines.FindAll(r => r.due <= time);
                routines.RemoveAll(r => r.due <= time);
                MonoBehaviour[] toStart = starting.ToArray();
                starting.Clear();
                foreach (MonoBehaviour component in toStart)
                {
                    GameObject.Invoke(component, "Start");
                }
                foreach (var r in due)
                {
                    Step(r.routine);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield: after WaitForSeconds it is due once those seconds have
        /// passed, after anything else on the next frame.
        /// </summary>
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((routine, wait == null ? time : time + wait.seconds));
            }
        }

        /// <summary>
        /// Calls the method of that name on the GameObject of that name, at once.
        /// </summary>
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            objects.Find(o => o.name == gameObjectName)?.SendMessage(methodName, message);
        }

        /// <summary>
        /// Empties the scene, so that each test starts on a new one.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            starting.Clear();
            routines.Clear();
        }
    }
}
