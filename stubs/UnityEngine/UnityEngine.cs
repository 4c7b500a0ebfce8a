// Stand-in for the Unity engine: only the UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement members that the scripts and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.Find(c => c is T) as T;
        }

        public void SendMessage(string methodName) {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var script in components.FindAll(c => c is MonoBehaviour))
                script.GetType().GetMethod(methodName, flags)?.Invoke(script, null);
        }
    }

    public class Component {
        public GameObject gameObject;

        /// <summary>
        /// Looks only on this object, unlike Unity, which also searches its children.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        public static void print(object message) {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Runs the whole routine at once, and WaitForSeconds waits for nothing, unlike Unity,
        /// which resumes the routine over later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            while (routine.MoveNext()) { }
            return new Coroutine();
        }
    }

    public class Coroutine {
    }

    public class WaitForSeconds {
        public WaitForSeconds(float seconds) {
        }
    }

    public static class Time {
        /// <summary>
        /// Fixed here; Unity gives the real time of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Random {
        public static int Range(int minInclusive, int maxExclusive) {
            return System.Random.Shared.Next(minInclusive, maxExclusive);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color operator +(Color x, Color y) {
            return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        }
    }

    public class SpriteRenderer : Component {
        public Color color;
    }
}

namespace UnityEngine.UI {
    public class Button : Component {
    }

    public class Text : Component {
        public string text = string.Empty;
        public Color color;
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Action<int> host;

        public static void LoadScene(int sceneBuildIndex) {
            host(sceneBuildIndex);
        }
    }
}
