// Stand-in for Unity's engine: objects, components, behaviours and the transform hierarchy.
// Written from what the game's scripts call; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == compares identity, as Unity's does
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        // A destroyed object equals null
        static bool Gone(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!Gone(obj)) Engine.Destroy(obj, t);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        readonly bool inScene;
        bool active = true;

        // inScene false makes a prefab: kept out of the running scene until instantiated
        public GameObject(string name = "GameObject", bool inScene = true)
        {
            this.name = name;
            this.inScene = inScene;
            Add(new Transform());
            if (inScene) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene && c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        // Copies this object with its components (field values) and children into the running scene
        internal GameObject Copy(Transform parent)
        {
            // The copy keeps the original's name, where Unity's Instantiate appends "(Clone)".
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.angle = transform.angle;
            // Components are shallow copies, so fields that point at the original's objects or
            // lists still point at them, where Unity's Instantiate remaps references inside the
            // copied hierarchy.
            foreach (Component c in components.Skip(1)) copy.Add(c.Clone());
            foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInParent<T>() where T : Component =>
            GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool Runs => enabled && gameObject.activeInHierarchy;
        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    // Position, rotation about z and scale, relative to the parent
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float angle;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // Keeps the world position and rotation
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        float worldAngle => angle + (parent == null ? 0 : parent.worldAngle);
        public Quaternion rotation
        {
            get => new Quaternion(worldAngle);
            set => angle = value.angle - (parent == null ? 0 : parent.worldAngle);
        }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }
        public Vector3 up => Rotate(new Vector3(0, 1, 0), worldAngle);

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + Rotate(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
            return parent == null ? v : parent.TransformPoint(v);
        }
        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent != null) p = parent.InverseTransformPoint(p);
            Vector3 v = Rotate(p - localPosition, -angle);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            // Only axis.z is used, as a multiplier on the angle, so (0, 0, 2) turns twice as far;
            // Unity turns about the full axis, taken as a direction.
            degrees *= axis.z;
            position = point + Rotate(position - point, degrees);
            angle += degrees;
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
