// Stand-in for the Unity engine, not Unity: the UI components and events the scripts call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) {
            calls.Add(call);
        }

        /// <summary>The host's click, for a button's onClick.</summary>
        public void Invoke() {
            foreach (UnityAction call in calls.ToList()) {
                call();
            }
        }
    }
}

namespace UnityEngine.UI {
    public sealed class Image : Behaviour {
        public Color color { get; set; } = Color.white;
    }

    public sealed class Slider : Behaviour {
        public float value { get; set; }
    }

    public sealed class Button : Behaviour {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement {
    public enum LoadSceneMode {
        Single
    }

    public struct Scene {
        public string name { get; internal set; }
    }

    /// <summary>Scenes are not written: sceneLoaded lets the host build the loaded scene's objects.</summary>
    public static class SceneManager {
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) {
            PlayerLoop.sceneToLoad = sceneName;
        }

        internal static void Activate(string sceneName) {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Clear() {
            active = default;
            sceneLoaded = null;
        }
    }
}
