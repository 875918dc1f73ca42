/*
 * Builds a bear on one level with that level's narration component attached and checks that
 * welcome is the only clip after the first frame. It then applies the level's cues one at a time
 * and compares the whole list of clips played on the bear's AudioSource, in order.
 */
using UnityEngine;
using Xunit;

/// <summary>Each level's narration plays its lines once each, on silence, by its own cues.</summary>
public class NarrationTests {
    /// <summary>
    /// Static so that the cue lambdas in each test reach the bear built by Narrated.
    /// </summary>
    static polarBear bear;

    static AudioSource Narrated<T>(float level) where T : Component, new() {
        Build.Fresh();
        bear = Build.Bear(level);
        T narration = Build.Wired<T>(bear.gameObject);
        // Only narration types with a hitBox field get the bear's hitBox; GetField returns null
        // for the rest and ?. skips the call.
        typeof(T).GetField("hitBox")?.SetValue(narration, bear.hitBox);
        Build.Begin();
        PlayerLoop.Step();
        Assert.Equal(new[] { "welcome" }, Build.Played(bear.GetComponent<AudioSource>()));
        return bear.GetComponent<AudioSource>();
    }

    static void Then(System.Action cue) {
        // Each cue comes 2.1 s after the last, and one step follows so that the narration reacts
        // before the next wait.
        PlayerLoop.Run(2.1f);
        cue();
        PlayerLoop.Step();
    }

    [Fact]
    public void Level1() {
        AudioSource voice = Narrated<polarBearNarrationsLevel1>(1);
        Then(() => bear.belly = 1);
        Then(() => Build.Trigger(bear, "OnTriggerStay2D", Build.Object("Hint", "searchSeals")));
        // The searchSeals hint adds no clip; the third clip, oneFourthTime, comes from time alone,
        // just before 59 s since level load.
        Assert.True(PlayerLoop.RunUntil(() => voice.playedClips.Count == 3, 60));
        Assert.InRange(Time.timeSinceLevelLoad, 58.875f, 59f);
        bear.belly = 6;
        Build.Trigger(bear, "OnTriggerEnter2D", Build.Object("Den", "Den"));
        PlayerLoop.Step();
        Assert.Equal(new[] { "welcome", "firstSeal", "oneFourthTime", "endCredits" }, Build.Played(voice));
    }

    [Fact]
    public void Level2() {
        AudioSource voice = Narrated<polarBearNarrationsLevel2>(2);
        // Traced: 6 s of swimming gives someswimming, the ship trigger gives noticeship, and 19 s
        // gives lotswimming.
        Then(() => bear.TimeSpentSwimming = 6);
        Then(() => Build.Trigger(bear, "OnTriggerStay2D", Build.Object("Ship", "shipTrigger")));
        Then(() => bear.TimeSpentSwimming = 19);
        Assert.Equal(new[] { "welcome", "someswimming", "noticeship", "lotswimming" }, Build.Played(voice));
    }

    [Fact]
    public void Level3() {
        AudioSource voice = Narrated<polarBearNarrationsLevel3>(3);
        GameObject territory = Build.Object("Territory", "wolfTerritory");
        Then(() => Build.Trigger(bear, "OnTriggerEnter2D", territory));
        Then(() => Build.Trigger(bear, "OnTriggerExit2D", territory));
        Then(() => bear.hitBox.GetComponent<hitBoxScript>().damage = 2);
        Then(() => bear.hitBox.GetComponent<hitBoxScript>().damage = 5);
        PlayerLoop.Step();
        Assert.Equal(new[] { "welcome", "wolfterritory", "wolfgoback", "damagedtwo", "diedofdamage" }, Build.Played(voice));
    }

    [Fact]
    public void Level4() {
        // Runs twice: if the parent was hit, the exit line is parentinjury, otherwise
        // leaveChildlessTerritory.
        foreach (bool hurt in new[] { false, true }) {
            AudioSource voice = Narrated<polarBearNarrationsLevel4>(4);
            GameObject area = Build.Object("Parent Area", "parentArea");
            Then(() => Build.Trigger(bear, "OnTriggerStay2D", Build.Object("Rotting Seal", "rot")));
            Then(() => {
                Build.Trigger(bear, "OnTriggerEnter2D", area);
                bear.angryParent = true;
            });
            if (hurt) {
                parentPolarBear parent = Build.Parent(bear);
                // The parent is disabled and not idle before its object enters the bear's hitBox
                // trigger.
                parent.enabled = parent.idle = false;
                Then(() => Build.Trigger(bear.hitBox.GetComponent<hitBoxScript>(), "OnTriggerEnter2D", parent.gameObject));
            }
            Then(() => Build.Trigger(bear, "OnTriggerExit2D", area));
            Assert.Equal(new[] { "welcome", "rottingSeal", "eatCub", hurt ? "parentinjury" : "leaveChildlessTerritory" }, Build.Played(voice));
        }
    }

    [Fact]
    public void Level5() {
        AudioSource voice = Narrated<polarBearNarrationsLevel5>(5);
        // A red channel of 0.7 is enough for oneFourOil.
        Then(() => bear.color.r = 0.7f);
        PlayerLoop.Step();
        Then(() => Build.Trigger(bear, "OnTriggerStay2D", Build.Object("Explore", "explore")));
        Assert.Equal(new[] { "welcome", "oneFourOil", "explore" }, Build.Played(voice));
    }

    [Fact]
    public void Level6() {
        AudioSource voice = Narrated<polarBearNarrationsLevel6>(6);
        PlayerLoop.Step();
        // recordingOver is static and turns true only once eatgarbage has had 2.1 s.
        Assert.False(polarBearNarrationsLevel6.recordingOver);
        Then(() => Build.Trigger(bear, "OnTriggerStay2D", Build.Object("Wolves", "seewolves")));
        Then(() => bear.belly = 0.25f);
        PlayerLoop.Run(2.1f);
        Assert.True(polarBearNarrationsLevel6.recordingOver);
        Assert.Equal(new[] { "welcome", "seeWolves", "eatgarbage" }, Build.Played(voice));
    }
}
