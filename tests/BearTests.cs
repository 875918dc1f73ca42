/*
 * Drives the polar bear's scripts through a simulated frame loop and checks movement, eating,
 * swimming, energy, death and sounds. Each test calls Build.Fresh to reset time, input, the save
 * and the scripts' static flags, and then builds its objects. It then calls Build.Begin, which
 * runs one step and sets canBeginGame so play can start. From there, input, trigger messages and
 * PlayerLoop.Step, Run and RunUntil drive the scripts. Most checks read state one step after the
 * event that should change it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BearTests {
    [Fact]
    public void ArrowsMoveAndTurnTheBearSpaceSprintsAndTheCameraFollows() {
        Build.Fresh();
        polarBear bear = Build.Bear(1);
        GameObject camera = Build.Object("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<cameraMovement>().bear = bear.gameObject;
        Build.Begin();

        Input.Press(KeyCode.UpArrow);
        Input.Press(KeyCode.LeftArrow);
        // Holding up and left for a second turns the bear to 45 degrees, so its path makes x the
        // negative of y.
        PlayerLoop.Run(1);
        Vector3 at = bear.transform.position;
        Assert.True(at.y > 5 * 0.119f && at.x == -at.y);
        Assert.Equal(Quaternion.Euler(0, 0, 45), bear.transform.rotation);

        // Space is held for a single step only. The next step still rises 0.17 times 1.75 times
        // 0.7, about 0.208. After 1.6 more seconds the 1.75 boost must be gone, leaving 0.119 per
        // step.
        Input.Press(KeyCode.Space);
        PlayerLoop.Step();
        Input.Release(KeyCode.Space);
        Vector3 before = bear.transform.position;
        PlayerLoop.Step();
        Assert.Equal(0.17f * 1.75f * 0.7f, bear.transform.position.y - before.y, 4);
        PlayerLoop.Run(1.6f);
        before = bear.transform.position;
        PlayerLoop.Step();
        Assert.Equal(0.17f * 0.7f, bear.transform.position.y - before.y, 4);

        Input.Release(KeyCode.UpArrow);
        Input.Release(KeyCode.LeftArrow);
        // One step lets the release take effect before the baseline is taken. The bear must then
        // stay still for half a second, and the camera must sit over it at its own z of -10.
        PlayerLoop.Step();
        before = bear.transform.position;
        PlayerLoop.Run(0.5f);
        Assert.Equal(before, bear.transform.position);
        Assert.False(polarBear.isMovingForward);
        Assert.Equal(new Vector3(before.x, before.y, -10), camera.transform.position);
    }

    [Fact]
    public void SealsCubsAndTrashFeedTheBearWhichGrowsWithItsBelly() {
        Build.Fresh();
        polarBear bear = Build.Bear(4);
        parentPolarBear parentBear = Build.Parent(bear);
        GameObject cub = Build.Object("Cub", "Cub");
        cub.AddComponent<polarBearSub>().parent = parentBear.gameObject;
        trash bin = Build.Wired<trash>(Build.Object("Trash", "Trash"));
        bin.spriteRenderer = bin.gameObject.AddComponent<SpriteRenderer>();
        GameObject seal = Build.Object("Seal", "Seal");
        Build.Begin();

        // The message is handled at once, and the step lets the seal's removal take effect before
        // it compares equal to null. At belly 1 the test expects a scale of 5.3 and a speed factor
        // of 0.8.
        bear.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(seal));
        PlayerLoop.Step();
        Assert.Equal(1, bear.belly);
        Assert.True(seal == null);
        Assert.Equal(5.3f, bear.transform.localScale.x);
        Assert.Equal(0.8f, bear.bellySpeedModifier);

        bear.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(cub));
        // The cub's parent is angered and the growl is cued before any step runs.
        Assert.True(bear.angryParent && bear.parentGrowl);
        PlayerLoop.Step();
        Assert.Equal(2, bear.belly);
        Assert.True(cub == null);
        Assert.False(parentBear.idle);

        // Two trash triggers in one step raise the belly from 2 to 2.25, a quarter in all. The
        // renderer is then set to the bin's own sprite field.
        Build.Trigger(bear, "OnTriggerEnter2D", bin.gameObject);
        Build.Trigger(bear, "OnTriggerEnter2D", bin.gameObject);
        PlayerLoop.Step();
        Assert.Equal(2.25f, bear.belly);
        Assert.Same(bin.sprite, bin.spriteRenderer.sprite);
    }

    [Fact]
    public void WaterSlowsAndCountsSwimmingIceKeepsSpeedOilDarkensAndIceMeltsUnderShips() {
        Build.Fresh();
        polarBear bear = Build.Bear(2);
        GameObject water = Build.Object("Water", "Water"), ice = Build.Object("Ice", "strayIce"), oil = Build.Object("Oil", "Oil");
        dissapearingIce melting = Build.Add<dissapearingIce>("Melting Ice");
        melting.gameObject.AddComponent<SpriteRenderer>();
        BoxCollider2D iceCollider = melting.gameObject.AddComponent<BoxCollider2D>();
        Build.Begin();

        // Ten steps in water set swimming, halve the speed and count 0.1 s of swimming.
        Build.Trigger(bear, "OnTriggerEnter2D", water);
        for (int i = 0; i < 10; i++) {
            Build.Trigger(bear, "OnTriggerStay2D", water);
            PlayerLoop.Step();
        }
        Assert.True(bear.isSwimming);
        Assert.Equal(0.5f, bear.swimmingSpeedModifier);
        Assert.Equal(0.1f, bear.TimeSpentSwimming, 4);
        // A touch of stray ice cancels swimming, even though a water stay follows before any step.
        Build.Trigger(bear, "OnTriggerStay2D", ice);
        Build.Trigger(bear, "OnTriggerStay2D", water);
        Assert.False(bear.isSwimming);
        Assert.Equal(1, bear.swimmingSpeedModifier);

        for (int i = 0; i < 10; i++) {
            Build.Trigger(bear, "OnTriggerStay2D", oil);
            PlayerLoop.Step();
        }
        Assert.Equal(1 - 0.003f, polarBear.polarOilLevel, 4);
        Assert.Equal(1 - 0.002f, bear.oilModifier, 4);

        // A ship's trigger disables the ice's collider at once. The ice must fade out within a
        // second, be solid again 4.1 s later, and be fully opaque a second after that.
        Build.Trigger(melting, "OnTriggerEnter2D", Build.Object("Ship", "ship"));
        Assert.False(iceCollider.enabled);
        PlayerLoop.Run(1);
        Assert.True(melting.GetComponent<SpriteRenderer>().color.a <= 0);
        PlayerLoop.Run(4.1f);
        Assert.True(iceCollider.enabled);
        PlayerLoop.Run(1);
        Assert.True(melting.GetComponent<SpriteRenderer>().color.a >= 1);
    }

    [Fact]
    public void EnergyDrainsByActivityAndStopsAtTheDenAndTheDroneFollowsTheMouse() {
        Build.Fresh();
        polarBear bear = Build.Bear(1);
        polarBearEnergy energy = bear.gameObject.AddComponent<polarBearEnergy>();
        energy.energyBar = Build.Add<Slider>("Energy Bar");
        energy.Fill = Build.Add<Image>("Energy Fill");
        GameObject camera = Build.Object("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        drone light = Build.Add<drone>("Drone");
        light.gameObject.AddComponent<Halo>();
        light.energyBar = Build.Add<Slider>("Drone Bar");
        light.Fill = Build.Add<Image>("Drone Fill");
        Build.Begin();

        // Idling for a second drains 1.0, written as 50 times 0.02, and keeps the fill green.
        float start = energy.Energy;
        PlayerLoop.Run(1);
        Assert.Equal(start - 50 * 0.02f, energy.Energy, 2);
        Assert.Equal(Color.green, energy.Fill.color);
        Input.Press(KeyCode.UpArrow);
        PlayerLoop.Step();
        start = energy.Energy;
        // Moving drains 7.5 in a second. With Left Control added, the total since start reaches
        // 22.5, so that second drained 15.
        PlayerLoop.Run(1);
        Assert.Equal(start - 50 * 0.15f, energy.Energy, 2);
        Assert.Equal(Color.yellow, energy.Fill.color);
        Input.Press(KeyCode.LeftControl);
        PlayerLoop.Run(1);
        Assert.Equal(start - 50 * 0.45f, energy.Energy, 2);
        Assert.Equal(energy.Energy / 10, energy.energyBar.value);

        // After eight more seconds, a belly of 6 and the den's trigger stop the drain.
        PlayerLoop.Run(8);
        bear.belly = 6;
        Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Den", "Den"));
        PlayerLoop.Step();
        start = energy.Energy;
        PlayerLoop.Run(1);
        Assert.Equal(start, energy.Energy);

        // The camera sits at x and y of 0, so a press 72 pixels right of (640, 360) must put the
        // drone one unit right. It must also light the halo and drain 10 in the second.
        Input.mousePosition = new Vector3(640 + 72, 360, 0);
        Input.Press(KeyCode.Mouse0);
        start = light.Energy;
        PlayerLoop.Run(1);
        Assert.Equal(new Vector3(1, 0, 0), light.transform.position);
        Assert.True(light.GetComponent<Halo>().enabled);
        Assert.Equal(Color.yellow, light.Fill.color);
        Assert.Equal(start - 50 * 0.2f, light.Energy, 2);
        Input.Release(KeyCode.Mouse0);
        PlayerLoop.Step();
        Assert.False(light.GetComponent<Halo>().enabled);
        Assert.Equal(light.Energy / 10, light.energyBar.value);
    }

    [Fact]
    public void TimedDeathWipesAndTheLevelIsReplacedFromItsPrefab() {
        Build.Fresh();
        Build.Level(1);
        // Called twice: once for the live level and once for the prefab the spawner copies.
        GameObject Level() {
            GameObject root = Build.Object("Level");
            root.AddComponent<levelDestroy>();
            polarBear body = Build.Body(root);
            snowWipe snow = Build.Wired<snowWipe>(Build.Object("Snow", "Untagged", root));
            snow.polarBear1 = body.gameObject;
            Build.Object("Rewind", "Untagged", root).AddComponent<rewindScreen>();
            return root;
        }
        GameObject level = Level();
        GameObject prefab = PlayerLoop.KeepAsPrefab(Level());
        Build.Add<screenSpawner>("Spawn New Screens").polarBearLevel = prefab;
        polarBear bear = GameObject.Find("PolarBearBody").GetComponent<polarBear>();
        snowWipe snow = GameObject.Find("Snow").GetComponent<snowWipe>();
        Build.Begin();
        PlayerLoop.Run(3);
        Assert.True(GameObject.Find("Rewind") == null);

        // Timed death freezes the bear between 235.5 and 235.6 s into the level and shows a red
        // black-out at 0.45 alpha. It then leads to screenWipe within 3.1 s.
        Assert.True(PlayerLoop.RunUntil(() => bear.freeze, 240));
        Assert.InRange(Time.timeSinceLevelLoad, 235.5f, 235.6f);
        Assert.True(bear.blackOut.activeSelf);
        Assert.Equal(new Color(1, 0, 0, 0.45f), bear.blackOut.GetComponent<SpriteRenderer>().color);
        Assert.True(PlayerLoop.RunUntil(() => polarBear.screenWipe, 3.1f));
        PlayerLoop.Step();
        // The wipe clip plays, the snow sits more than 75 units above the bear, and the level is
        // destroyed within 1.1 s.
        Assert.Equal(new[] { "screenWipe" }, Build.Played(snow.audioSource));
        Assert.True(snow.transform.localPosition.y > bear.transform.localPosition.y + 75);
        Assert.True(PlayerLoop.RunUntil(() => level == null, 1.1f));

        // A step later the spawner's copy stands at (730, 460, -2399), with a new bear whose hit
        // box points back to it.
        PlayerLoop.Step();
        polarBear next = GameObject.Find("PolarBearBody").GetComponent<polarBear>();
        Assert.NotSame(bear, next);
        Assert.Equal(new Vector3(730, 460, -2399), next.transform.position);
        Assert.False(next.freeze || polarBear.destroyIt);
        Assert.Same(next.gameObject, next.hitBox.GetComponent<hitBoxScript>().polarBearBody);
        Assert.NotNull(GameObject.Find("Rewind"));
    }

    [Fact]
    public void DeathComesByDamageOrOilAtOnceButNotByTimeOnLevels5And6() {
        // Levels 5 and 6 run 240 s, past level 1's freeze at about 235.5 s, and must not freeze.
        foreach (float level in new[] { 5f, 6f }) {
            Build.Fresh();
            polarBear spared = Build.Bear(level);
            Build.Begin();
            PlayerLoop.Run(240);
            Assert.False(spared.freeze);
        }
        for (int cause = 0; cause < 2; cause++) {
            Build.Fresh();
            polarBear bear = Build.Bear(1);
            LevelSoundtrack soundtrack = Build.Wired<LevelSoundtrack>(Build.Object("Level Soundtrack"));
            Build.Begin();
            PlayerLoop.Run(1);
            Assert.True(soundtrack.audioSource.isPlaying);
            // Five damage, or a red channel of 0, must freeze the bear within 0.04 s, end timed
            // death and stop the soundtrack. destroyIt then follows 4 to 4.1 s after
            // maxDamageRecordTime.
            if (cause == 0) {
                bear.hitBox.GetComponent<hitBoxScript>().damage = 5;
            } else {
                bear.color.r = 0;
            }
            PlayerLoop.Run(0.04f);
            Assert.True(bear.freeze);
            Assert.False(bear.canKillDueToTime);
            Assert.False(soundtrack.audioSource.isPlaying);
            Assert.True(PlayerLoop.RunUntil(() => polarBear.destroyIt, 4.1f));
            Assert.InRange(Time.time - bear.maxDamageRecordTime, 4f, 4.1f);
        }
    }

    [Fact]
    public void BearSoundsPlayOnTheirCuesAndAllStopWhenFrozen() {
        Build.Fresh();
        polarBear bear = Build.Bear(3);
        polarSoundFX sounds = Build.Wired<polarSoundFX>(Build.Object("Bear Sounds"));
        sounds.polarBear1 = bear.gameObject;
        sounds.polarbearHitBox = bear.hitBox;
        AudioSource source = sounds.audioSource;
        GameObject water = Build.Object("Water", "Water");
        Build.Begin();

        // The swim sets the volume to 0.11. Leaving the water stops the source within 0.04 s and
        // resets the volume to 0.5.
        Build.Trigger(bear, "OnTriggerEnter2D", water);
        Build.Trigger(bear, "OnTriggerStay2D", water);
        PlayerLoop.Step();
        Assert.Equal(0.11f, source.volume);
        Build.Trigger(bear, "OnTriggerExit2D", water);
        PlayerLoop.Run(0.04f);
        Assert.False(source.isPlaying);
        Assert.Equal(0.5f, source.volume);

        // Munching, the wolf territory and the parent growl are cued together. The first two play
        // within a second, but the growl only within the next two; each clip Build.Wired makes
        // lasts 2 s.
        bear.munchingSound = true;
        Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Territory", "wolfTerritory"));
        bear.parentGrowl = true;
        PlayerLoop.Run(1);
        Assert.Equal(new[] { "swimming", "chewing", "wolfHowl" }, Build.Played(source));
        PlayerLoop.Run(2);
        Assert.Equal(new[] { "swimming", "chewing", "wolfHowl", "parentBearGrowl" }, Build.Played(source));

        // gotHurtSound adds bearHurt as the fifth clip, and five damage silences the source.
        bear.hitBox.GetComponent<hitBoxScript>().gotHurtSound = true;
        PlayerLoop.Step();
        Assert.Equal("bearHurt", Build.Played(source)[4]);
        bear.hitBox.GetComponent<hitBoxScript>().damage = 5;
        PlayerLoop.Run(0.04f);
        Assert.False(source.isPlaying);
    }
}
