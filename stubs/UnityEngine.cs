//Stand-in for the Unity engine (not rebuilt): only the members that the scripts and the start use.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool dead;

        public static implicit operator bool(Object o) => o != null && !o.dead;

        /// <summary>
        /// The object is marked dead and removed at once, whereas Unity delays destruction until
        /// the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.dead = true;
            GameObject.scene.Remove(o as GameObject);
        }

        //Copies the prefab with its children and components; references into the prefab point at the copy
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original as GameObject, parent, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        //Listeners added at run time stay with the original
                        if (v is UnityEvent) f.SetValue(c, new UnityEvent());
                        else if (v != null && map.TryGetValue(v, out var n)) f.SetValue(c, n);
                    }
            return (T)(object)copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map)
        {
            var n = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = n;
            map[g.transform] = n.transform;
            n.transform.position = g.transform.position;
            n.transform.parent = parent;
            foreach (var c in g.parts.Where(c => !(c is Transform)))
                n.parts.Add((Component)(map[c] = c.MemberwiseClone()));
            foreach (var child in g.transform.children.ToList())
                Copy(child.gameObject, n.transform, map);
            return n;
        }
    }

    public class GameObject : Object
    {
        //Objects of the loaded level
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> parts = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            parts.Add(c);
            return c;
        }

        //Calls the method, private too, on each script of an active object
        public void SendMessage(string method, object arg = null)
        {
            // A method that no script has is skipped silently here, while Unity's default options
            // log an error for a message without receiver.
            if (!activeInHierarchy) return;
            foreach (var c in parts.ToList())
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, arg == null ? null : new[] { arg });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public IEnumerable<Transform> children => GameObject.scene.Select(g => g.transform).Where(t => t.parent == this);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Sprite : Object { }

    public class Collision
    {
        public GameObject gameObject;
    }

    //A sphere around its object's position
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    //Looks along +z from its position
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.scene.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// The screen point is ignored and the direction is fixed to +z, unlike Unity, which casts
        /// through that point along the camera's orientation.
        /// </summary>
        public Ray ScreenPointToRay(Vector2 position) => new Ray { origin = transform.position, direction = new Vector3(0, 0, 1) };
    }

    public static class Physics
    {
        //Nearest active collider on the ray within the distance
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            foreach (var g in GameObject.scene.Where(g => g.activeInHierarchy))
            {
                var c = g.GetComponent<Collider>();
                Vector3 o = ray.origin, d = ray.direction, p = g.transform.position;
                float x = p.x - o.x, y = p.y - o.y, z = p.z - o.z, t = x * d.x + y * d.y + z * d.z;
                if (c != null && t >= 0 && t <= maxDistance && x * x + y * y + z * z - t * t <= c.radius * c.radius)
                {
                    maxDistance = t;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 here, where Unity reports the real window size.
        /// </summary>
        public static int width = 800, height = 600;
    }

    public static class GUI
    {
        //What was drawn where, instead of rendering it
        public static List<(Rect, Texture)> drawn = new List<(Rect, Texture)>();
        public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, image));
    }

    //Ints by key, saved to a file in the working folder and read back at the first use
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void DeleteAll() => prefs = new Dictionary<string, int>();
        public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement { }
