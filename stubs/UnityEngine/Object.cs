// Stand-in for Unity's engine (UnityEngine.dll), not Unity itself: the object model the game's
// scripts use, with Unity's names and meanings. EngineHost plays Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// No == operator is defined here, so a destroyed Object does not compare equal to null, unlike
    /// Unity, which overloads == for that.
    /// </summary>
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Takes effect when the frame or host event that asked for it ends.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) EngineHost.MarkDestroyed(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>Clones a GameObject with its components and children as "name(Clone)".</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only GameObjects can be cloned, since the original is cast to GameObject, and the
            // rotation argument is ignored; Unity also clones components and applies the rotation.
            var copy = Clone((GameObject)(Object)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var component in original.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a cloned script still refers to the
                // original hierarchy's objects, whereas Unity remaps those references to the
                // copies.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform);
            return copy;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) EngineHost.Register(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// No OnEnable or OnDisable is sent here, though Unity sends them when activation changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            // Awake is not sent to the new component, though Unity calls it as the component is
            // added.
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return EngineHost.Find(name); }
    }

    public class Component : Object
    {
        internal bool removed;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method once, that many seconds later.</summary>
        public void Invoke(string methodName, float time) { EngineHost.Schedule(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>A child's position is its parent's position plus its localPosition.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 angles;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z)); }
        }

        static float Degrees(float angle) { return (angle % 360 + 360) % 360; }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(child => child.name == name); }

        public void Rotate(Vector3 eulers) { eulerAngles = angles + eulers; }
    }
}
