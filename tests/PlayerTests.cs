/*
 * Tests the player controller: running, jumping, wall jumps, dropping through platforms, being
 * hurt and dying, healing from hearts and attacking. Most tests start from Standing. Keys are held
 * for whole Run calls, so a release is a Run with no keys between presses. FindAudio looks up a
 * sound's source by name in the scene's Audiomanger, so tests can check which clip is playing.
 */
using System.Threading;
using UnityEngine;
using Xunit;
using static Level;

public class PlayerTests : Scene
{
    /// <summary>
    /// Puts the player on a 40-wide ground at height groundTop, with a camera and sounds, and runs
    /// two frames before handing it back.
    /// </summary>
    static PlayerCon_V2 Standing(float groundTop = 0)
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Camera();
        Sounds();
        Ground(0, groundTop, 40);
        Run(2);
        return player;
    }

    [Fact]
    public void RunsUpToTheSpeedLimitFacingTheWayItGoes()
    {
        PlayerCon_V2 player = Standing();
        // 60 frames (1.2 s) of RightArrow must give an x speed between 5 and 5.8 and a facing of
        // scale x 2; one frame of A flips scale x to -2.
        Run(60, KeyCode.RightArrow);
        Assert.InRange(Velocity(player).x, 5, 5.8f);
        Assert.Equal(2, player.transform.localScale.x);
        Run(1, KeyCode.A);
        Assert.Equal(-2, player.transform.localScale.x);
    }

    [Fact]
    public void JumpsFromTheGroundOnlyAndReleaseCutsTheRise()
    {
        PlayerCon_V2 player = Standing();
        // Holding Space gives 8 upward; the next frame, with no key, releases Space and cuts the
        // rise to 3.
        Run(1, KeyCode.Space);
        Assert.Equal(8, Velocity(player).y);
        Assert.True(FindAudio("Jumpsound").isPlaying);
        Run(1);
        Assert.Equal(3, Velocity(player).y);
        Run(3);
        // A press in the air does not jump again, so y falls below 3.
        Run(1, KeyCode.UpArrow);
        Assert.True(Velocity(player).y < 3);
    }

    /// <summary>
    /// Array.Find gives null when no sound has that name, and reading .source then throws
    /// NullReferenceException.
    /// </summary>
    static AudioSource FindAudio(string name) => System.Array.Find(Object.FindObjectOfType<Audiomanger>().sounds, s => s.name == name).source;

    [Fact]
    public void ReleasingTheArrowOnTheGroundStopsTheRunAndSlides()
    {
        PlayerCon_V2 player = Standing();
        // After 30 frames of RightArrow and one without, the speed is between 0.01 and 1: slowed,
        // but not stopped.
        Run(30, KeyCode.RightArrow);
        Run(1);
        Assert.InRange(Velocity(player).x, 0.01f, 1);
    }

    [Fact]
    public void TurningAgainstTheMotionInTheAirGivesAnImpulse()
    {
        PlayerCon_V2 player = Standing();
        // Running right, a jump, three frames in the air, then A: the x speed must drop by exactly
        // 8.
        Run(10, KeyCode.RightArrow);
        Run(1, KeyCode.RightArrow, KeyCode.Space);
        Run(3);
        float before = Velocity(player).x;
        Run(1, KeyCode.A);
        Assert.Equal(before - 8, Velocity(player).x, 3);
    }

    [Fact]
    public void WallJumpsOncePerContactAndTurnsAtItsScale()
    {
        PlayerCon_V2 player = Player(0.5f, 3);
        Camera();
        Sounds();
        GameObject wall = Make("Wall", 2, 3);
        wall.tag = "Environment";
        Box(wall, 1, 6);
        // wallup 3 is the expected rise of the wall jump. The wall spans x 1.5 to 2.5, and moving
        // the player to x 0.9 brings it against the wall.
        player.wallup = 3;
        player.GetComponent<Rigidbody2D>().gravityScale = 2;
        Run(1);
        player.transform.position = new Vector3(0.9f, 3, 0);
        Run(1);
        // The first Space on the wall gives 3 upward; after a released frame, a second Space does
        // not repeat it.
        Run(1, KeyCode.Space);
        Assert.Equal(3, Velocity(player).y);
        Run(1);
        Run(1, KeyCode.Space);
        Assert.True(Velocity(player).y < 2.9f);
        // Pressing A then sends the player left at 5 and turns it to scale (-2, 2, 1), keeping its
        // size.
        Run(1, KeyCode.A);
        Assert.Equal(-5, Velocity(player).x);
        Assert.Equal(new Vector3(-2, 2, 1), player.transform.localScale);
    }

    [Fact]
    public void PressingSTwiceDropsThroughAFallPlatform()
    {
        PlayerCon_V2 player = Standing(-6);
        GameObject plat = Make("Plat", 0, -0.25f);
        plat.tag = "Fall_plat";
        Box(plat, 4, 0.5f);
        PlatformEffector2D effector = plat.AddComponent<PlatformEffector2D>();
        // The player rests on the platform at y 0.5. Two S presses with a released frame between
        // drop it through, to below -3 after 60 frames, and leave the effector's surfaceArc at
        // 180.
        Run(5);
        Assert.Equal(0.5f, player.transform.position.y, 2);
        Run(1, KeyCode.S);
        Run(1);
        Run(1, KeyCode.S);
        Run(60);
        Assert.True(player.transform.position.y < -3);
        Assert.Equal(180, effector.surfaceArc);
    }

    [Fact]
    public void HurtKnocksBackOncePerCooldownAndDeathOpensTheMenuLater()
    {
        PlayerCon_V2 player = Standing();
        player.timeforNANI = 0.1f;
        // Two hits in the same instant take 30 only once: 100 - 30 = 70, with knockback (-5, 15)
        // for direction -1.
        player.Hurt(-1, 30);
        player.Hurt(-1, 30);
        Assert.Equal(70, player.health);
        Assert.Equal(new Vector2(-5, 15), Velocity(player));
        Assert.True(FindAudio("hurt").isPlaying && player.GetComponent<Animation>().IsPlaying("A_hurt"));
        Thread.Sleep(5);
        // During the knockback, RightArrow is ignored for 5 frames and the x speed stays -5.
        Run(5, KeyCode.RightArrow);
        Assert.Equal(-5, Velocity(player).x);
        // With invinc cleared, 500 damage stops health at 0 rather than going below it.
        player.invinc = 0;
        Run(1);
        player.Hurt(1, 500);
        Assert.Equal(0, player.health);
        Assert.True(FindAudio("jojos").isPlaying);
        // On death both colliders are off and the player holds its position; the menu is still
        // closed after 2 frames and open after 7.
        Assert.False(player.GetComponent<BoxCollider2D>().enabled || player.wallcoll.enabled);
        Vector3 at = player.transform.position;
        Run(2);
        Assert.Equal(at, player.transform.position);
        Death_menu death = GameObject.Find("Main Camera").GetComponent<Death_menu>();
        Assert.False(death.Menu.activeSelf);
        Run(5);
        Assert.True(death.Menu.activeSelf);
    }

    [Fact]
    public void AHeartHealsHalfItsValueInWholePointsUpToTheMaximum()
    {
        PlayerCon_V2 player = Standing();
        player.health = 50;
        // A heart worth 5 heals half of it, 2.5, made whole as 3: 50 + 3 = 53, and the heart is
        // removed. One worth 200 would add 100 and stops at the maximum of 100.
        Heart(player, 5);
        Run(1);
        Assert.Equal(53, player.health);
        Assert.Null(GameObject.Find("Heart"));
        Heart(player, 200);
        Run(2);
        Assert.Equal(100, player.health);
    }

    // Beside the player, so that only its wider wall trigger touches the heart.
    static void Heart(PlayerCon_V2 player, float heal)
    {
        GameObject heart = Make("Heart", 0.9f, 0.5f);
        Box(heart, 0.5f, 0.5f, true);
        Health pickup = heart.AddComponent<Health>();
        pickup.player = player.gameObject; pickup.Heart = heart; pickup.heal = heal;
    }

    [Fact]
    public void AttackFreezesAndOpensTheHitTriggerOncePerAirborneSpell()
    {
        // Starting at y 5 keeps the player in the air for the whole test.
        PlayerCon_V2 player = Player(0, 5);
        Att att = player.GetComponent<Att>();
        Run(1);
        // Z sets the Attack parameter, opens Atrig and freezes position. 25 frames (0.5 s) later,
        // the trigger is closed and only rotation stays frozen.
        Run(1, KeyCode.Z);
        Assert.True(player.GetComponent<Animator>().GetBool("Attack"));
        Assert.True(att.Atrig.enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, player.GetComponent<Rigidbody2D>().constraints);
        Run(25);
        Assert.False(att.Atrig.enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, player.GetComponent<Rigidbody2D>().constraints);
        // A second Z before landing opens nothing.
        Run(1, KeyCode.Z);
        Assert.False(att.Atrig.enabled);
    }

    [Fact]
    public void TheHitTriggerHurtsASolidMobOnce()
    {
        Standing();
        // The slime stands 1.3 to the right. One swing leaves it at 15 health, checked two frames
        // later so that a repeated hit would show.
        slime_script slime = Slime(1.3f, 0.5f);
        Run(2);
        Run(1, KeyCode.Z);
        Run(2);
        Assert.Equal(15, slime.health);
    }
}
