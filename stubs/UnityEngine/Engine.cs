// Stand-in for the Unity engine, not Unity: time, input, the camera and the data folder, with the
// host's side of each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    /// <summary>Advanced by the player loop, one step at a time.</summary>
    public static class Time {
        internal static int frames;
        internal static int levelFrame;

        public static float time => frames * PlayerLoop.step;
        public static float timeSinceLevelLoad => (frames - levelFrame) * PlayerLoop.step;
    }

    public enum KeyCode {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Space,
        LeftControl,
        R,
        Mouse0
    }

    /// <summary>
    /// The host presses and releases keys and moves the mouse; GetKeyDown and GetKeyUp hold for the
    /// one frame after the change.
    /// </summary>
    public static class Input {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static void Press(KeyCode key) {
            if (held.Add(key)) {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key) {
            if (held.Remove(key)) {
                up.Add(key);
            }
        }

        internal static void EndFrame() {
            down.Clear();
            up.Clear();
        }

        internal static void Clear() {
            held.Clear();
            EndFrame();
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>A plain orthographic camera of a 1280 by 720 screen, 5 units high each side of its centre.</summary>
    public sealed class Camera : Behaviour {
        const float width = 1280, height = 720, halfHeight = 5;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => PlayerLoop.live
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 screen) {
            float unitsPerPixel = 2 * halfHeight / height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (screen.x - width / 2) * unitsPerPixel, at.y + (screen.y - height / 2) * unitsPerPixel, at.z + screen.z);
        }
    }

    public static class Application {
        /// <summary>A folder under the user's data directory; UNITY_PERSISTENT_DATA_PATH points it elsewhere.</summary>
        public static string persistentDataPath {
            get {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PolarBear");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
