/*
 * Builds the title screen and the opening from a camera carrying the opening, title-screen and
 * sound components, with three fading UI parts sharing one black backdrop. It steps time to check
 * each stage: the idle hold and sway, the start button's hand-over, starting straight into a saved
 * level, the opening camera's glide to the TV with its static and reveal, the level-1 spotlight
 * delay, and the TV remote's rise, newscast swap and fade into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests {
    static openingCamMovement Camera(float level, Quaternion rotation) {
        Build.Level(level);
        return Build.OpeningCamera(rotation);
    }

    static cameraTitleScreenMovements TitleScreen(float savedLevel, out UITitlesFade title) {
        Build.Fresh();
        // The saved level decides where start goes; the title itself always runs as level 1 facing
        // yaw 90.
        new GameSave { currentLevel = savedLevel }.Save();
        GameObject camera = Camera(1, Quaternion.Euler(0, 90, 0)).gameObject;
        cameraTitleScreenMovements titleCamera = camera.AddComponent<cameraTitleScreenMovements>();
        Build.Wired<cameraSoundEffects>(camera);
        GameObject backdrop = Build.Object("Black Backdrop");
        // Each fade gets its own Image but all share the one backdrop, so title.blackBG is the
        // same object for all three.
        UITitlesFade Fade(string name) {
            UITitlesFade fade = Build.Add<UITitlesFade>(name);
            fade.image = fade.gameObject.AddComponent<Image>();
            fade.blackBG = backdrop;
            return fade;
        }
        title = Fade("Title");
        titleCamera.title = title.image;
        titleCamera.controls = Fade("Controls").image;
        titleCamera.startButton = Fade("Start").gameObject.AddComponent<Button>();
        return titleCamera;
    }

    [Fact]
    public void TitleSwaysThenStartCentresFadesAndHandsOver() {
        cameraTitleScreenMovements titleCamera = TitleScreen(1, out UITitlesFade title);
        AudioSource music = titleCamera.GetComponent<AudioSource>();
        // For 6.9 s the camera holds at yaw 90, the backdrop is hidden, the title is opaque and
        // the music loops.
        PlayerLoop.Run(6.9f);
        Assert.Equal(90, titleCamera.transform.rotation.eulerAngles.y, 3);
        Assert.False(title.blackBG.activeSelf);
        Assert.Equal(1, title.image.color.a, 2);
        Assert.True(music.loop);

        // Then it sways past 97 degrees and back below 83, and at that point it is still above
        // 82.5.
        Assert.True(PlayerLoop.RunUntil(() => titleCamera.transform.rotation.eulerAngles.y >= 97, 10));
        Assert.True(PlayerLoop.RunUntil(() => titleCamera.transform.rotation.eulerAngles.y <= 83, 20));
        Assert.True(titleCamera.transform.rotation.eulerAngles.y > 82.5f);

        titleCamera.startButton.onClick.Invoke();
        openingCamMovement opening = titleCamera.GetComponent<openingCamMovement>();
        // Start hands over within 5 s: the title is faded out, the backdrop shown, and the music
        // no longer loops and is quieter; the camera is back at yaw 90 within 2 s more.
        Assert.True(PlayerLoop.RunUntil(() => opening.sideWaysMovement, 5));
        Assert.True(title.color.a <= 0);
        Assert.True(title.blackBG.activeSelf);
        Assert.False(music.loop);
        Assert.True(music.volume < 1);
        Assert.True(PlayerLoop.RunUntil(() => titleCamera.transform.rotation == Quaternion.Euler(0, 90, 0), 2));
    }

    [Fact]
    public void StartOnASavedLevelLoadsThatScene() {
        for (int level = 2; level <= 6; level++) {
            cameraTitleScreenMovements titleCamera = TitleScreen(level, out _);
            PlayerLoop.Step();
            titleCamera.startButton.onClick.Invoke();
            // On saved levels 2 to 6, start loads that scene within 0.04 s and leaves moveToCenter
            // false.
            PlayerLoop.Run(0.04f);
            Assert.Equal("Level" + level, SceneManager.GetActiveScene().name);
            Assert.False(titleCamera.moveToCenter);
        }
    }

    [Fact]
    public void OpeningGlidesToTheTVShowsStaticThenRevealsTheGame() {
        Build.Fresh();
        // On level 2 the opening runs without any hand-over; the level-1 test has to set
        // sideWaysMovement itself.
        openingCamMovement opening = Camera(2, Quaternion.identity);
        Image logo = opening.LRNLogo.AddComponent<Image>();
        opening.LRNLogo.AddComponent<logoBehaviour>().thisImage = logo;
        MovieTexture movie = new MovieTexture();
        GameObject screen = Build.Object("Newscast Screen");
        screen.AddComponent<Renderer>().material.mainTexture = movie;
        screen.AddComponent<newscast1Script>();
        staticScript noise = opening.staticPlane.AddComponent<staticScript>();
        MovieTexture staticMovie = new MovieTexture();
        opening.staticPlane.AddComponent<Renderer>().material.mainTexture = staticMovie;
        UIAppear ui = Build.Add<UIAppear>("Energy UI");
        ui.transform.localScale = new Vector3(2, 2, 1);
        Light light = Build.Object("Spotlight").AddComponent<Light>();
        light.gameObject.AddComponent<spotlightBehavior>().light = light;

        // After 0.04 s the newscast movie plays, the static does not, the spotlight is on, the UI
        // is collapsed to scale 0 and the logo is hidden.
        PlayerLoop.Run(0.04f);
        Assert.True(movie.isPlaying);
        Assert.False(staticMovie.isPlaying);
        Assert.True(light.enabled);
        Assert.Equal(0, ui.transform.localScale.x);
        Assert.False(opening.LRNLogo.activeSelf);
        PlayerLoop.Run(4.1f);
        Assert.True(opening.staticPlane.activeSelf);
        Assert.True(staticMovie.isPlaying);
        Assert.False(opening.originalTVScreen.activeSelf);

        // At canBeginGame the static plane hides with its movie handed to staticScript, the bear
        // and logo show, and x is at least -609; a step later the UI regains its 2,2,1 scale and
        // the logo sits at alpha 0.3.
        Assert.True(PlayerLoop.RunUntil(() => openingCamMovement.canBeginGame, 20));
        Assert.Same(staticMovie, noise.movie);
        Assert.False(opening.staticPlane.activeSelf);
        Assert.True(opening.polarBearRender.activeSelf);
        Assert.True(opening.LRNLogo.activeSelf);
        Assert.True(opening.transform.position.x >= -609);
        PlayerLoop.Step();
        Assert.Equal(new Vector3(2, 2, 1), ui.transform.localScale);
        Assert.Equal(0.3f, logo.color.a);
    }

    [Fact]
    public void OnLevel1TheOpeningWaitsForTheHandOverAndTheSpotlightFor5Seconds() {
        Build.Fresh();
        openingCamMovement opening = Camera(1, Quaternion.identity);
        Light light = Build.Object("Spotlight").AddComponent<Light>();
        light.gameObject.AddComponent<spotlightBehavior>().light = light;
        // On level 1 the spotlight stays off until between 4.9 and 5.1 s, and the camera has not
        // left its start position.
        PlayerLoop.Run(4.9f);
        Assert.False(light.enabled);
        PlayerLoop.Run(0.2f);
        Assert.True(light.enabled);
        Assert.Equal(new Vector3(-3221, 657, -2249), opening.transform.position);

        // Setting sideWaysMovement with recordTime at the current time starts the glide; on level
        // 1 it ends with x at least -533.
        opening.sideWaysMovement = true;
        opening.recordTime = Time.time;
        Assert.True(PlayerLoop.RunUntil(() => openingCamMovement.canBeginGame, 20));
        Assert.True(opening.transform.position.x >= -533);
    }

    [Fact]
    public void RemoteRisesSwapsInTheNewscastLowersAgainAndFadesIntoTheNextScene() {
        Build.Fresh();
        TVRemoteMovements remote = Build.Add<TVRemoteMovements>("TV Remote");
        remote.newscastPlane = Build.Object("Newscast Plane");
        remote.newscastPlane.SetActive(false);
        remote.gamePlane = Build.Object("Game Plane");
        remote.normalScreen = Build.Object("Normal Screen");
        remote.blackout = Build.Object("Black Out");
        blackFade black = remote.blackout.AddComponent<blackFade>();
        black.thisRectangle = remote.blackout.AddComponent<Image>();
        black.newscastPlane = remote.newscastPlane;
        remote.newscastPlane.AddComponent<newscastPlane>().enabled = false;
        // thisLevel 2 makes the fade load Level3 at the end.
        levelController.thisLevel = 2;
        titleCard card = Build.Add<titleCard>("Title Card");
        card.thisRectangle = card.gameObject.AddComponent<Image>();
        PlayerLoop.Step();
        remote.moveToOriginalPosition = true;
        // One step of moveToOriginalPosition puts the remote at lowerPosition and the card starts
        // transparent; after 6 s the fade is clear.
        PlayerLoop.Step();
        Assert.Equal(remote.lowerPosition, remote.transform.position);
        Assert.Equal(0, card.thisRectangle.color.a);

        PlayerLoop.Run(6);
        Assert.Equal(0, black.tempColor.a);

        remote.moveUpandDown = true;
        card.fadeIn = true;
        // Raising the remote reaches part 2 within 5 s: the newscast replaces the game plane and
        // normal screen, and the fade has begun but is under half opaque.
        Assert.True(PlayerLoop.RunUntil(() => remote.moveUpandDownPart2, 5));
        Assert.True(remote.newscastPlane.activeSelf);
        Assert.False(remote.gamePlane.activeSelf || remote.normalScreen.activeSelf);
        Assert.True(black.levelFadeOut);
        Assert.True(black.tempColor.a < 0.5f);
        // Part 2 lowers the remote back; by then the card is over half opaque, and Level3 loads
        // within 4 s with the fade fully opaque.
        Assert.True(PlayerLoop.RunUntil(() => !remote.moveUpandDownPart2, 5));
        Assert.Equal(remote.lowerPosition, remote.transform.position);
        Assert.True(card.thisRectangle.color.a > 0.5f);
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == "Level3", 4));
        Assert.True(black.tempColor.a >= 1);
    }
}
