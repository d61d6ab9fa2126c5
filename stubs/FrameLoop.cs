/*
 * Stand-in for the Unity engine's player loop, for the host that runs the game. A frame is 1/60 s
 * scaled by Time.timeScale, simulated without waiting. Each frame: Awake of every new behaviour,
 * then their Start, then FixedUpdate for every 0.02 s of game time, Update, due Invokes and
 * coroutines, each only on objects active in the hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    public static class FrameLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double at;
        }

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        // Game time; a due time within a millionth of a second counts as reached.
        internal static double time, fixedTime;
        const double Margin = 1e-6;

        // Set by Application.Quit: the host stops.
        public static bool quitRequested;

        // Empties the scene and restarts the clock, for a new start of the game.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            time = fixedTime = 0;
            Time.timeScale = 1;
            quitRequested = false;
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            for (; fixedTime + 0.02 <= time + Margin; fixedTime += 0.02)
                foreach (MonoBehaviour behaviour in Live())
                    Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in Live())
                Call(behaviour, "Update");
            foreach (Pending pending in invokes.Where(p => p.at <= time + Margin && p.owner.gameObject.activeInHierarchy).ToList())
                if (invokes.Remove(pending))
                    Call(pending.owner, pending.method);
            foreach (Routine routine in routines.Where(r => r.at <= time + Margin && r.owner.gameObject.activeInHierarchy).ToList())
                if (routines.Contains(routine))
                    Resume(routine);
            keysDown.Clear();
        }

        // Runs the frames of that many seconds at full time scale.
        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)System.Math.Round(seconds * 60); i++)
                Frame();
        }

        // The key is down during the next frame, which runs now.
        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
            Frame();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine started = new Routine { owner = owner, routine = routine };
            routines.Add(started);
            Resume(started);
        }

        // Runs a coroutine to its next yield; a WaitForSeconds sets when it resumes.
        static void Resume(Routine routine)
        {
            if (!routine.routine.MoveNext())
                routines.Remove(routine);
            else
                routine.at = time + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // Calls a method of the behaviour by its name, private ones too, if it has one.
        internal static void Call(MonoBehaviour behaviour, string method, params object[] arguments) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, arguments);

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
    }
}
