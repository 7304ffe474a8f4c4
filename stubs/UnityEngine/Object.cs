// Stand-in for the Unity engine: UnityEngine.Object with Unity's null semantics, Instantiate, Destroy and Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    public class Object {
        string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b) {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject g) return (T)(Object)CloneTree(g, out _);
            var c = (Component)(Object)original;
            CloneTree(c.gameObject, out var map);
            return (T)map[c];
        }

        static GameObject CloneTree(GameObject src, out Dictionary<object, object> map) {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copies = new List<Component>();
            var root = CopyObject(src, null, map, copies);
            root.name = src.name + "(Clone)";
            foreach (var c in copies) RemapFields(c, map);
            foreach (var c in copies) if (c is MonoBehaviour mb) mb.ResetLifecycle();
            EngineHost.roots.Add(root);
            EngineHost.Sync(root);
            return root;
        }

        static GameObject CopyObject(GameObject s, Transform parent, Dictionary<object, object> map, List<Component> copies) {
            var g = new GameObject(s.name, false) { active = s.active };
            Transform st = s.transform, t = g.transform;
            t.localPosition = st.localPosition;
            t.localScale = st.localScale;
            t.localEulerAngles = st.localEulerAngles;
            t.forward = st.forward;
            if (parent is not null) { t._parent = parent; parent.children.Add(t); }
            map[s] = g;
            map[st] = t;
            foreach (var c in s.components) {
                if (c is Transform) continue;
                // Every field is copied, private and non-serialized ones too, and reference fields
                // other than one-dimensional arrays and Lists stay shared with the original; Unity
                // copies through serialization, giving fresh copies of serialized class fields and
                // initial values to non-serialized ones.
                var k = (Component)c.MemberwiseClone();
                k.go = g;
                g.components.Add(k);
                map[c] = k;
                copies.Add(k);
            }
            foreach (var child in st.children) CopyObject(child.gameObject, t, map, copies);
            return g;
        }

        const BindingFlags FieldFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void RemapFields(object obj, Dictionary<object, object> map) {
            for (var t = obj.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(FieldFlags)) {
                    object v = f.GetValue(obj), r = Remap(v, map);
                    if (!ReferenceEquals(v, r)) f.SetValue(obj, r);
                }
        }

        static object Remap(object v, Dictionary<object, object> map) {
            if (v is null) return null;
            if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
            if (v is Array a && a.Rank == 1) {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
                var l = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) l.Add(Remap(e, map));
                return l;
            }
            return v;
        }

        /// <summary>
        /// Destroy here is as instant as DestroyImmediate, so the object equals null on the very
        /// next line; Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj is null || obj.destroyed) return;
            switch (obj) {
                case GameObject g: g.DestroyTree(); break;
                case Transform: Debug.LogError("Can't destroy Transform component; destroy the GameObject instead."); break;
                case Component c: c.DestroyComponent(); break;
                default: obj.destroyed = true; break;
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object {
            var all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            var found = new List<T>();
            foreach (var g in EngineHost.SceneObjects(true)) {
                if (g is T tg) found.Add(tg);
                foreach (var c in g.components) if (c is T tc) found.Add(tc);
            }
            return found.ToArray();
        }
    }
}
