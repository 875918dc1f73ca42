using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        levelController.thisLevel = 0;
        openingCamMovement.canBeginGame = openingCamMovement.cueCredits = creditsScript.cueNewscast = false;
        polarBear.destroyIt = polarBear.screenWipe = polarBear.inFrontOfHouse = false;
        modelPolarBear.turnCamera = polarBearNarrationsLevel6.recordingOver = hitBoxScript.attackedByBear = false;
    }

    public static GameObject Object(string name, string tag = "Untagged", GameObject parent = null) {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent?.transform);
        return g;
    }

    public static T Add<T>(string name, string tag = "Untagged") where T : Component, new() {
        return Object(name, tag).AddComponent<T>();
    }

    /// <summary>Adds T to g with its sounds as clips of 2 s named after their fields, its art blank and its AudioSource on g.</summary>
    public static T Wired<T>(GameObject g) where T : Component, new() {
        T component = g.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.FieldType == typeof(AudioClip)) {
                field.SetValue(component, Clip(2, field.Name));
            } else if (field.FieldType == typeof(Sprite)) {
                field.SetValue(component, new Sprite());
            } else if (field.FieldType == typeof(AudioSource)) {
                field.SetValue(component, g.GetComponent<AudioSource>() ?? g.AddComponent<AudioSource>());
            }
        }
        return component;
    }

    public static string[] Played(AudioSource source) {
        return source.playedClips.Select(c => c.name).ToArray();
    }

    /// <summary>The scene's save and the level's controller.</summary>
    public static void Level(float level) {
        Save(level);
        Add<levelController>("Level Controller").levelNumber = level;
    }

    /// <summary>The bear with its black-out and hit box, under parent when given.</summary>
    public static polarBear Body(GameObject parent = null) {
        GameObject body = Object("PolarBearBody", "Player", parent);
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Animator>();
        polarBear bear = body.AddComponent<polarBear>();
        bear.blackOut = Object("Black Out", "Untagged", parent);
        bear.blackOut.AddComponent<SpriteRenderer>();
        bear.hitBox = Object("DamageHitbox", "Untagged", parent);
        bear.hitBox.AddComponent<hitBoxScript>().polarBearBody = body;
        return bear;
    }

    public static polarBear Bear(float level) {
        Level(level);
        return Body();
    }

    /// <summary>A parent bear guarding its cubs from the bear.</summary>
    public static parentPolarBear Parent(polarBear bear) {
        GameObject parent = Object("Parent", "parentBear");
        parent.AddComponent<Animator>();
        parentPolarBear behaviour = parent.AddComponent<parentPolarBear>();
        behaviour.hitBox = bear.hitBox;
        behaviour.polarBear = bear.gameObject;
        behaviour.scars = Object("Scars");
        return behaviour;
    }

    /// <summary>The level's camera with the opening camera's screens, logo and game plane.</summary>
    public static openingCamMovement OpeningCamera(Quaternion rotation) {
        GameObject camera = Object("Main Camera", "MainCamera");
        camera.transform.rotation = rotation;
        openingCamMovement opening = camera.AddComponent<openingCamMovement>();
        opening.LRNLogo = Object("Logo");
        opening.staticPlane = Object("Static");
        opening.staticPlane.SetActive(false);
        opening.polarBearRender = Object("Game Plane");
        opening.polarBearRender.SetActive(false);
        opening.originalTVScreen = Object("TV Screen");
        return opening;
    }

    /// <summary>Starts the scene and lets play begin, as the opening camera does once at the TV.</summary>
    public static void Begin() {
        PlayerLoop.Step();
        openingCamMovement.canBeginGame = true;
    }

    public static void Trigger(Component receiver, string message, GameObject other) {
        receiver.gameObject.SendMessage(message, other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());
    }

    /// <summary>What the save file holds now.</summary>
    public static GameSave OnDisk() {
        GameSave read = new GameSave();
        read.Load();
        return read;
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
