/*
 * Plays the ending from a level-6 save that holds story flags. It checks the house scene, the
 * camera turn, which newscast the credits choose, and the save reset that sends play back to
 * Level1. Ending writes the save to disk before any objects exist, then adds the credits with
 * clips named after their fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndingTests {
    static Credits Ending(bool allFlags) {
        Build.Fresh();
        // Three flags are always set; allFlags controls only diedToOil, so passing false leaves
        // exactly one flag unset.
        new GameSave { currentLevel = 6, swamMuch = true, diedToWolves = true, ateBabies = true, diedToOil = allFlags }.Save();
        return Build.Wired<Credits>(Build.Object("Credits"));
    }

    [Fact]
    public void AtTheHouseTheModelGrowlsTheCameraTurnsAndTheCreditsResetTheSave() {
        Credits credits = Ending(true);
        polarBear bear = Build.Bear(6);
        Build.Wired<polarBearNarrationsLevel6>(bear.gameObject).hitBox = bear.hitBox;
        openingCamMovement opening = Build.OpeningCamera(Quaternion.Euler(0, 20, 0));
        modelPolarBear model = Build.Wired<modelPolarBear>(Build.Object("Model"));
        model.Upperposition = Build.Object("Upper Position");
        model.Upperposition.transform.position = new Vector3(0, 5, 0);
        blackFade black = Build.Add<blackFade>("Black Fade");
        black.thisRectangle = black.gameObject.AddComponent<Image>();
        black.newscastPlane = Build.Object("Newscast Plane");
        black.newscastPlane.AddComponent<newscastPlane>().enabled = false;
        Build.Begin();
        PlayerLoop.Run(3);

        // At the house the model moves to its upper position and growls. turnCamera must stay
        // false through 1.9 s and be raised by 2.1 s. cueCredits must then follow within a second,
        // with the camera turned from 20 degrees back to identity.
        Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Front of House", "fronthouse"));
        PlayerLoop.Step();
        Assert.True(polarBear.inFrontOfHouse);
        Assert.Equal(new Vector3(0, 5, 0), model.transform.position);
        Assert.Equal(new[] { "growl" }, Build.Played(model.audioSource));
        PlayerLoop.Run(1.9f);
        Assert.False(modelPolarBear.turnCamera);
        Assert.True(PlayerLoop.RunUntil(() => modelPolarBear.turnCamera, 0.2f));
        Assert.True(PlayerLoop.RunUntil(() => openingCamMovement.cueCredits, 1));
        Assert.Equal(Quaternion.identity, opening.transform.rotation);

        // With all four flags set, the credits play finalNews1. Within 26 s Level1 loads, and the
        // save on disk holds level 1 with every flag cleared.
        PlayerLoop.Run(0.04f);
        Assert.Equal(1, black.thisRectangle.color.a);
        Assert.Equal(new[] { "finalNews1" }, Build.Played(credits.audioSource));
        Assert.True(credits.transform.position.y > 0);
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == "Level1", 26));
        GameSave reset = Build.OnDisk();
        Assert.Equal(1, reset.currentLevel);
        Assert.False(reset.swamMuch || reset.diedToWolves || reset.ateBabies || reset.diedToOil);
    }

    [Fact]
    public void ACreditsWithAnyFlagUnsetPlayTheSecondNewscast() {
        Credits credits = Ending(false);
        Build.Save(6);
        PlayerLoop.Step();
        // Raising cueCredits by hand skips the house scene.
        openingCamMovement.cueCredits = true;
        PlayerLoop.Run(1);
        Assert.Equal(new[] { "finalNews2" }, Build.Played(credits.audioSource));
    }
}
