// Stand-in for the Unity engine (not the engine itself): objects, components, the transform
// hierarchy and behaviours, with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object o) => Engine.doomed.Add(o);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied in this stub: passing a Component fails this cast
            // with InvalidCastException, whereas Unity clones that component's whole object and
            // returns the copied component.
            var copy = ((GameObject)original).Copy(null, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // References inside the copied hierarchy point at the copies, as in the engine.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Engine.Any | System.Reflection.BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
            if (copy.activeInHierarchy) Engine.Awaken(copy);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && activeInHierarchy) Engine.Awaken(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // In this stub AddComponent runs no Awake, unlike Unity, which calls Awake on a new
            // MonoBehaviour at once when its object is active.
            var c = new T { go = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.destroyed);

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = g;
            map[transform] = g.transform;
            g.transform.parent = parent;
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            g.transform.localScale = transform.localScale;
            foreach (var c in components.Skip(1))
            {
                var k = c.Clone();
                k.go = g;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(g.transform, map);
            return g;
        }

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(c => c.gameObject.Kill());
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            // Setting parent here keeps localPosition, localRotation and localScale, so the world
            // pose shifts with the new parent, whereas Unity's parent setter keeps the world
            // position, rotation and scale and recomputes the local ones.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent is null ? value : parent.InverseTransformPoint(value);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            return Vector3.Scale(new Vector3(1 / s.x, 1 / s.y, 1 / s.z), Quaternion.Inverse(rotation) * (p - position));
        }

        public void Translate(Vector3 v) => position += rotation * v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        internal override Component Clone() => throw new InvalidOperationException();
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(string methodName)
        {
            var r = new Engine.Routine { owner = this, name = methodName, body = (IEnumerator)Engine.Call(this, methodName) };
            Engine.routines.Add(r);
            r.Step();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var r in Engine.routines.Where(r => r.owner == (object)this && r.name == methodName)) r.done = true;
        }

        internal override Component Clone()
        {
            var c = (MonoBehaviour)base.Clone();
            c.awoken = c.started = false;
            return c;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
