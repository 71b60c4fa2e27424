// Stand-in for Unity: the frame runner, a simulated clock, Invoke, coroutines and scene loading.
// The start and the tests call StandIn to do the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class StandIn
    {
        /// <summary>Simulated seconds that one frame advances the clock.</summary>
        const float frameStep = 0.05f;

        static float time;
        static int frameCount;
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float at;
        }

        static bool Waiting => invokes.Count > 0 || routines.Count > 0 || SceneManager.pendingScene != null;

        /// <summary>
        /// One frame: Update of every active, enabled behaviour, then the Invokes and coroutine steps
        /// that are due, then a scene load asked for during the frame.
        /// </summary>
        public static void RunFrame()
        {
            frameCount++;
            time += frameStep;
            foreach (GameObject gameObject in GameObject.All())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is Behaviour behaviour && behaviour.enabled && !behaviour.destroyed && gameObject.activeInHierarchy)
                    {
                        behaviour.SendMessage("Update");
                    }
                }
            }
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.at <= time)
                {
                    invokes.Remove(invoke);
                    if (invoke.owner != null)
                    {
                        invoke.owner.SendMessage(invoke.method);
                    }
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frameCount && routine.at <= time)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            Input.EndFrame();
            SceneManager.LoadPendingScene();
        }

        /// <summary>Runs frames until no Invoke, coroutine or scene load is waiting, within the given simulated seconds.</summary>
        public static void RunUntilIdle(float seconds = 30)
        {
            float end = time + seconds;
            do
            {
                RunFrame();
            }
            while (Waiting && time < end);
        }

        /// <summary>Ends the run as if the program quit: every object, Invoke, coroutine, pref and input is gone.</summary>
        public static void Reset()
        {
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                Object.Destroy(root);
            }
            invokes.Clear();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            Input.mousePosition = new Vector3();
            Input.touches = new Touch[0];
            SceneManager.pendingScene = null;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { owner = owner, steps = steps });
        }

        static void Step(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                routine.frame = frameCount;
                routine.at = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : time;
                routines.Add(routine);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        /// <summary>Every root object, those kept from an earlier scene too.</summary>
        public GameObject[] GetRootGameObjects() => GameObject.roots.ToArray();
    }

    public static class SceneManager
    {
        /// <summary>Stand-in for the build settings' scene list: the start puts one builder per scene here.</summary>
        public static readonly List<Action> scenesInBuild = new List<Action>();

        static int activeScene;
        internal static int? pendingScene;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeScene };

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pendingScene = sceneBuildIndex;
        }

        internal static void LoadPendingScene()
        {
            if (pendingScene is not int index)
            {
                return;
            }
            pendingScene = null;
            if (index < 0 || index >= scenesInBuild.Count)
            {
                Debug.LogError("Scene with build index " + index + " is not in the build");
                return;
            }
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                if (!root.keptOnLoad)
                {
                    Object.Destroy(root);
                }
            }
            activeScene = index;
            scenesInBuild[index]();
        }
    }
}
