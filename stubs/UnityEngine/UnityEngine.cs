// Stand-in for the Unity engine, not the engine itself: the members that the game's scripts call,
// and a frame loop that the example and the tests step by hand. As in Unity, a MonoBehaviour gets
// Awake and OnEnable when its GameObject turns active, Start before its first Update, and its
// coroutines resume after Update, a WaitForSeconds holding one for that much frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return FrameLoop.Active().OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            FrameLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (activeSelf)
                (component as MonoBehaviour)?.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                if (value)
                    behaviour.Wake();
                else
                    behaviour.StopAllCoroutines();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (value && gameObject.activeSelf)
                    (this as MonoBehaviour)?.Wake();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<(IEnumerator routine, double resumeAt)> coroutines = new List<(IEnumerator, double)>();
        private bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) {
                double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                coroutines.Add((routine, FrameLoop.time + wait));
            }
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        internal void Wake()
        {
            if (!awoken) {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
                Call("OnEnable");
        }

        // Unity finds these messages by name, whatever their access, on the class or its bases.
        internal void Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    /// <summary>Steps the scene one frame at a time: Start, Update, then due coroutines.</summary>
    public static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double time;

        internal static IEnumerable<Component> Active()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
        }

        public static void Step(float deltaTime)
        {
            time += deltaTime;
            List<MonoBehaviour> behaviours = Active().OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started)) {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled))
                behaviour.Call("Update");
            // The small margin keeps a wait of n frames at n frames when float steps add up short.
            foreach (MonoBehaviour behaviour in behaviours)
                foreach (var coroutine in behaviour.coroutines.ToList())
                    if (coroutine.resumeAt <= time + 1e-6 && behaviour.coroutines.Remove(coroutine))
                        behaviour.StartCoroutine(coroutine.routine);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : RuntimePlatform.LinuxPlayer;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class SerializeFieldAttribute : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Empty: the game's scripts only import this namespace.</summary>
    public class Image
    {
    }
}
