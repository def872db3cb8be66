// Stand-in for the Unity engine's player loop and devices (UnityEngine, Unity 4.x API), not the engine
// itself. Engine is the host's side: it runs frames, presses keys and fires triggers, and prints what
// the devices do, once a change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every object in the scene, until it is destroyed.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        internal static string keyDown;
        static string keyPressed;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        /// <summary>
        /// Runs one frame that is the given seconds long: Start, Update, due coroutines, OnGUI, then
        /// what is destroyed by now is removed.
        /// </summary>
        public static void Frame(float seconds)
        {
            time += seconds;
            keyDown = keyPressed;
            keyPressed = null;
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Send(script, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (Due(routine.due))
                {
                    Resume(routine);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Send(script, "OnGUI");
            }
            foreach (var doom in doomed.Where(doom => Due(doom.due)).ToList())
            {
                doomed.Remove(doom);
                Objects.Remove(doom.obj as GameObject);
            }
            routines.RemoveAll(routine => !Objects.Contains(routine.owner.gameObject));
            keyDown = null;
        }

        /// <summary>
        /// The key is down in the next frame only.
        /// </summary>
        public static void Press(string key)
        {
            keyPressed = key;
        }

        public static void Enter(Collider mover, Collider trigger)
        {
            Touch("OnTriggerEnter", mover, trigger);
        }

        public static void Exit(Collider mover, Collider trigger)
        {
            Touch("OnTriggerExit", mover, trigger);
        }

        /// <summary>
        /// Empties the scene and sets time, keys and level back to the start.
        /// </summary>
        public static void Reset()
        {
            Objects.Clear();
            doomed.Clear();
            routines.Clear();
            time = 0;
            keyPressed = null;
            Application.loadedLevelName = null;
            GUI.drawn = null;
        }

        static void Touch(string message, Collider mover, Collider trigger)
        {
            foreach (MonoBehaviour script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, mover);
            }
            foreach (MonoBehaviour script in mover.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, trigger);
            }
        }

        /// <summary>
        /// Frames add up in floats, so a time within a microsecond counts as reached.
        /// </summary>
        static bool Due(double due)
        {
            return due <= time + 1e-6;
        }

        static List<MonoBehaviour> Scripts()
        {
            return Objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).Where(script => script.enabled).ToList();
        }

        /// <summary>
        /// Calls the script's method of that name, public or not; one that returns IEnumerator runs on
        /// as a coroutine.
        /// </summary>
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator body)
            {
                Routine routine = new Routine { owner = script, body = body };
                routines.Add(routine);
                Resume(routine);
            }
        }

        static void Resume(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.due = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                routines.Remove(routine);
            }
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Engine.time; }
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name)
        {
            return name == Engine.keyDown;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// No scenes are here: the level is recorded, and said when it changes.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (name != loadedLevelName)
            {
                Console.WriteLine("Loading level " + name);
            }
            loadedLevelName = name;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        public const int width = 1024;
        public const int height = 768;
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public static class GUI
    {
        internal static string drawn;

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            string drawing = "GUI draws " + image.name + " at " + position + " " + scaleMode;
            if (drawing != drawn)
            {
                Console.WriteLine(drawing);
            }
            drawn = drawing;
        }
    }
}
