// Stand-in for the Unity engine: GameObject, its activation and its components.
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, dying;
        readonly Transform _transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            _transform = new Transform { go = this };
            components.Add(_transform);
            if (inScene) EngineHost.roots.Add(this);
        }

        public Transform transform => _transform;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (_transform._parent is null || _transform._parent.gameObject.activeInHierarchy);

        // Active in hierarchy, in the scene (not an asset) and not being destroyed.
        internal bool Live {
            get {
                for (var g = this; ;) {
                    if (!g.active || g.dying || g.destroyed) return false;
                    var p = g._transform._parent;
                    if (p is null) return !g.prefab;
                    g = p.gameObject;
                }
            }
        }

        public void SetActive(bool value) {
            if (active == value) return;
            active = value;
            EngineHost.Sync(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { go = this };
            components.Add(c);
            if (c is MonoBehaviour mb) mb.Sync();
            return c;
        }

        public T GetComponent<T>() {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>() {
            var found = new List<T>();
            Collect(_transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found) {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.components) if (c is T x) found.Add(x);
            foreach (var child in t.children) Collect(child, found);
        }

        /// <summary>
        /// Takes effect at once: OnDisable runs for the tree's live behaviours, then it leaves the
        /// scene and equals null, and no OnDestroy follows; Unity defers destruction until after
        /// the current Update loop and sends OnDestroy.
        /// </summary>
        internal void DestroyTree() {
            if (destroyed) return;
            dying = true;
            EngineHost.Sync(this);
            MarkDestroyed();
            var p = _transform._parent;
            if (p is not null) p.children.Remove(_transform);
            else EngineHost.roots.Remove(this);
        }

        void MarkDestroyed() {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (var child in _transform.children) child.gameObject.MarkDestroyed();
        }
    }
}
