// Stand-in for the Unity player's loop, its scene loading and its mouse input (UnityEngine.Input,
// WaitForSeconds, UnityEngine.SceneManagement). Engine is not Unity's: it is the host's handle on
// the loop, to register and load scenes, run frames of 0.02 s and give taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        private static int frames;
        private static bool loading;
        private static int? next;
        internal static int scene;
        internal static bool tap;
        internal static GameObject tapped;

        public static float time
        {
            get { return frames * frameTime; }
        }
        /// <summary>
        /// build makes every object of the scene, as the scene file would hold them.
        /// </summary>
        public static void Register(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }
        /// <summary>
        /// Drops every object, builds the scene again, then sends Awake to every active behaviour and
        /// Start to every enabled one.
        /// </summary>
        public static void Load(int buildIndex)
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = buildIndex;
            loading = true;
            scenes[buildIndex]();
            loading = false;
            Awaken();
            StartNew();
        }
        internal static void LoadAtEndOfFrame(int buildIndex)
        {
            next = buildIndex;
        }
        /// <summary>
        /// A tap for one frame, on a UI object (whose Button, if any, is clicked) or off UI (null).
        /// </summary>
        public static void Tap(GameObject ui)
        {
            tap = true;
            tapped = ui;
            Button clicked = ui == null ? null : ui.GetComponent<Button>();
            if (clicked != null)
                clicked.onClick.Invoke();
            Frame();
        }
        public static void Frame()
        {
            frames++;
            StartNew();
            Send("FixedUpdate");
            Triggers();
            Send("Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (time + 0.0001f >= r.due)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            tap = false;
            tapped = null;
            if (next != null)
            {
                int i = next.Value;
                next = null;
                Load(i);
            }
        }
        internal static void Awaken()
        {
            if (loading)
                return;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    b.Send("Awake");
                }
            }
        }
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }
        private static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
        }
        private static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (Live(b))
                    b.Send(message);
            }
        }
        /// <summary>
        /// Boxes of enabled BoxColliders on active objects; a pair that begins to overlap sends
        /// OnTriggerEnter to the behaviours of both objects.
        /// </summary>
        private static void Triggers()
        {
            List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
                }
            }
            List<(BoxCollider, BoxCollider)> begun = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach ((BoxCollider a, BoxCollider b) in begun)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }
        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }
        private static void Enter(Collider self, Collider other)
        {
            foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (Live(b))
                    b.Send("OnTriggerEnter", other);
            }
        }
        private static bool Live(Behaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy;
        }
        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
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

    public static class Input
    {
        /// <summary>
        /// True in the frame of the host's tap.
        /// </summary>
        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Engine.tap;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.scene };
        }
        /// <summary>
        /// Takes effect at the end of the frame; statics survive it.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            Engine.LoadAtEndOfFrame(sceneBuildIndex);
        }
    }
}
