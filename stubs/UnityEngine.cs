// Stand-in for the game engine (UnityEngine), which can't run here: only the members that the
// project, its example and its tests call, behaving as the engine does where the jobs rest on it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        private bool destroyed;

        // Destroys at once; a GameObject first sends OnDestroy to its components.
        public static void Destroy(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Component component in go.components)
                {
                    component.Send("OnDestroy");
                    component.destroyed = true;
                }
            }
            obj.destroyed = true;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);

        public static bool operator !=(Object a, Object b) => !(a == b);

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();
        public Scene scene { get; } = SceneManager.GetActiveScene();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Send("Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class AudioClip : Object
    {
    }

    public class Transform
    {
        public Vector3 position { get; set; }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y);
        /// <summary>
        /// Near a zero vector this divides by a length of 0 and gives NaN, unlike the engine, which
        /// returns the zero vector.
        /// </summary>
        public Vector2 normalized => new Vector2(x / magnitude, y / magnitude);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        /// <summary>
        /// The scene becomes active at once, unlike the engine, which finishes loading it on the
        /// next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => activeScene = new Scene { name = sceneName };

        public static Scene GetActiveScene() => activeScene;
    }
}
