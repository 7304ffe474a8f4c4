// Stand-in for the Unity engine: the host side (scene, frame loop, prefab registry); not Unity API.
using System.Collections.Generic;

namespace UnityEngine {
    public static class EngineHost {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// One call is one frame: Start for newly live behaviours, then Update, then due
        /// coroutines; unlike Unity's loop, no FixedUpdate or LateUpdate pass runs.
        /// </summary>
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Input.down.Clear();
            Input.down.UnionWith(Input.pressed);
            Input.pressed.Clear();

            var behaviours = new List<MonoBehaviour>();
            foreach (var g in SceneObjects(true))
                foreach (var c in g.components)
                    if (c is MonoBehaviour mb && mb.live) behaviours.Add(mb);
            // As in Unity, every new behaviour's Start runs before any Update of the frame.
            foreach (var mb in behaviours)
                if (!mb.destroyed && mb.live && !mb.started) mb.RunStart();
            foreach (var mb in behaviours)
                if (!mb.destroyed && mb.live) mb.Send(Message.Update);

            foreach (var c in coroutines.ToArray()) {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.Live) c.done = true;
                else if (c.Ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            Input.down.Clear();
        }

        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        public static GameObject NewPrefab(string path) {
            var g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { prefab = true };
            prefabs[path] = g;
            return g;
        }

        public static void ClearScene() {
            foreach (var g in roots.ToArray()) Object.Destroy(g);
        }

        internal static void StopCoroutines(MonoBehaviour owner) {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        // Runs Awake/OnEnable/OnDisable as needed for every MonoBehaviour in the subtree.
        internal static void Sync(GameObject g) {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) mb.Sync();
            foreach (var child in g.transform.children.ToArray()) Sync(child.gameObject);
        }

        // Scene objects depth-first from the roots in creation order, a snapshot.
        internal static List<GameObject> SceneObjects(bool activeOnly) {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r.transform, list, activeOnly);
            return list;
        }

        static void Walk(Transform t, List<GameObject> list, bool activeOnly) {
            if (t.gameObject.destroyed || activeOnly && !t.gameObject.active) return;
            list.Add(t.gameObject);
            foreach (var child in t.children) Walk(child, list, activeOnly);
        }
    }
}
