// Stand-in for the Unity engine: the player loop that sends the scripts their messages, with Time and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public const float frame = 0.02f;
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds times timeScale, while in Unity deltaTime follows
        /// the real frame time.
        /// </summary>
        public static float deltaTime => frame * timeScale;
        internal static double time;
    }

    public static class Input
    {
        // set by the host
        public static Vector3 mousePosition;
        public static bool mouseButtonHeld;
        static bool wasHeld, down, up;

        /// <summary>
        /// Only button 0 is reported, and other buttons always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && mouseButtonHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void NextFrame()
        {
            down = mouseButtonHeld && !wasHeld;
            up = !mouseButtonHeld && wasHeld;
            wasHeld = mouseButtonHeld;
        }
    }

    public static class PlayerLoop
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        static bool loaded;
        static int frameCount;

        // a new, empty scene
        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            Physics.touching.Clear();
            loaded = false;
            Time.timeScale = 1f;
            Time.time = 0;
            Input.mouseButtonHeld = false;
            Input.NextFrame();
        }

        // a prefab: kept out of play until Instantiate copies it in
        public static void KeepOutOfPlay(GameObject prefab)
        {
            foreach (GameObject obj in prefab.Tree())
            {
                obj.inScene = false;
            }
        }

        // one frame; the first one loads the scene
        public static void Step()
        {
            if (!loaded)
            {
                loaded = true;
                Refresh(objects);
            }
            DestroyNow();
            frameCount++;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabledNow && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // FixedUpdate runs exactly once before each Update, while Unity runs it zero or more
            // times a frame on its own fixed step.
            Call(behaviours, "FixedUpdate");
            Physics.Simulate(objects.Where(o => o.activeInHierarchy).ToList());
            Call(behaviours, "Update");
            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToList())
                {
                    if (behaviour.enabledNow && coroutine.frame != frameCount && Time.time + 1e-6 >= coroutine.resumeAt)
                    {
                        Resume(behaviour, coroutine);
                    }
                }
            }
            foreach (AudioSource source in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<AudioSource>()))
            {
                source.Advance(Time.frame);
            }
            DestroyNow();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.frame); i > 0; i--)
            {
                Step();
            }
        }

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabledNow && behaviour.started)
                {
                    Send(behaviour, message);
                }
            }
        }

        // Awake when first active, then OnEnable or OnDisable as the objects become active or inactive
        internal static void Refresh(List<GameObject> tree)
        {
            if (!loaded)
            {
                return;
            }
            List<MonoBehaviour> behaviours = tree.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                bool active = behaviour.gameObject.activeInHierarchy;
                if (active && !behaviour.enabledNow)
                {
                    behaviour.enabledNow = true;
                    Send(behaviour, "OnEnable");
                }
                else if (!active && behaviour.enabledNow)
                {
                    behaviour.enabledNow = false;
                    behaviour.coroutines.Clear();
                    Send(behaviour, "OnDisable");
                }
            }
        }

        // Destroy takes effect at the end of the frame
        static void DestroyNow()
        {
            foreach (GameObject obj in destroying.ToList())
            {
                List<GameObject> tree = obj.Tree();
                foreach (GameObject part in tree)
                {
                    part.destroyed = true;
                    objects.Remove(part);
                }
                // Destroyed objects get OnDisable through Refresh but never OnDestroy, which Unity
                // sends.
                Refresh(tree);
                obj.transform.SetParent(null);
            }
            destroying.Clear();
        }

        internal static void Resume(MonoBehaviour behaviour, Coroutine coroutine)
        {
            coroutine.frame = frameCount;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                behaviour.coroutines.Remove(coroutine);
                return;
            }
            // Only WaitForSeconds delays the coroutine. Any other yielded value, including a
            // Coroutine, resumes next frame, while Unity waits for a yielded Coroutine to finish.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        // calls the message by name, private ones too; an exception is logged and the loop goes on
        internal static void Send(MonoBehaviour behaviour, string name, object value = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                method.Invoke(behaviour, parameters.Length == 0 ? null
                    : new[] { value is IConvertible ? Convert.ChangeType(value, parameters[0].ParameterType) : value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
