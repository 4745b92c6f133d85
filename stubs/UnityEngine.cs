// Plain stand-in of the Unity engine, not Unity: only what src/, the example host and the tests call.
// Engine.Frame plays one frame of the player loop; the host fills SceneManager.scenes and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step)
        {
            float d = Distance(from, to);
            return d <= step ? to : from + (to - from) * (step / d);
        }
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public enum KeyCode { E, Q }

    public static class Time { public static float deltaTime, time; }

    public static class Debug { public static void Log(object m) => Console.WriteLine(m); }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> keys = new(), last = new();
        /// <summary>
        /// An axis the host has not set reads 0 here, unlike Unity, which throws for an axis name
        /// missing from its input settings.
        /// </summary>
        public static float GetAxisRaw(string a) => axes.GetValueOrDefault(a);
        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !last.Contains(k);
    }

    public class WaitForSeconds { public float s; public WaitForSeconds(float s) => this.s = s; }

    public class GameObject
    {
        public static List<GameObject> all = new();
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new();
        public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; all.Add(this); }
        /// <summary>
        /// Only the flag changes here. Unity also stops the object's coroutines when it is
        /// deactivated, while here they stay queued and resume once it is active again.
        /// </summary>
        public void SetActive(bool v) => activeSelf = v;
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// A method no component has is skipped silently here, unlike Unity's SendMessage, which
        /// logs an error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string method, object value = null) { foreach (var c in components.ToList()) Engine.Call(c, method, value); }
        public static GameObject Find(string n) => all.FirstOrDefault(g => g.activeSelf && g.name == n);
        public static GameObject FindGameObjectWithTag(string t) => all.FirstOrDefault(g => g.activeSelf && g.tag == t);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 v) => position += v;
    }

    public class Collider : Component { }

    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new();
        public void SetBool(string n, bool v) => parameters[n] = v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public override string ToString() => string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value));
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<(IEnumerator e, float at)> routines = new();
        public void StartCoroutine(string method) => Step((IEnumerator)GetType().GetMethod(method).Invoke(this, null));
        public void StopAllCoroutines() => routines.Clear();
        /// <summary>
        /// Every yielded value must be a WaitForSeconds here, unlike Unity, which also accepts null
        /// to wait one frame.
        /// </summary>
        void Step(IEnumerator e) { if (e.MoveNext()) routines.Add((e, Time.time + ((WaitForSeconds)e.Current).s)); }
        internal void Resume()
        {
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                try { Step(r.e); } catch (Exception x) { Engine.Report(x); }
            }
        }
    }

    public static class Engine
    {
        internal static void Call(object o, string method, object value = null)
        {
            var m = o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(o, m.GetParameters().Length > 0 ? new[] { value } : null); }
            catch (TargetInvocationException x) { Report(x.InnerException); }
        }

        internal static void Report(Exception x) => Console.WriteLine($"{x.GetType().Name}: {x.Message}");

        public static void Frame(float dt)
        {
            if (SceneManager.pending is int i)
            {
                SceneManager.pending = null;
                GameObject.all.Clear();
                SceneManager.scenes[i]();
            }
            Time.deltaTime = dt;
            Time.time += dt;
            var scripts = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var s in scripts.Where(s => !s.started)) { s.started = true; Call(s, "Start"); }
            foreach (var s in scripts.Where(s => s.gameObject.activeSelf)) Call(s, "Update");
            foreach (var s in scripts.Where(s => s.gameObject.activeSelf)) s.Resume();
            Input.last = new(Input.keys);
        }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : MonoBehaviour
    {
        public float duration;
        public event Action<PlayableDirector> played, stopped;
        public void Play() { played?.Invoke(this); StartCoroutine(nameof(Run)); }
        public IEnumerator Run() { yield return new WaitForSeconds(duration); stopped?.Invoke(this); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<Action> scenes = new();
        public static int? pending;
        public static void LoadScene(int i) => pending = i;
    }
}
