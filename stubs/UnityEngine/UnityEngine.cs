// A plain stand-in for the Unity engine, which these machines lack and which is not rebuilt.
// It holds only the members that the scripts in src/, example/ and tests/ call, each doing what
// the engine does with them. There is no rendering, physics or hierarchy maths: a transform keeps
// its world and local values as they are set. Resources.Add and Object.RestartEngine are the
// stand-in's own: they put an asset where the engine's Resources folders would hold it, and
// forget every scene object and asset, as a fresh start of the engine would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The GameObjects of the scene, earliest created first.
        /// </summary>
        internal static List<GameObject> scene = new List<GameObject>();

        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null);
        }

        /// <summary>
        /// Clones a GameObject with its components and children and places the clone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = ((GameObject)original).Clone();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Every component of that type in the scene, the earliest created first.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject gameObject in scene)
            {
                found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
            }
            return found.ToArray();
        }

        public static void RestartEngine()
        {
            scene.Clear();
            Resources.assets.Clear();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject()
        {
            name = "New Game Object";
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// The object's own components first, then its children's, depth-first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        /// <summary>
        /// Activating an object runs Awake on those of its components that have not run it yet.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (active)
            {
                foreach (Component component in components.ToArray())
                {
                    component.Wake();
                }
            }
        }

        private void Collect<T>(List<T> found)
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found);
            }
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (active)
            {
                component.Wake();
            }
            return component;
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject();
            copy.name = name;
            copy.active = active;
            copy.components.Clear();
            foreach (Component component in components)
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone().transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        private bool awake;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>
        /// A copy with every field's value, for a clone of its GameObject.
        /// </summary>
        internal virtual Component Clone()
        {
            Component copy = (Component)MemberwiseClone();
            copy.awake = false;
            return copy;
        }

        internal void Wake()
        {
            if (awake)
            {
                return;
            }
            awake = true;
            MethodInfo awakeMethod = GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awakeMethod != null)
            {
                awakeMethod.Invoke(this, null);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        internal override Component Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName)
        {
            Color color;
            colors.TryGetValue(propertyName, out color);
            return color;
        }
    }

    public class MeshRenderer : Component
    {
        private Material[] instances;

        public Material[] sharedMaterials { get; set; } = new Material[0];

        /// <summary>
        /// The renderer's own copies of its shared materials, made on first access.
        /// </summary>
        public Material[] materials
        {
            get
            {
                if (instances == null)
                {
                    instances = Array.ConvertAll(sharedMaterials, shared => new Material(shared));
                }
                return instances;
            }
        }
    }

    public static class Resources
    {
        internal static SortedDictionary<string, Object> assets = new SortedDictionary<string, Object>(StringComparer.Ordinal);

        /// <summary>
        /// Puts a prefab at a path such as "Cars/Red": it leaves the scene and takes the path's
        /// last part as its name, as an asset file would.
        /// </summary>
        public static void Add(string path, GameObject prefab)
        {
            prefab.name = path.Substring(path.LastIndexOf('/') + 1);
            foreach (Transform part in prefab.GetComponentsInChildren<Transform>())
            {
                Object.scene.Remove(part.gameObject);
            }
            assets[path] = prefab;
        }

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> found = new List<Object>();
            foreach (KeyValuePair<string, Object> asset in assets)
            {
                if (asset.Key.StartsWith(path + "/", StringComparison.Ordinal) && systemTypeInstance.IsInstanceOfType(asset.Value))
                {
                    found.Add(asset.Value);
                }
            }
            return found.ToArray();
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        /// <summary>
        /// From min up to, but not including, max; min when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? generator.Next(min, max) : min;
        }

        /// <summary>
        /// From min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            double share = generator.Next(int.MaxValue) / (double)(int.MaxValue - 1);
            return (float)(min + (max - (double)min) * share);
        }
    }

    public static class Application
    {
        public static string dataPath { get; set; }
    }

    public enum KeyCode
    {
        None = 0
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}
