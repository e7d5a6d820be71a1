// Stand-in for the Unity engine: objects, components, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        // Copies the object with its components; fields that point at the original or its
        // components point at the copy's.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance)
            {
                [original] = copy,
                [original.transform] = copy.transform,
            };
            // The copy is a shallow MemberwiseClone of every field, private ones included, with
            // only references to the original or its components redirected. Unity copies
            // serialized fields and gives others their initial values.
            foreach (Component c in original.components.Where(c => c is not Transform))
                map[c] = c.MemberwiseClone();
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                var clone = (Component)map[c];
                for (Type t = clone.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(clone) is object v && map.TryGetValue(v, out object to))
                            f.SetValue(clone, to);
                copy.Attach(clone);
            }
            return copy;
        }

        // Takes effect at the end of the frame; harmless on an object already destroyed.
        public static void Destroy(GameObject obj)
        {
            // Only whole objects can be destroyed here, with no delay; Unity's Destroy also takes
            // components and a delay.
            if (obj is not null) Host.doomed.Add(obj);
        }

        // As in Unity, a destroyed object, or a component of one, compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        static bool Gone(Object o) => o is null || o.destroyed || o is Component c && c.gameObject is GameObject g && g.destroyed;
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public sealed class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "GameObject") : this(name, false)
        {
        }

        // A prefab is held outside the scene: it gets no messages and no Find sees it.
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            Attach(new Transform());
            if (!prefab) Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool InScene => !destroyed && Host.objects.Contains(this);

        /// <summary>
        /// Only a flag is set here: no OnEnable or OnDisable is sent, and a component added while
        /// its object was inactive never gets Awake. Unity sends Awake on the first activation.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour b && active && InScene)
            {
                b.started = false;
                Host.Send(b, "Awake");
            }
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
        /// <summary>
        /// A tag that is not defined gives null or an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
        }

        // Turns about the object's own axes.
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force / mass * Host.Step;
    }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class Camera : Component
    {
        // The fixed screen and lens through which screen points are projected.
        public const float ScreenWidth = 1920, ScreenHeight = 1080, FieldOfView = 60;

        public static Camera main =>
            Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);

        // x and y in pixels from the bottom left, z the depth in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float halfHeight = MathF.Tan(FieldOfView / 2 * Mathf.Deg2Rad) * point.z;
            float halfWidth = halfHeight * ScreenWidth / ScreenHeight;
            var local = new Vector3((point.x / ScreenWidth * 2 - 1) * halfWidth, (point.y / ScreenHeight * 2 - 1) * halfHeight, point.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;

        public float GetAlpha() => alpha;
        public void SetAlpha(float value) => alpha = value;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
