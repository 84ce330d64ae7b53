// Stand-in for Unity's engine, which can't run here: Host does the host's part (plays frames, presses
// keys, starts a fresh scene); Input, Random, Debug and SceneManager are what the scripts call of it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static bool clicked;
        static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static float time;

        public static void Reset()
        {
            objects.Clear();
            held.Clear();
            down.Clear();
            routines.Clear();
            clicked = false;
            time = 0;
            SceneManager.active = new Scene();
        }

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static void Click()
        {
            clicked = true;
        }

        public static void Frame(float seconds)
        {
            time += seconds;
            MonoBehaviour[] scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            foreach (var routine in routines.Where(r => r.due <= time).ToArray())
            {
                routines.Remove(routine);
                Step(routine.owner, routine.routine);
            }
            down.Clear();
            clicked = false;
        }

        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            if (!script.gameObject.destroyed)
            {
                script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            // Only destruction stops a coroutine here; a deactivated object keeps stepping, while
            // Unity stops an object's coroutines when it is deactivated.
            if (!owner.gameObject.destroyed && routine.MoveNext())
            {
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);

        /// <summary>
        /// Only button 0 can report a click here; Unity also reports other buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.clicked;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static void LoadScene(string name)
        {
            // Objects go and the name changes at once, with no objects made for the new scene;
            // Unity finishes loading in the next frame.
            foreach (GameObject o in Host.objects.ToArray())
            {
                Object.Destroy(o);
            }
            active.name = name;
        }

        public static Scene GetActiveScene() => active;
    }
}
