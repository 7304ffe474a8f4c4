// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (messages, coroutines) and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go is not null) go.name = value; } }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

        internal void DestroyComponent() {
            if (this is MonoBehaviour mb) mb.Disable();
            destroyed = true;
            go.components.Remove(this);
        }
    }

    public class Behaviour : Component {
        bool _enabled = true;

        public bool enabled {
            get => _enabled;
            set {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb) mb.Sync();
            }
        }

        public bool isActiveAndEnabled => _enabled && go is not null && go.Live;
    }

    /// <summary>
    /// Only these five messages are sent in this stub; Unity also sends FixedUpdate, LateUpdate,
    /// OnDestroy and more.
    /// </summary>
    internal enum Message { Awake, OnEnable, OnDisable, Start, Update }

    public class MonoBehaviour : Behaviour {
        static readonly Dictionary<Type, MethodInfo[]> messageCache = new Dictionary<Type, MethodInfo[]>();
        internal bool awoken, started, live;

        internal void ResetLifecycle() => awoken = started = live = false;

        internal void Send(Message msg) {
            var type = GetType();
            if (!messageCache.TryGetValue(type, out var methods)) {
                methods = new MethodInfo[5];
                const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (int i = 0; i < methods.Length; i++)
                    for (var t = type; t != null && t != typeof(MonoBehaviour) && methods[i] == null; t = t.BaseType)
                        methods[i] = t.GetMethod(((Message)i).ToString(), flags, null, Type.EmptyTypes, null);
                messageCache[type] = methods;
            }
            var m = methods[(int)msg];
            if (m == null) return;
            // An exception escapes to the caller, where Unity logs it and goes on; the return
            // value is dropped, so an IEnumerator Start never runs, unlike Unity, which starts it
            // as a coroutine.
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // Brings the lifecycle state in line with the object's activity and `enabled`.
        internal void Sync() {
            if (destroyed) return;
            if (!go.Live) {
                EngineHost.StopCoroutines(this);
                Disable();
                return;
            }
            if (!awoken) {
                awoken = true;
                Send(Message.Awake);
                if (destroyed || !go.Live || !awoken) return;
            }
            if (enabled && !live) {
                live = true;
                Send(Message.OnEnable);
            } else if (!enabled) Disable();
        }

        internal void Disable() {
            if (!live) return;
            live = false;
            Send(Message.OnDisable);
        }

        internal void RunStart() {
            started = true;
            Send(Message.Start);
        }

        public Coroutine StartCoroutine(IEnumerator routine) {
            if (routine == null) return null;
            if (destroyed || !go.Live) {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            EngineHost.coroutines.Add(c);
            c.Step();
            return c;
        }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        int yieldFrame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready => Time.frameCount > yieldFrame && Time.time >= resumeAt;

        internal void Step() {
            bool more;
            // A throwing coroutine ends and its exception reaches Step's caller; Unity logs it and
            // stops just that coroutine.
            try { more = routine.MoveNext(); } catch { done = true; throw; }
            if (!more) {
                done = true;
                return;
            }
            yieldFrame = Time.frameCount;
            // Any other yielded value waits one frame, so yielding a Coroutine does not wait for
            // it to finish as in Unity.
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    public sealed class Transform : Component {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        /// <summary>
        /// Rotation is never applied: forward is a plain field only LookAt sets, and position math
        /// ignores localEulerAngles, unlike Unity.
        /// </summary>
        public Vector3 forward = Vector3.forward;

        public Vector3 position {
            get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Vector3 lossyScale {
            get {
                var s = localScale;
                for (var p = _parent; p is not null; p = p._parent) s = Vector3.Scale(s, p.localScale);
                return s;
            }
        }

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) {
            if (ReferenceEquals(newParent, _parent)) return;
            for (var t = newParent; t is not null; t = t._parent)
                if (ReferenceEquals(t, this)) { Debug.LogError("Can't parent a Transform to its own child."); return; }
            var world = position;
            if (_parent is not null) _parent.children.Remove(this); else EngineHost.roots.Remove(gameObject);
            _parent = newParent;
            if (newParent is not null) newParent.children.Add(this); else if (!gameObject.prefab) EngineHost.roots.Add(gameObject);
            position = world;
            EngineHost.Sync(gameObject);
        }

        public Vector3 TransformPoint(Vector3 point) {
            var p = localPosition + Vector3.Scale(point, localScale);
            return _parent is null ? p : _parent.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 point) {
            var p = (_parent is null ? point : _parent.InverseTransformPoint(point)) - localPosition;
            return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
    }
}
