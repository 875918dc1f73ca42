// Stand-in for the Unity engine, not Unity: objects, components and the transform hierarchy, with
// only the members the game's scripts and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) {
            PlayerLoop.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        /// <summary>
        /// Copies the whole tree of the original, placed at position and rotation. References between
        /// objects inside the tree point at the copies; the copy wakes at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = source.CloneTree(null, map);
            foreach (Object made in map.Values) {
                if (made is Component component && !(made is Transform)) {
                    component.Remap(map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            PlayerLoop.Wake(copy);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Creates the object in the running scene, with its transform.</summary>
        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.live.Add(this);
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>The first component that is a T.</summary>
        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type) {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        /// <summary>An active object of the running scene by name.</summary>
        public static GameObject Find(string name) {
            return PlayerLoop.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>Calls the named method on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value) {
            if (!activeInHierarchy) {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                PlayerLoop.Call(behaviour, methodName, value);
            }
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map) {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.Attach(parent);
            foreach (Component component in components.Where(c => !(c is Transform))) {
                Component made = component.Copy();
                made.gameObject = copy;
                copy.components.Add(made);
                map[component] = made;
            }
            foreach (Transform child in transform.children) {
                child.gameObject.CloneTree(copy.transform, map);
            }
            return copy;
        }
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type) {
            return gameObject.GetComponent(type);
        }

        internal Component Copy() {
            Component copy = (Component)MemberwiseClone();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }

        /// <summary>Points each field that names an object of the copied tree at its copy.</summary>
        internal void Remap(Dictionary<Object, Object> map) {
            const System.Reflection.BindingFlags fields = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            for (System.Type type = GetType(); type != typeof(Object); type = type.BaseType) {
                foreach (var field in type.GetFields(fields)) {
                    if (field.GetValue(this) is Object value && map.TryGetValue(value, out Object copy)) {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        public static void print(object message) {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Position follows the parent by translation only; rotation and scale are the object's own.
    /// </summary>
    public sealed class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position, as Unity's SetParent(parent) does.</summary>
        public void SetParent(Transform newParent) {
            Vector3 world = position;
            parent?.children.Remove(this);
            Attach(newParent);
            position = world;
        }

        internal void Attach(Transform newParent) {
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
