/*
 * Tests the level's platforms and hazards: moving, carrying, breaking, falling and rising
 * platforms, orbiting and rotating objects, stairs, spikes, death blocks and flowing water. Each
 * test builds objects with Level's Make and Box helpers, sets the script's fields, runs
 * 0.02-second frames through Run and checks positions, scales, parents, collider and renderer
 * state, or the player's health and velocity. Moving and JumpsOffToCharacter are shared setup for
 * the two carrying tests.
 */
using UnityEngine;
using Xunit;
using static Level;

public class PlatformTests : Scene
{
    /// <summary>
    /// Kicks the player upward off whatever carries it and expects it, two frames later, back under
    /// the object named Character at scale (2, 2).
    /// </summary>
    static void JumpsOffToCharacter(PlayerCon_V2 player)
    {
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
        Run(2);
        Assert.Same(GameObject.Find("Character").transform, player.transform.parent);
        // The cast to Vector2 leaves out z, which the two carrying tests leave at 1 and 0.
        Assert.Equal(new Vector2(2, 2), (Vector2)player.transform.lossyScale);
    }

    /// <summary>
    /// Builds a mover whose children are an End Point one unit right and a platform scaled to 5 ×
    /// 0.5 with a 1 × 1 box, and returns the platform.
    /// </summary>
    static Transform Moving(float speed)
    {
        GameObject mover = Make("Mover", 0, 0);
        mover.AddComponent<MovingPlatform>().speed = speed;
        Make("End Point", 1, -0.25f, mover.transform);
        GameObject platform = Make("Platform", 0, -0.25f, mover.transform);
        platform.transform.localScale = new Vector3(5, 0.5f, 1);
        Box(platform, 1, 1);
        return platform.transform;
    }

    [Fact]
    public void MovingPlatformGoesToTheEndPointAndBack()
    {
        Transform platform = Moving(5);
        // At speed 5 and 0.02 s frames the platform moves 0.1 per frame. It is at 0.5 after 5
        // frames and at the end point 1 after 10. It is back at 0 after 10 more, then 0.1 out
        // again.
        Run(5);
        Assert.Equal(0.5f, platform.position.x, 3);
        Run(5);
        Assert.Equal(1, platform.position.x, 3);
        Run(10);
        Assert.Equal(0, platform.position.x, 3);
        Run(1);
        Assert.Equal(0.1f, platform.position.x, 3);
    }

