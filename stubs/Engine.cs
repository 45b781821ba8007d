/* Stand-in for the Unity engine: the player loop, time, input, the log, the cursor and the
 * inspector attributes. Engine.Frame runs one fixed frame of 0.02 s: Awake for each script whose
 * object is active in the hierarchy for the first time, Start for each such enabled one, then
 * FixedUpdate, the physics step, Update and the navigation agents. Messages are the scripts' own
 * methods, found by name, and go to enabled scripts on active objects only. The host feeds the
 * held keys and mouse moves with Input.Feed before each frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Component> components = new List<Component>();
        private static readonly HashSet<Component> awoken = new HashSet<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();

        // Clears the scene, as loading a new one does.
        public static void Clear()
        {
            components.Clear();
            awoken.Clear();
            started.Clear();
            Physics.touching.Clear();
        }

        /// <summary>
        /// Exactly one FixedUpdate runs per Update in this stub. Unity can run none or several
        /// fixed steps in a frame.
        /// </summary>
        public static void Frame()
        {
            Component[] all = components.ToArray();
            foreach (MonoBehaviour script in all.OfType<MonoBehaviour>())
            {
                if (script.gameObject.activeInHierarchy && awoken.Add(script))
                {
                    Send(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in all.OfType<MonoBehaviour>())
            {
                if (Live(script, awoken) && started.Add(script))
                {
                    Send(script, "Start");
                }
            }
            Broadcast(all, "FixedUpdate");
            Physics.Step(all);
            Broadcast(all, "Update");
            foreach (NavMeshAgent agent in all.OfType<NavMeshAgent>())
            {
                agent.Move();
            }
        }

        internal static bool Live(Behaviour behaviour, HashSet<Component> begun = null)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && (begun ?? started).Contains(behaviour);
        }

        internal static void Broadcast(IEnumerable<Component> among, string message, params object[] args)
        {
            foreach (MonoBehaviour script in among.OfType<MonoBehaviour>())
            {
                if (Live(script))
                {
                    Send(script, message, args);
                }
            }
        }

        private static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // DoNotWrapExceptions lets a script's exception leave Frame and end the run. Unity
            // logs the exception and goes on with the other scripts.
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This stub uses a fixed 0.02 in Update as well. In Unity, deltaTime in Update is the
        /// measured frame time.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        E,
        Space
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> before = new HashSet<KeyCode>();
        private static float mouseX;
        private static float mouseY;

        public static void Feed(IEnumerable<KeyCode> keys, float mouseXMove, float mouseYMove)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            mouseX = mouseXMove;
            mouseY = mouseYMove;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Axis(KeyCode.D, KeyCode.A);
                case "Vertical":
                    return Axis(KeyCode.W, KeyCode.S);
                case "Mouse X":
                    return mouseX;
                case "Mouse Y":
                    return mouseY;
                default:
                    throw new ArgumentException("Input axis " + axisName + " is not set up");
            }
        }

        private static float Axis(KeyCode positive, KeyCode negative)
        {
            return (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
