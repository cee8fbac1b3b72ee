// Stand-in only, not part of Unity's API: the host that plays Unity's part for the game's scripts.
// It keeps the scene, delivers frames, Invokes, presses, drags, contacts and keys, and carries out
// Destroy and level loads when the frame or host event that asked for them ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>The length of one frame, in milliseconds.</summary>
        public const int FrameMilliseconds = 20;

        class Scheduled
        {
            public MonoBehaviour target;
            public string method;
            public long due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly List<Object> destroying = new List<Object>();
        static readonly List<Action> atNextFrame = new List<Action>();
        static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static long now;
        static string levelToLoad;
        static GameObject pressed;

        /// <summary>Exceptions thrown by the scripts' messages, as Unity's console shows them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;

        /// <summary>Clears the scene, the clock, the input and what was recorded.</summary>
        public static void Reset()
        {
            objects.Clear();
            scheduled.Clear();
            destroying.Clear();
            atNextFrame.Clear();
            keysNext.Clear();
            Input.keysDown.Clear();
            Input.mousePosition = Vector3.zero;
            now = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            levelToLoad = null;
            pressed = null;
            Exceptions.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            Application.loadedLevelName = "";
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
        }

        /// <summary>An object kept outside the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>A blank placeholder for missing art.</summary>
        public static Sprite BlankSprite(string name) { return new Sprite { name = name }; }

        public static void Step() { Frame(FrameMilliseconds); }

        /// <summary>Runs every frame, and every Invoke due, within that many seconds.</summary>
        public static void Run(float seconds)
        {
            // Frames are a fixed 20 ms except the last, which is shortened to end exactly at the
            // target time, unlike Unity, whose frame time varies.
            long end = now + Milliseconds(seconds);
            while (now < end) Frame(Math.Min(FrameMilliseconds, end - now));
        }

        /// <summary>Reaches the object only if it is active and has an enabled collider.</summary>
        public static bool Press(GameObject target, Vector2 screenPoint)
        {
            if (target == null || target.destroyed || !target.activeInHierarchy) return false;
            if (!target.components.OfType<Collider2D>().Any(collider => collider.enabled)) return false;
            // The point only sets Input.mousePosition, so the target is reached wherever it lies,
            // unlike Unity, which picks the collider under the mouse by raycast.
            Input.mousePosition = screenPoint;
            pressed = target;
            SendToAll(target, "OnMouseDown");
            Flush();
            return true;
        }

        public static void Drag(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            // OnMouseDrag goes out once per Drag call, whereas Unity sends it every frame while
            // the button stays down.
            if (pressed != null && !pressed.destroyed && pressed.activeInHierarchy) SendToAll(pressed, "OnMouseDrag");
            Flush();
        }

        public static void Release()
        {
            if (pressed != null && !pressed.destroyed && pressed.activeInHierarchy) SendToAll(pressed, "OnMouseUp");
            pressed = null;
            Flush();
        }

        /// <summary>Sends OnTriggerEnter2D to each of two active objects with enabled colliders.</summary>
        public static bool Touch(GameObject first, GameObject second)
        {
            // Neither a Rigidbody2D nor a trigger collider is needed here, unlike Unity, which
            // sends OnTriggerEnter2D only when a trigger collider meets another collider and one
            // of them has a Rigidbody2D.
            var firstCollider = EnabledCollider(first);
            var secondCollider = EnabledCollider(second);
            if (firstCollider == null || secondCollider == null) return false;
            SendToAll(first, "OnTriggerEnter2D", secondCollider);
            SendToAll(second, "OnTriggerEnter2D", firstCollider);
            Flush();
            return true;
        }

        /// <summary>Runs the action when the next frame starts, before its Starts and Updates.</summary>
        public static void AtNextFrame(Action action) { atNextFrame.Add(action); }

        /// <summary>The key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        /// <summary>Selects the button's object, as the EventSystem does, and calls its onClick.</summary>
        public static void Click(UI.Button button)
        {
            EventSystems.EventSystem.current.currentSelectedGameObject = button.gameObject;
            Call(() => button.onClick.Invoke());
            Flush();
        }

        internal static void Register(GameObject gameObject) { objects.Add(gameObject); }

        internal static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
        }

        internal static void Schedule(MonoBehaviour target, string method, float seconds)
        {
            scheduled.Add(new Scheduled { target = target, method = method, due = now + Milliseconds(seconds) });
        }

        internal static void MarkDestroyed(Object target) { destroying.Add(target); }

        internal static void RequestLoad(string level) { levelToLoad = level; }

        static long Milliseconds(float seconds) { return (long)Math.Round(seconds * 1000.0); }

        static Collider2D EnabledCollider(GameObject target)
        {
            if (target == null || target.destroyed || !target.activeInHierarchy) return null;
            return target.components.OfType<Collider2D>().FirstOrDefault(collider => collider.enabled);
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.removed && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>AtNextFrame's actions, Starts, Updates, the Invokes due, then Destroy and a level load.</summary>
        static void Frame(long milliseconds)
        {
            now += milliseconds;
            Time.deltaTime = milliseconds / 1000f;
            Time.time = now / 1000f;
            Input.keysDown.Clear();
            Input.keysDown.UnionWith(keysNext);
            keysNext.Clear();
            var starting = atNextFrame.ToList();
            atNextFrame.Clear();
            foreach (var action in starting) Call(action);
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.started || !Live(behaviour)) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours())
                if (behaviour.started && Live(behaviour)) Send(behaviour, "Update");
            var due = scheduled.Where(s => s.due <= now).OrderBy(s => s.due).ToList();
            foreach (var call in due)
            {
                scheduled.Remove(call);
                if (!call.target.removed && !call.target.gameObject.destroyed) Send(call.target, call.method);
            }
            Input.keysDown.Clear();
            Flush();
        }

        static void Flush()
        {
            while (destroying.Count > 0)
            {
                var target = destroying[0];
                destroying.RemoveAt(0);
                if (target is GameObject gameObject) DestroyObject(gameObject);
                else if (target is Component component && !component.removed) RemoveComponent(component);
            }
            if (levelToLoad == null) return;
            Application.loadedLevelName = levelToLoad;
            levelToLoad = null;
            pressed = null;
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyObject(root);
            Flush();
        }

        static void DestroyObject(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            gameObject.destroyed = true;
            foreach (var child in gameObject.transform.children.ToList()) DestroyObject(child.gameObject);
            foreach (var component in gameObject.components.ToList()) RemoveComponent(component);
            objects.Remove(gameObject);
        }

        static void RemoveComponent(Component component)
        {
            component.removed = true;
            component.gameObject.components.Remove(component);
            if (component is MonoBehaviour behaviour) Send(behaviour, "OnDestroy");
        }

        static void SendToAll(GameObject target, string message, params object[] arguments)
        {
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                if (!behaviour.removed) Send(behaviour, message, arguments);
        }

        /// <summary>Finds the message by name through the class hierarchy, at any visibility.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            var key = (behaviour.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (var type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == arguments.Length);
                messages[key] = method;
            }
            if (method != null) Call(() => method.Invoke(behaviour, arguments));
        }

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception thrown)
            {
                var error = thrown is TargetInvocationException && thrown.InnerException != null ? thrown.InnerException : thrown;
                Console.WriteLine(error.GetType().Name + ": " + error.Message + Environment.NewLine + error.StackTrace);
                Exceptions.Add(error);
            }
        }
    }
}
