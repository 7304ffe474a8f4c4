// Stand-in for the Unity engine: time, input, logging, random, resources and the built-in components and assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None = 0, Space = 32 }

    public static class Input {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Random {
        static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
    }

    public static class Application {
        static string _persistentDataPath;
        /// <summary>
        /// Defaults to the working directory and can be set, so save.json lands there; Unity's is
        /// read-only and points to a per-application folder.
        /// </summary>
        public static string persistentDataPath { get => _persistentDataPath ?? Directory.GetCurrentDirectory(); set => _persistentDataPath = value; }
    }

    public static class Resources {
        public static T Load<T>(string path) where T : Object {
            if (!EngineHost.prefabs.TryGetValue(path, out var g) || g == null) return null;
            return g is T t ? t : g.GetComponent<T>();
        }
    }

    public static class Gizmos {
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class RenderTexture : Object {
        public int width, height, depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(RenderTexture source) : this(source.width, source.height, source.depth) { }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Light : Behaviour { }
    public class Canvas : Behaviour { }
    public class Cloth : Behaviour { }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// Plays nothing and leaves isPlaying as it is; Unity plays the clip once at the source
        /// volume times volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public class Camera : Behaviour {
        public RenderTexture targetTexture;
        public int pixelWidth = 1920, pixelHeight = 1080;
        public float orthographicSize = 5;

        /// <summary>
        /// Picks the first enabled camera on an active object, with no check of the MainCamera tag
        /// that Unity requires.
        /// </summary>
        public static Camera main {
            get {
                foreach (var g in EngineHost.SceneObjects(true))
                    foreach (var c in g.components)
                        if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }

        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            var c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p) {
            var c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (p.y - c.y) / UnitsPerPixel + pixelHeight / 2f, p.z - c.z);
        }

        public void Render() { }
    }
}
