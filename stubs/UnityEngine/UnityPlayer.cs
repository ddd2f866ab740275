// Stand-in for the Unity engine: the host's frame loop, with simulated time. The host builds its
// scenes with UnityPlayer.scenes, starts one with Load and drives it with Frame or Run.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class UnityPlayer
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
            public int frame;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Routine> invokes = new List<Routine>();
        internal static readonly List<Action> later = new List<Action>();
        internal static double now;
        internal static int frameCount;
        /// <summary>Set while AddComponent runs a component's constructor.</summary>
        internal static bool constructing;
        static int? sceneToLoad;

        /// <summary>The builder of each scene, by build index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        /// <summary>The build index of the scene loaded last.</summary>
        public static int loadedScene;

        /// <summary>An empty scene, no builders, empty PlayerPrefs, no input, time at 0.</summary>
        public static void Reset()
        {
            Clear();
            scenes.Clear();
            later.Clear();
            sceneToLoad = null;
            loadedScene = 0;
            now = 0;
            Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
            PlayerPrefs.DeleteAll();
            Input.touches = new Vector2[0];
            Input.keys.Clear();
            Input.keysDown.Clear();
        }

        /// <summary>Destroys every scene object and runs the builder registered for the scene.</summary>
        public static void Load(int sceneBuildIndex)
        {
            Clear();
            Time.timeSinceLevelLoad = 0;
            loadedScene = sceneBuildIndex;
            if (scenes.TryGetValue(sceneBuildIndex, out Action build)) build();
        }

        internal static void LoadAtEndOfFrame(int sceneBuildIndex)
        {
            sceneToLoad = sceneBuildIndex;
        }

        /// <summary>Plays frames for the given simulated seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60 - 0.001); i > 0; i--) Frame();
        }

        /// <summary>One frame: Start, Update, due coroutines and Invokes, then destroys and a scene load.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            frameCount++;
            now += deltaTime;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            foreach (Action action in later.ToArray()) action();
            later.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started) behaviour.Call("Update", null);
            foreach (Routine routine in routines.ToArray())
                if (Due(routine)) Resume(routine);
            foreach (Routine invoke in invokes.ToArray())
                if (Due(invoke))
                {
                    invokes.Remove(invoke);
                    invoke.owner.Call(invoke.method, null);
                }
            foreach (GameObject gameObject in toDestroy)
            {
                gameObject.transform.SetParent(null, true);
                Remove(gameObject);
            }
            toDestroy.Clear();
            Input.keysDown.Clear();
            routines.RemoveAll(r => !r.owner.gameObject.live);
            invokes.RemoveAll(r => r.owner.gameObject.destroyed);
            if (sceneToLoad.HasValue)
            {
                int index = sceneToLoad.Value;
                sceneToLoad = null;
                Load(index);
            }
        }

        /// <summary>Runs a coroutine to its next yield and sets when it is due again.</summary>
        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.steps.MoveNext()) return;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.at = now + (wait == null ? 0 : wait.seconds);
            routine.frame = frameCount + 1;
            routines.Add(routine);
        }

        /// <summary>Due and its object live: a coroutine stops with its object, an Invoke waits for it.</summary>
        static bool Due(Routine routine)
        {
            return frameCount >= routine.frame && now + 1e-6 >= routine.at && routine.owner.gameObject.live;
        }

        /// <summary>Destroys the object and every object below it.</summary>
        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children) Remove(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in scene.ToArray())
                if (gameObject.live)
                    foreach (Component component in gameObject.components.ToArray())
                        if (component is MonoBehaviour behaviour && behaviour.enabled) behaviours.Add(behaviour);
            return behaviours;
        }

        static void Clear()
        {
            foreach (GameObject gameObject in scene) gameObject.destroyed = true;
            scene.Clear();
            toDestroy.Clear();
            routines.Clear();
            invokes.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
