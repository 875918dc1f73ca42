using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects the tests share, as a scene would hold them, on a fresh player loop.</summary>
static class Build {
    public static readonly string saveFile;

    static Build() {
        string folder = Path.Combine(Path.GetTempPath(), "polar-bear-tests-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
        saveFile = Path.Combine(Application.persistentDataPath, "playerSaveData.dat");
    }

    /// <summary>An empty scene, no save on disk, time and input at the start.</summary>
    public static void Fresh() {
        PlayerLoop.Reset();
        File.Delete(saveFile);
    }

    public static GameObject Object(string name, string tag = "Untagged", GameObject parent = null) {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform);
        return g;
    }

    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() {
        return Object(name, tag).AddComponent<T>();
    }

    public static AudioClip Clip(float seconds, string name = "clip") {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    public static GameSave Save(float level) {
        GameSave save = Add<GameSave>("GameSave");
        save.currentLevel = level;
        return save;
    }
}
