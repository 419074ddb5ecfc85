// Stand-in for Unity's scene loading and frame loop (the engine is not rebuilt here). The host
// registers a builder for each scene name and runs frames with Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>What builds each scene, by name; filled by the host.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static string current, pending;
        static int frame;

        class Routine
        {
            public IEnumerator body;
            public double due;
            public int frame;
        }

        public static Scene GetActiveScene() { return new Scene { name = current }; }

        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void Run(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            if (Step(routine)) routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext()) return false;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = Time.time + (wait == null ? 0 : wait.seconds);
            routine.frame = frame;
            return true;
        }

        /// <summary>Runs one frame that lasts the given seconds; true when a scene was loaded at its end.</summary>
        public static bool Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            bool startedOne = true;
            while (startedOne)
            {
                startedOne = false;
                foreach (MonoBehaviour script in Running())
                    if (!script.started)
                    {
                        script.started = startedOne = true;
                        script.Send("Start");
                    }
            }
            foreach (MonoBehaviour script in Running())
                if (script.enabled && script.gameObject.activeSelf) script.Send("Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.frame < frame && routine.due <= Time.time && !Step(routine)) routines.Remove(routine);
            if (pending == null) return false;
            current = pending;
            pending = null;
            objects = new List<GameObject>();
            routines = new List<Routine>();
            Debug.Log("scene " + current);
            scenes[current]();
            return true;
        }

        static MonoBehaviour[] Running()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToArray();
        }
    }
}
