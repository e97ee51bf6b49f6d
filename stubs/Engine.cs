// Stand-in for the engine's own part, which no script calls: the scenes of the build settings, loading one, the
// player loop (each frame: Start for new scripts, Update, then the coroutines that are due, on game or real time) and the keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 64f;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double due;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Routine> routines = new();
        static readonly Dictionary<object, Action> scenes = new();
        internal static readonly HashSet<KeyCode> keys = new();
        internal static object pending;
        static double gameTime, realTime;
        static int frame;

        /// <summary>Registers a scene under its build index and name; build makes its objects.</summary>
        public static void Scene(int index, string name, Action build) => scenes[index] = scenes[name] = build;

        /// <summary>Destroys the current scene's objects and builds the scene of that index or name.</summary>
        public static void Load(object scene)
        {
            pending = null;
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) o.Kill();
            scenes[scene]();
        }

        /// <summary>Runs frames for that many seconds; scaled game time passes by Time.timeScale.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
        }

        /// <summary>Runs one frame with the key held down.</summary>
        public static void Press(KeyCode key)
        {
            keys.Add(key);
            Frame();
            keys.Clear();
        }

        static void Frame()
        {
            if (pending != null) Load(pending);
            frame++;
            realTime += FrameTime;
            gameTime += FrameTime * Time.timeScale;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var s in scripts.Where(s => s.running && !s.started).ToList())
            {
                s.started = true;
                s.Call("Start");
            }
            foreach (var s in scripts) if (s.running && s.started) s.Call("Update");
            foreach (var r in routines.ToList()) if (routines.Contains(r) && r.frame < frame && r.due <= (r.body.Current is WaitForSecondsRealtime ? realTime : gameTime)) Resume(r);
            if (pending != null) Load(pending);
        }

        internal static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.due = r.body.Current switch
            {
                WaitForSeconds wait => gameTime + wait.seconds,
                WaitForSecondsRealtime wait => realTime + wait.seconds,
                _ => gameTime
            };
        }
    }
}
