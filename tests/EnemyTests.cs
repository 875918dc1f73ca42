/*
 * Checks the wolf, the parent bear, the hit box's damage and the ships against the simulated loop.
 * Wolf builds a wolf at a given point, aimed at the bear and its hit box. The tests move the bear
 * in and out of territories through trigger messages. They then wait with PlayerLoop.RunUntil,
 * whose limits are the windows each behaviour must finish in.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {
    static wolfBehaviour Wolf(polarBear bear, Vector3 at) {
        GameObject wolf = Build.Object("Wolf", "wolf");
        wolf.transform.position = at;
        wolf.AddComponent<Animator>();
        wolfBehaviour behaviour = wolf.AddComponent<wolfBehaviour>();
        behaviour.polarBear = bear.gameObject;
        behaviour.hitBox = bear.hitBox;
        return behaviour;
    }

    [Fact]
    public void WolfChasesShakesAndLungesItsHitCountsAndItWalksHome() {
        Build.Fresh();
        polarBear bear = Build.Bear(3);
        wolfBehaviour wolf = Wolf(bear, new Vector3(10, 1, 0));
        wolfTerritory territory = Build.Add<wolfTerritory>("Wolf Territory");
        territory.parentWolf = wolf.gameObject;
        bearDamageAndDeath injuries = Build.Wired<bearDamageAndDeath>(Build.Object("Injuries"));
        injuries.injurySprite = injuries.gameObject.AddComponent<SpriteRenderer>();
        injuries.hitBox = bear.hitBox;
        Build.Begin();
        // While the bear is outside the territory, the wolf stays at its start.
        PlayerLoop.Run(1);
        Assert.Equal(new Vector3(10, 1, 0), wolf.transform.position);

        // Entering the territory must start a chase within 0.2 s. By the time the wolf charges it
        // has reached x of 5 or less, and it must lunge within 1.1 s after that.
        Build.Trigger(territory, "OnTriggerEnter2D", bear.gameObject);
        PlayerLoop.Run(0.2f);
        Assert.True(wolf.runTowards && !wolf.idle);
        Assert.True(wolf.transform.position.x < 10);
        Assert.True(PlayerLoop.RunUntil(() => wolf.charging, 10));
        Assert.True(wolf.transform.position.x <= 5);
        Assert.True(PlayerLoop.RunUntil(() => wolf.lunging, 1.1f));

        // A lunging wolf's touch on the hit box adds one damage and shows the first injury.
        Build.Trigger(bear.hitBox.GetComponent<hitBoxScript>(), "OnTriggerEnter2D", wolf.gameObject);
        PlayerLoop.Step();
        Assert.Equal(1, bear.hitBox.GetComponent<hitBoxScript>().damage);
        Assert.Same(injuries.injury1, injuries.injurySprite.sprite);

        // Once the bear leaves, the wolf must walk back to originalPosition within 10 s and end
        // idle.
        Build.Trigger(territory, "OnTriggerExit2D", bear.gameObject);
        Assert.True(PlayerLoop.RunUntil(() => wolf.transform.position == wolf.originalPosition, 10));
        Assert.True(wolf.idle && !wolf.lunging && !wolf.charging);

        // Back 1.1 s after the idle wolf last turned, the bear meets a new cycle, shake first.
        float turned = wolf.recordTime;
        Assert.True(PlayerLoop.RunUntil(() => wolf.recordTime != turned, 5));
        PlayerLoop.Run(1.1f);
        bear.transform.position = new Vector3(7, 2, 0);
        Build.Trigger(territory, "OnTriggerEnter2D", bear.gameObject);
        PlayerLoop.Run(0.04f);
        Assert.True(wolf.charging && !wolf.lunging);
        Assert.True(PlayerLoop.RunUntil(() => wolf.lunging, 1.1f));
        Assert.Equal(bear.transform.position, wolf.polarBearPreviousPosition);
    }

    [Fact]
    public void HitsAreSpacedByTheirCooldownsSkippedWhenFrozenAndShowTheirInjury() {
        Build.Fresh();
        polarBear bear = Build.Bear(4);
        hitBoxScript hitBox = bear.hitBox.GetComponent<hitBoxScript>();
        wolfBehaviour wolf = Wolf(bear, new Vector3(3, 0, 0));
        parentPolarBear parent = Build.Parent(bear);
        bearDamageAndDeath injuries = Build.Wired<bearDamageAndDeath>(Build.Object("Injuries"));
        injuries.injurySprite = injuries.gameObject.AddComponent<SpriteRenderer>();
        injuries.hitBox = bear.hitBox;
        Build.Begin();
        // Both attackers are disabled so that their own updates leave the hand-set lunging and
        // non-idle flags alone. Hit sends one trigger and runs one step.
        wolf.enabled = parent.enabled = false;
        wolf.lunging = true;
        parent.idle = false;
        void Hit(Component by) {
            Build.Trigger(hitBox, "OnTriggerEnter2D", by.gameObject);
            PlayerLoop.Step();
        }

        // A second wolf hit straight after the first is not counted. One second later a third hit
        // counts, giving 2 damage and the second injury.
        PlayerLoop.Run(2.1f);
        Hit(wolf);
        Hit(wolf);
        Assert.Equal(1, hitBox.damage);
        PlayerLoop.Run(1);
        Hit(wolf);
        Assert.Equal(2, hitBox.damage);
        Assert.Same(injuries.injury2, injuries.injurySprite.sprite);
        // A single parent hit later takes damage from 4 to 6, so a parent hit adds 2. Of the two
        // back-to-back parent hits, only one counted. The sprite stays at the fourth injury beyond
        // 4 damage.
        Hit(parent);
        Assert.True(hitBoxScript.attackedByBear);
        Hit(parent);
        Assert.Equal(4, hitBox.damage);
        Assert.Same(injuries.injury4, injuries.injurySprite.sprite);
        PlayerLoop.Run(2);
        Hit(parent);
        Assert.Equal(6, hitBox.damage);
        Assert.Same(injuries.injury4, injuries.injurySprite.sprite);

        // At 6 damage the bear is frozen, and later hits of either kind are ignored.
        Assert.True(bear.freeze);
        PlayerLoop.Run(3);
        Hit(wolf);
        Hit(parent);
        Assert.Equal(6, hitBox.damage);
    }

    [Fact]
    public void ParentTurnsIdleThenGrowsAngryChargesAndShakes() {
        Build.Fresh();
        polarBear bear = Build.Bear(4);
        polarBearParentTerritory area = Build.Add<polarBearParentTerritory>("Parent Area");
        parentPolarBear parent = Build.Parent(bear);
        parent.transform.position = new Vector3(0, 10, 0);
        area.parentBear = parent.gameObject;
        Build.Begin();
        // Left alone for 3.9 s, the parent turns idle at its rotationMovement angle.
        PlayerLoop.Run(3.9f);
        Assert.True(parent.idle);
        Assert.Equal(Quaternion.Euler(parent.rotationMovement), parent.transform.rotation);

        parent.idle = false;
        Build.Trigger(area, "OnTriggerEnter2D", bear.gameObject);
        // With the bear in the area for half a second, the parent doubles in size and its scars
        // halve. It also turns to -180 and descends 3.875, written as 25 moves of 0.155.
        PlayerLoop.Run(0.5f);
        Assert.True(parent.runningAt);
        Assert.Equal(new Vector3(2, 2, 1), parent.transform.localScale);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), parent.scars.transform.localScale);
        Assert.Equal(10 - 25 * 0.155f, parent.transform.position.y, 3);
        Assert.Equal(Quaternion.Euler(0, 0, -180), parent.transform.rotation);

        // Leaving the area stops the run. The next step shifts the parent 0.115 equally along both
        // axes, and the step after returns it to the same spot.
        Build.Trigger(area, "OnTriggerExit2D", bear.gameObject);
        PlayerLoop.Step();
        Vector3 before = parent.transform.position;
        PlayerLoop.Step();
        Vector3 shake = parent.transform.position - before;
        Assert.False(parent.runningAt);
        Assert.Equal(0.115f, System.Math.Abs(shake.x), 4);
        Assert.Equal(shake.x, shake.y, 4);
        PlayerLoop.Step();
        Assert.Equal(before, parent.transform.position);
    }

    [Fact]
    public void ShipsRunTheirWaypointsAndTheirSoundFollowsThePlayer() {
        Build.Fresh();
        GameObject Point(float x, float y) {
            GameObject point = Build.Object("Point");
            point.transform.position = new Vector3(x, y, 0);
            return point;
        }
        GameObject turnLeft = Point(0, 0), turnRight = Point(0, 0);
        turnLeft.transform.rotation = Quaternion.Euler(0, 0, 30);
        turnRight.transform.rotation = Quaternion.Euler(0, 0, -30);
        shipMovements route = Build.Add<shipMovements>("Route");
        route.ship = Build.Object("Ship");
        route.ship.AddComponent<SpriteRenderer>();
        route.rotation1 = turnLeft;
        route.rotation2 = turnRight;
        route.startingPoint = Point(0, 0);
        // Fourteen targets zig-zag between y of 0 and 1 at x from 1 to 14. They are assigned to
        // target1 through target14 by field name through reflection.
        GameObject[] targets = new GameObject[14];
        for (int i = 0; i < 14; i++) {
            targets[i] = Point(i + 1, i % 2);
            typeof(shipMovements).GetField("target" + (i + 1)).SetValue(route, targets[i]);
        }
        shipMovements2 ferry = Build.Add<shipMovements2>("Ferry");
        ferry.ship = Build.Object("Ferry Ship");
        ferry.rotation1 = turnLeft;
        ferry.rotation2 = turnRight;
        ferry.startingPoint = Point(0, 0);
        ferry.endingPoint = Point(0, 3);
        shipSoundArea sound = Build.Wired<shipSoundArea>(Build.Object("Ship Sound"));
        sound.audiosource = sound.GetComponent<AudioSource>();
        derelictShip wreck = Build.Add<derelictShip>("Wreck");
        wreck.anim = wreck.gameObject.AddComponent<Animator>();
        PlayerLoop.Step();

        // Each flag from movement2 to movement14 must rise within 0.4 s of the previous one, with
        // the ship fully opaque. The ship then returns from the last target to the start within 2
        // s and begins again with movement1.
        for (int i = 2; i <= 14; i++) {
            var leg = typeof(shipMovements).GetField("movement" + i);
            Assert.True(PlayerLoop.RunUntil(() => (bool)leg.GetValue(route), 0.4f));
            Assert.Equal(1, route.temp.a);
        }
        Assert.True(PlayerLoop.RunUntil(() => route.returnToBeginning, 0.4f));
        Assert.Equal(targets[13].transform.position, route.ship.transform.position);
        Assert.True(PlayerLoop.RunUntil(() => !route.returnToBeginning, 2));
        Assert.Equal(route.startingPoint.transform.position, route.ship.transform.position);
        PlayerLoop.Step();
        Assert.True(route.movement1);
        // The ferry must turn down at y of 2.7 and up at 0.3, each 0.3 short of the ends of its 0
        // to 3 span.
        Assert.True(PlayerLoop.RunUntil(() => ferry.moveUp, 1));
        Assert.True(PlayerLoop.RunUntil(() => ferry.moveDown, 1));
        Assert.Equal(2.7f, ferry.ship.transform.position.y, 3);
        Assert.True(PlayerLoop.RunUntil(() => ferry.moveUp, 1));
        Assert.Equal(0.3f, ferry.ship.transform.position.y, 3);
        Assert.Equal(0.1f, wreck.anim.speed);

        // A player inside the sound area raises the volume to about 0.32 over three seconds. After
        // the player leaves, the volume falls to 0 within two seconds. The exit is sent by a
        // second object with the same tag.
        Build.Trigger(sound, "OnTriggerEnter2D", Build.Object("Bear", "Player"));
        PlayerLoop.Run(3);
        Assert.InRange(sound.audiosource.volume, 0.32f, 0.33f);
        Build.Trigger(sound, "OnTriggerExit2D", Build.Object("Bear", "Player"));
        PlayerLoop.Run(2);
        Assert.Equal(0, sound.audiosource.volume);
    }
}
