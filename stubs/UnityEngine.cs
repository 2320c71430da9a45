// Stand-in for the Unity engine (UnityEngine): objects, components and coroutines as the plug-in
// uses them, run at once in plain .NET. Nothing is rendered.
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
        internal bool destroyed;

        /// <summary>False for null or a destroyed object.</summary>
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>Marks the object destroyed at once; a GameObject takes its components with it.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Unlike Unity, which destroys after the current frame's update, this stub ignores t
            // and marks the object destroyed at once.
            if (obj is null) return;
            obj.destroyed = true;
            if (obj is GameObject go)
                go.components.ForEach(c => c.destroyed = true);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;

        public T GetComponent<T>()
        {
            // Unity throws MissingReferenceException here; this stub throws
            // InvalidOperationException instead.
            if (destroyed || go is null || go.destroyed)
                throw new InvalidOperationException($"The object of type {GetType().Name} has been destroyed but you are still trying to access it.");
            return go.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine to its end before it returns.</summary>
        public void StartCoroutine(IEnumerator routine) => Coroutines.Run(routine);
    }

    internal static class Coroutines
    {
        /// <summary>A yielded IEnumerator runs in place; waits and nulls are passed over.</summary>
        internal static void Run(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is IEnumerator inner)
                    Run(inner);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public Transform transform { get; } = new Transform();

        public GameObject(string name = "GameObject") { this.name = name; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Creates the component, attaches it, then calls its Awake and Start.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            component.name = name;
            components.Add(component);
            Call(component, "Awake");
            // Unity calls Start later, just before the component's first frame update; this stub
            // calls it at once after Awake.
            Call(component, "Start");
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            components.Remove(component);
            Destroy(component);
        }

        private static void Call(Component component, string method)
        {
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(component, null);
                    return;
                }
            }
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
    }

    public class Transform
    {
        /// <summary>
        /// Unlike Unity, position and localPosition are separate fields here; setting one never
        /// updates the other.
        /// </summary>
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back => new(0f, 0f, -1f);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }
    public class AnimationCurve { }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public static class Random
    {
        private static readonly System.Random random = new();
        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
