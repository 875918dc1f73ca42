// The host's part for Level 1, on the Unity stand-in in stubs/: builds the objects that scene holds
// from the game's own classes, wires their fields as the scene's inspector would, then clicks Start,
// walks the bear to six seals and the den, and runs on through the credits and the newscast until
// blackFade loads Level2. Each stage prints one line.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
    static polarBear bear;
    static Button start;
    static GameObject[] seals;
    static GameObject den;

    static void Main() {
        SceneManager.sceneLoaded += (scene, mode) => {
            if (scene.name == "Level1") {
                BuildLevel1();
            }
            Print("loaded " + scene.name);
        };
        SceneManager.LoadScene("Level1", LoadSceneMode.Single);
        PlayerLoop.Step();

        PlayerLoop.Run(8);
        Print("title faded in");
        start.onClick.Invoke();
        Print("Start clicked");
        Until(() => openingCamMovement.canBeginGame, 60, "the opening camera reaches the TV: canBeginGame");

        Input.Press(KeyCode.RightArrow);
        foreach (GameObject seal in seals) {
            Until(() => bear.transform.position.x >= seal.transform.position.x, 10, "");
            bear.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(seal));
            PlayerLoop.Step();
            Print("ate a seal");
        }
        Until(() => bear.transform.position.x >= den.transform.position.x, 10, "");
        Input.Release(KeyCode.RightArrow);
        bear.gameObject.SendMessage("OnTriggerEnter2D", den.GetComponent<Collider2D>());
        PlayerLoop.Step();
        Print("entered the den");

        Until(() => creditsScript.cueNewscast, 30, "credits music faded: newscast cued");
        Until(() => SceneManager.GetActiveScene().name == "Level2", 70, "");
    }

    static void Until(Func<bool> done, float seconds, string stage) {
        if (!PlayerLoop.RunUntil(done, seconds)) {
            throw new InvalidOperationException("not reached in " + seconds + " s: " + stage);
        }
        if (stage != "") {
            Print(stage);
        }
    }

    static void Print(string stage) {
        GameSave save = GameSave.gameSave;
        Console.WriteLine($"{Time.time,7:0.00} s  {stage,-52} belly {bear?.belly ?? 0}  " +
            $"save: level {save?.currentLevel} swam {save?.swamMuch} wolves {save?.diedToWolves} babies {save?.ateBabies} oil {save?.diedToOil}  " +
            $"blackout {bear?.canBlackOut} atDen {bear?.atDen}");
    }

    static GameObject Make(string name, string tag = "Untagged", bool active = true) {
        GameObject g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        return g;
    }

    /// <summary>Adds a component whose sounds are clips of 3 s and whose art is a blank placeholder.</summary>
    static T With<T>(GameObject g) where T : Component, new() {
        T component = g.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.FieldType == typeof(AudioClip)) {
                field.SetValue(component, AudioClip.Create(field.Name, 3000, 1, 1000, false));
            } else if (field.FieldType == typeof(Sprite)) {
                field.SetValue(component, new Sprite());
            } else if (field.FieldType == typeof(AudioSource)) {
                field.SetValue(component, g.GetComponent<AudioSource>() ?? g.AddComponent<AudioSource>());
            }
        }
        return component;
    }

    static void BuildLevel1() {
        With<GameSave>(Make("GameSave"));
        With<levelController>(Make("Level Controller")).levelNumber = 1;

        GameObject blackBackdrop = Make("Black Backdrop");
        UITitlesFade Title(string name) {
            GameObject g = Make(name);
            UITitlesFade fade = With<UITitlesFade>(g);
            fade.image = With<Image>(g);
            fade.blackBG = blackBackdrop;
            return fade;
        }
        UITitlesFade title = Title("Title"), controls = Title("Controls"), button = Title("Start Button");
        start = With<Button>(button.gameObject);

        GameObject camera = Make("Main Camera", "MainCamera");
        camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        With<Camera>(camera);
        cameraTitleScreenMovements titleCamera = With<cameraTitleScreenMovements>(camera);
        titleCamera.startButton = start;
        titleCamera.title = title.image;
        titleCamera.controls = controls.image;
        openingCamMovement opening = With<openingCamMovement>(camera);
        opening.LRNLogo = Make("Logo");
        opening.staticPlane = Make("Static", active: false);
        opening.polarBearRender = Make("Game Plane", active: false);
        opening.originalTVScreen = Make("TV Screen");
        With<cameraSoundEffects>(camera);

        GameObject body = Make("PolarBearBody", "Player");
        With<SpriteRenderer>(body);
        With<Animator>(body);
        bear = With<polarBear>(body);
        bear.blackOut = Make("Black Out", active: false);
        With<SpriteRenderer>(bear.blackOut);
        GameObject hitBox = Make("DamageHitbox");
        With<hitBoxScript>(hitBox).polarBearBody = body;
        bear.hitBox = hitBox;
        polarBearEnergy energy = With<polarBearEnergy>(body);
        energy.energyBar = With<Slider>(Make("Energy Bar"));
        energy.Fill = With<Image>(Make("Energy Fill"));
        With<polarBearNarrationsLevel1>(body).hitBox = hitBox;
        polarSoundFX sounds = With<polarSoundFX>(Make("Bear Sounds"));
        sounds.polarBear1 = body;
        sounds.polarbearHitBox = hitBox;

        seals = new GameObject[6];
        for (int i = 0; i < seals.Length; i++) {
            seals[i] = Make("Seal", "Seal");
            seals[i].transform.position = new Vector3(2 + 2 * i, 0, 0);
        }
        den = Make("Den", "Den");
        den.transform.position = new Vector3(16, 0, 0);
        With<BoxCollider2D>(den);

        GameObject newscast = Make("Newscast Plane");
        newscastPlane news = With<newscastPlane>(newscast);
        news.rend = With<Renderer>(newscast);
        news.video1 = Make("Newscast Video 1", active: false);
        news.video2 = Make("Newscast Video 2", active: false);
        news.blackBG = blackBackdrop;
        GameObject fade = Make("Black Fade");
        blackFade black = With<blackFade>(fade);
        black.thisRectangle = With<Image>(fade);
        black.newscastPlane = newscast;
        GameObject credits = Make("Credits");
        With<SpriteRenderer>(credits);
        With<creditsScript>(credits).bear = body;
        With<LevelSoundtrack>(Make("Level Soundtrack"));
    }
}