    [Fact]
    public void MakePlayerChildCarriesThePlayerUntilItLeaves()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Transform platform = Moving(1);
        platform.gameObject.AddComponent<MakePlayerChild>();
        // At speed 1 the platform moves 0.02 per frame, so 50 frames carry the player the one unit
        // to the end point. On every frame the player must still be a child, at world scale (2, 2,
        // 1) despite the platform's 5 × 0.5.
        for (int i = 0; i < 50; i++)
        {
            Run(1);
            Assert.Same(platform, player.transform.parent);
            Assert.Equal(new Vector3(2, 2, 1), player.transform.lossyScale);
        }
        Assert.Equal(1, player.transform.position.x, 2);
        JumpsOffToCharacter(player);
    }

    [Fact]
    public void AnchorparentCarriesThePlayerAtItsOwnScale()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Camera();
        GameObject platform = Make("Platform", 0, -1);
        platform.transform.localScale = new Vector3(4, 2, 1);
        Box(platform, 1, 1);
        Transform anchor = Make("Anchor", 0, -1, platform.transform).transform;
        platform.AddComponent<Anchorparent>();
        // Under the anchor of a platform scaled (4, 2), the player is expected at world scale (2,
        // 2, 0).
        Run(2);
        Assert.Same(anchor, player.transform.parent);
        Assert.Equal(new Vector3(2, 2, 0), player.transform.lossyScale);
        // Shifting the platform one unit in x shifts the player with it.
        platform.transform.position = new Vector3(1, -1, 0);
        Run(1);
        Assert.Equal(1, player.transform.position.x, 3);
        JumpsOffToCharacter(player);
    }

    [Fact]
    public void TestthingInvertsTheScaleOfItsObject()
    {
        GameObject anchor = Make("Anchor", 0, 0, Make("Platform", 0, 0).transform);
        anchor.transform.localScale = new Vector3(2, 2, 1);
        anchor.AddComponent<Testthing>().obj = anchor;
        // Scale (2, 2, 1) becomes (0.5, 0.5, 0): the reciprocals of x and y, with z zero.
        Run(1);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), anchor.transform.localScale);
    }

    [Fact]
    public void BreakPlatformVanishesUnderThePlayerThenComesBack()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        GameObject platform = Make("Break", 0, -0.25f);
        BoxCollider2D box = Box(platform, 4, 0.5f);
        SpriteRenderer sprite = platform.AddComponent<SpriteRenderer>();
        BREAKplatform script = platform.AddComponent<BREAKplatform>();
        script.activationdelay = 0.1f; script.timetoreappear = 1;
        // activationdelay 0.1 s is 5 frames. Three frames in, the platform is still shown and
        // solid; eight frames in, it is hidden and a trigger.
        Run(3);
        Assert.True(sprite.enabled && !box.isTrigger);
        Run(5);
        Assert.True(!sprite.enabled && box.isTrigger);
        // With the collider a trigger, the player falls below 0. After 58 frames (1.16 s), past
        // the delay plus timetoreappear 1 s, the platform is shown and solid again.
        Run(20);
        Assert.True(player.transform.position.y < 0);
        Run(30);
        Assert.True(sprite.enabled && !box.isTrigger);
    }

    [Fact]
    public void FallingPlatformDropsAfterTheDelayAndResets()
    {
        Player(0, 0.5f);
        GameObject holder = Make("Holder", 0, 0);
        // The holder's 4 × 1 trigger surrounds the platform, which starts frozen in both axes and
        // in rotation.
        Box(holder, 4, 1, true);
        GameObject platform = Make("Falling Platform", 0, -0.25f, holder.transform);
        Box(platform, 4, 0.5f);
        Rigidbody2D body = platform.AddComponent<Rigidbody2D>();
        body.constraints = RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation;
        FallingPlatform script = holder.AddComponent<FallingPlatform>();
        script.activationdelay = 0.1f; script.timetoreset = 0.5f;
        // 4 frames (0.08 s) are within activationdelay 0.1 s. By 14 frames Y is unfrozen and the
        // platform has dropped. By 34 frames, past timetoreset 0.5 s, it is back at -0.25 with the
        // first constraints.
        Run(4);
        Assert.Equal(-0.25f, platform.transform.position.y, 3);
        Run(10);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, body.constraints);
        Assert.True(platform.transform.position.y < -0.3f);
        Run(20);
        Assert.Equal(-0.25f, platform.transform.position.y, 3);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation, body.constraints);
    }

    [Fact]
    public void RisingPillarGrowsFromItsBottomWaitsAndShrinks()
    {
        GameObject pillar = Make("Pillar", 0, 0.5f);
        Rising_pillar script = pillar.AddComponent<Rising_pillar>();
        script.height = 3; script.risespeed = 5; script.waitcdUp = 0.1f; script.waitcdDown = 0.1f;
        // 25 frames fit 2 units of growth at risespeed 5 (0.4 s, 20 frames) plus waitcdUp. The
        // centre at 1.5 for height 3 keeps the bottom at 0, as it was with scale 1 and centre 0.5.
        Run(25);
        Assert.Equal(3, pillar.transform.localScale.y);
        Assert.Equal(1.5f, pillar.transform.position.y, 1);
        // 24 more frames bring it back to scale 1 and centre 0.5; 10 after that it is growing
        // again.
        Run(24);
        Assert.Equal(1, pillar.transform.localScale.y);
        Assert.Equal(0.5f, pillar.transform.position.y, 1);
        Run(10);
        Assert.True(pillar.transform.localScale.y > 1);
    }

    [Fact]
    public void OrbitsCircleTheMidPointFromTheirOwnAngles()
    {
        // All four objects orbit this MidPoint at (1, 2), each with radius 2.
        Make("MidPoint", 1, 2);
        Transform[] orbits =
        {
            Make("A", 0, 0).AddComponent<Circularmotion2>().transform, Make("B", 0, 0).AddComponent<Circularmotion3>().transform,
            Make("C", 0, 0).AddComponent<Circularmotion4>().transform, Make("D", 0, 0).AddComponent<Test>().transform,
        };
        orbits[0].GetComponent<Circularmotion2>().radius = 2;
        orbits[1].GetComponent<Circularmotion3>().radius = 2;
        orbits[2].GetComponent<Circularmotion4>().radius = 2;
        orbits[3].GetComponent<Test>().radius = 2;
        Run(50);
        // After 50 frames (1 s), each is expected at angle 1 plus its offset in radians, in script
        // order. For Circularmotion3 that is 4 rad, so x = 1 + 2·cos 4 ≈ -0.31.
        float[] offsets = { 1.5f, 3, 4.5f, 0 };
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(1 + 2 * Mathf.Cos(1 + offsets[i]), orbits[i].position.x, 3);
            Assert.Equal(2 + 2 * Mathf.Sin(1 + offsets[i]), orbits[i].position.y, 3);
        }
    }

    [Fact]
    public void RotaterTurnsByItsRatePerSecond()
    {
        Rotater rotater = Make("Wheel", 0, 0).AddComponent<Rotater>();
        rotater.RotationPerSecond = new Vector3(0, 0, 90);
        // 50 frames at 90° per second turn the wheel 90°, so its right vector points up: right.y =
        // 1.
        Run(50);
        Assert.Equal(1, rotater.transform.right.y, 3);
    }

    [Fact]
    public void StairsShowWhenAnInteractColliderEntersAndHideAgain()
    {
        GameObject stairs = Make("Stairs", 0, 5);
        for (int i = 0; i < 2; i++)
        {
            GameObject step = Make("Step", i, 5, stairs.transform);
            Box(step, 1, 1);
            step.AddComponent<SpriteRenderer>();
        }
        GameObject trigger = Make("Trigger", 0, 0);
        Box(trigger, 1, 1, true);
        Trigger_stairs script = trigger.AddComponent<Trigger_stairs>();
        script.trigger = stairs; script.resettime = 0.1f;
        // A gravity-free crate tagged interact starts outside the trigger at x 5; after one frame
        // the second step is hidden.
        Rigidbody2D mover = Crate(5, 0);
        mover.tag = "interact";
        Run(1);
        Assert.False(stairs.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
        // Moving the crate into the trigger enables the step's collider. 10 frames (0.2 s) later,
        // past resettime 0.1 s, it is disabled again although the crate has not moved.
        mover.transform.position = new Vector3(0, 0, 0);
        Run(1);
        Assert.True(stairs.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled);
        Run(10);
        Assert.False(stairs.transform.GetChild(1).GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void SpikeRisesOnceWhenThePlayerIsNearAndHurtsByItsSide()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Sounds();
        Ground(0, 0, 20);
        GameObject spike = Make("Spike", 3, 0.25f);
        Box(spike, 1, 0.5f, true);
        Spikemovement script = spike.AddComponent<Spikemovement>();
        script.place = Make("Tip", 3, 0).transform; script.dmg = 20;
        // With the player 3 units from the spike, the tip stays at y 0; at 1.5 units away it rises
        // to 0.8.
        Run(2);
        Assert.Equal(0, script.place.position.y);
        player.transform.position = new Vector3(1.5f, 0.5f, 0);
        Run(2);
        Assert.Equal(0.8f, script.place.position.y, 3);
        // Against the spike at x 2.4, the tip stays at 0.8, so it rises only once. dmg 20 leaves
        // the player at 80, pushed left, away from the spike at x 3.
        player.transform.position = new Vector3(2.4f, 0.5f, 0);
        Run(2);
        Assert.Equal(0.8f, script.place.position.y, 3);
        Assert.Equal(80, player.health);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
    }

    [Fact]
    public void DeathblockKillsOnlyThePlayer()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Sounds();
        Ground(0, 0, 20);
        Box(Make("Lava", 5, 0.5f), 1, 1, true).gameObject.AddComponent<deathblock>();
        // A crate inside the lava leaves the player's 100 untouched; once the player is moved in
        // at x 4.5, health drops to 0.
        Crate(5, 0.5f);
        Run(2);
        Assert.Equal(100, player.health);
        player.transform.position = new Vector3(4.5f, 0.5f, 0);
        Run(1);
        Assert.Equal(0, player.health);
    }

    [Fact]
    public void WaterPushesThePlayerLeftWhileAnythingIsInside()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Ground(0, 0, 20);
        Box(Make("Water", 5, 0.5f), 1, 1, true).gameObject.AddComponent<FlowingWaterBehaviour>();
        // The player at x 0 stands 5 units from the water, yet a push on it is expected: -1 after
        // 11 frames with the crate inside, then -1.1 five frames after the crate moves out to x 9.
        Rigidbody2D crate = Crate(5, 0.5f);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Run(11);
        Assert.Equal(-1, body.velocity.x, 3);
        crate.transform.position = new Vector3(9, 0.5f, 0);
        Run(5);
        Assert.Equal(-1.1f, body.velocity.x, 3);
    }
}
