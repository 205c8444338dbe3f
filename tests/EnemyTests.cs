/*
 * Tests the level's enemies: slimes, the king slime and its spawner, turrets, bullets, the bosses,
 * their hitbox and the facing script. Each test places the player and usually ground, adds the
 * enemy's components with tuned fields, runs 0.02-second frames and checks velocities, health,
 * child counts or whether an object is gone. Some tests sleep the thread between runs for longer
 * than a timer field is set to, such as 60 ms against a 0.05 s wait or 310 ms against a 0.3 s
 * reload. Setting Time.timeScale to 0 checks that nothing fires while paused.
 */
using System.Threading;
using UnityEngine;
using Xunit;
using static Level;

public class EnemyTests : Scene
{
    [Fact]
    public void SlimeHopsAtThePlayerHurtsItOnceTurnsOnLayerNineAndDies()
    {
        PlayerCon_V2 player = Player(-1.6f, 0.5f);
        Sounds();
        Ground(0, 0, 20);
        slime_script slime = Slime(0, 0.5f);
        // Two 0.02 s frames add up to 0.04 s, short of this 0.05 s wait, so the test sleeps 60 ms
        // between them before expecting the hop.
        slime.movementWait = 0.05f;
        Run(1);
        Thread.Sleep(60);
        Run(1);
        // The hop goes up and toward the player, who stands to the left at x -1.6, hence the
        // negative x.
        Assert.Equal(new Vector2(-2, 4), Velocity(slime));
        // 40 frames are 0.8 s; one hit of 10 in that span leaves the player at 90, the once of the
        // test name.
        Run(40);
        Assert.Equal(90, player.health);
        // A layer-9 box one unit ahead in x of wherever the slime now stands; one frame later
        // speed is expected to read -2.
        GameObject turn = Make("Turn", slime.transform.position.x + 1, slime.transform.position.y);
        turn.layer = 9;
        Box(turn, 1, 1);
        Run(1);
        Assert.Equal(-2, slime.speed);
        // The hurt animation is checked at once, but health only after a frame; 20 damage leaving
        // 10 means this slime starts at 30.
        slime.Hurt(20);
        Assert.True(slime.GetComponent<Animation>().IsPlaying("A_hurt"));
        Run(1);
        Assert.Equal(10, slime.health);
        // The remaining 10 brings health to 0, and a frame later the slime is gone.
        slime.Hurt(10);
        Run(1);
        Assert.True(slime == null);
    }

    [Fact]
    public void KingSplitsIntoLiveSlimesNearKingLoc()
    {
        Player(-8, 0.5f);
        Ground(0, 0, 20);
        // The template slime is deactivated, so Count at the end, which finds active objects only,
        // sees just the spawned clones.
        GameObject prefab = Slime(0, 0).gameObject;
        prefab.SetActive(false);
        GameObject king = Make("King", 0, 1);
        king.AddComponent<Rigidbody2D>();
        Box(king, 2, 2);
        king.AddComponent<Animation>();
        KingScript script = king.AddComponent<KingScript>();
        // Slime and KingLoc both point at the king itself; with health 10, the single Hurt(10)
        // below is lethal.
        script.Slime = king; script.KingLoc = king.transform; script.slimeprefab = prefab; script.numspawn = 3; script.health = 10;
        Run(2);
        script.Hurt(10);
        // The latest clone must land between 1 left and 5 right of the king and between 1 and 8
        // above it.
        Vector3 at = king.transform.position, clone = script.Slimeclone.transform.position;
        Assert.InRange(clone.x - at.x, -1, 5);
        Assert.InRange(clone.y - at.y, 1, 8);
        Run(1);
        Assert.True(king == null);
        // Killing one of the numspawn 3 slimes with 30 damage leaves 3 - 1 = 2 active objects
        // named Slime.
        slime_script spawned = script.Slimeclone.GetComponent<slime_script>();
        Run(1);
        spawned.Hurt(30);
        Run(1);
        Assert.True(spawned == null);
        Assert.Equal(2, Count("Slime"));
    }

    [Fact]
    public void SpawnerMakesOneSlimeAtKingLocOnceTheKingIsGone()
    {
        Player(-8, 0.5f);
        GameObject prefab = Slime(0, 0).gameObject;
        prefab.SetActive(false);
        Spawn_slime spawner = Make("Spawner", 0, 0).AddComponent<Spawn_slime>();
        spawner.King = Make("King", 0, 0);
        spawner.KingLoc = Make("KingLoc", 3, 4).transform;
        spawner.slimeprefab = prefab;
        Run(2);
        // While King still exists nothing is spawned.
        Assert.Null(spawner.Slimeclone);
        // Three frames after the king is destroyed, exactly one clone stands at KingLoc (3, 4),
        // with y checked to one decimal place.
        Object.Destroy(spawner.King);
        Run(3);
        Vector3 at = spawner.Slimeclone.transform.position;
        Assert.Equal(3, at.x);
        Assert.Equal(4, at.y, 1);
        Assert.Equal(1, Count("Slime"));
    }

    [Fact]
    public void TurretFiresABurstAtAPlayerInRangeOnly()
    {
        PlayerCon_V2 player = Player(10, 0.5f);
        Ground(0, 0, 30);
        GameObject turret = Make("Turret", 0, 0.6f);
        turret.AddComponent<Rigidbody2D>();
        TurretScript gun = turret.AddComponent<TurretScript>();
        // The player at x 10 is beyond turretRangeX 6, so even the 310 ms sleep, past reload 0.3
        // s, fires nothing.
        gun.bullet = Bullet(); gun.turretRangeX = 6; gun.turretRangeY = 3; gun.reload = 0.3f; gun.burst = 0.02f; gun.bulletSpeed = 6; gun.bulletRange = 8;
        Run(1);
        Thread.Sleep(310);
        Run(1);
        Assert.Equal(0, turret.transform.childCount);
        // At x 4 the player is within range; bullets are counted as children of the turret.
        player.transform.position = new Vector3(4, 0.5f, 0);
        Run(1);
        BulletScript first = turret.transform.GetChild(0).GetComponent<BulletScript>();
        // The bullet takes bulletRange 8 as its range and moves at bulletSpeed 6 along +x, toward
        // the player.
        Assert.Equal(8, first.range);
        Assert.Equal(new Vector2(6, 0), Velocity(first));
        // Each 25 ms sleep is longer than burst 0.02 s; three such steps end at three bullets, so
        // the burst stops at three.
        for (int i = 0; i < 3; i++) { Thread.Sleep(25); Run(1); }
        Assert.Equal(3, turret.transform.childCount);
        // With timeScale 0, a full reload's worth of sleep adds no bullet; back at 1, the same
        // wait adds the fourth.
        Time.timeScale = 0;
        Run(1);
        Thread.Sleep(310);
        Run(1);
        Assert.Equal(3, turret.transform.childCount);
        Time.timeScale = 1;
        Run(1);
        Thread.Sleep(310);
        Run(1);
        Assert.Equal(4, turret.transform.childCount);
    }

    [Fact]
    public void AimTurretTurnsToThePlayerAndFiresThreeThatWay()
    {
        // The player at (3, 3) and the turret at the origin put the aim at atan2(3, 3) = 45
        // degrees; the short ground at (3, 2.5) sits under the player.
        Player(3, 3);
        Ground(3, 2.5f, 2);
        GameObject turret = Make("Turret", 0, 0);
        turret.AddComponent<Rigidbody2D>();
        AimTurret gun = turret.AddComponent<AimTurret>();
        gun.bullet = Bullet(); gun.reload = 0.05f; gun.burst = 0.02f; gun.bulletSpeed = 6;
        Run(1);
        Thread.Sleep(60);
        Run(1);
        // Only the z components are compared, to three places: about sin 22.5° ≈ 0.383 for a 45°
        // turn about z.
        Assert.Equal(Quaternion.Euler(0, 0, 45).z, turret.transform.rotation.z, 3);
        // Equal x and y velocity means a 45° path; at speed 6 each part is 6·cos 45° ≈ 4.24, hence
        // x > 4.
        Vector2 v = Velocity(GameObject.Find("Bullet").transform);
        Assert.Equal(v.x, v.y, 3);
        Assert.True(v.x > 4);
        for (int i = 0; i < 3; i++) { Thread.Sleep(25); Run(1); }
        // After the three burst steps, the pause keeps the count at three even across a 60 ms wait
        // longer than reload 0.05 s.
        Time.timeScale = 0;
        Run(1);
        Thread.Sleep(60);
        Run(1);
        Assert.Equal(3, Count("Bullet"));
    }

    [Fact]
    public void BulletHurtsThePlayerItCrossesAndDiesPastRangeOrOnGround()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Sounds();
        Ground(0, 0, 40);
        GameObject prefab = Bullet();
        // Rotated 180° about z, the bullet at x 3 heads left toward the player at x 0 at speed 5,
        // with range 4.
        GameObject bullet = Object.Instantiate(prefab, new Vector3(3, 0.5f, 0), Quaternion.Euler(0, 0, 180));
        bullet.GetComponent<BulletScript>().SetSpeed(5);
        bullet.GetComponent<BulletScript>().range = 4;
        // A second bullet at height 0.05, down at the ground, is expected gone after a single
        // frame.
        GameObject low = Object.Instantiate(prefab, new Vector3(10, 0.05f, 0), Quaternion.identity);
        Run(1);
        Assert.True(low == null);
        // By now 31 frames (0.62 s) have passed, 3.1 units at speed 5, enough to cross the 3 units
        // to the player. One hit takes 10 and pushes the player toward -x, while the bullet still
        // exists.
        Run(30);
        Assert.Equal(90, player.health);
        Assert.True(Velocity(player).x < 0);
        Assert.False(bullet == null);
        // After 51 frames in all it has moved 5.1 units, past range 4, and is gone.
        Run(20);
        Assert.True(bullet == null);
    }

    /// <summary>
    /// Builds a boss between walls at x -3 and 10 with 20 health and 10 damage. The Gate it needs
    /// starts far off at (50, 50), so a later move to the boss is easy to see.
    /// </summary>
    static Boss1Controller Boss(float stoptimer)
    {
        GameObject boss = Make("Boss", 0, 1);
        boss.AddComponent<Rigidbody2D>();
        Box(boss, 2, 2);
        boss.AddComponent<SpriteRenderer>();
        boss.AddComponent<Animation>();
        Boss1Controller c = boss.AddComponent<Boss1Controller>();
        c.stoptimer = stoptimer; c.pausetimer = 0.1f; c.timestoppedatwall = 0.1f; c.bosshealth = 20; c.damage = 10;
        c.gatename = "Gate"; c.bossObject = boss; c.leftwallx = -3; c.rightwallx = 10;
        Make("Gate", 50, 50);
        return c;
    }

    [Fact]
    public void BossWalksThenChargesAFarPlayerAndHurtsIt()
    {
        PlayerCon_V2 player = Player(-8, 0.5f);
        Sounds();
        Ground(0, 0, 60);
        Boss1Controller boss = Boss(0.1f);
        Run(3);
        // Three frames in, the boss walks at 2 toward the player on its left.
        Assert.Equal(-2, Velocity(boss).x);
        // 150 frames (3 s) with stoptimer 0.1 give time for a charge, and the player ends with one
        // hit of 10.
        Run(150);
        Assert.Equal(90, player.health);
    }

    [Fact]
    public void BossTakesDamageOnlyAfterHittingAWallAndLeavesTheGateWhenDead()
    {
        PlayerCon_V2 player = Player(-8, 0.5f);
        Ground(0, 0, 60);
        Boss1Controller boss = Boss(1);
        // The wall's box spans x -3 to -2, meeting leftwallx -3.
        GameObject wall = Make("Wall", -2.5f, 1);
        wall.tag = "Environment";
        Box(wall, 1, 2);
        Run(2);
        // Before the boss has reached the wall, a hit is ignored and health stays 20.
        boss.Hurt(5);
        Assert.Equal(20, boss.bosshealth);
        Run(40);
        // 40 frames later, after the wall contact, the same 5 damage counts.
        boss.Hurt(5);
        Assert.Equal(15, boss.bosshealth);
        // The player's death resets the boss to full health and to its start at x 0.
        player.health = 0;
        Run(1);
        Assert.Equal(20, boss.bosshealth);
        Assert.Equal(0, boss.transform.position.x);
        // A lethal hit; the Gate is then expected at the boss's last position.
        boss.Hurt(20);
        Vector3 at = boss.transform.position;
        Run(1);
        Assert.True(boss == null);
        Assert.Equal(at, GameObject.Find("Gate").transform.position);
    }

    [Fact]
    public void BothSimpleBossesWalkTowardThePlayerAndTheSecondThenCharges()
    {
        PlayerCon_V2 player = Player(5, 0.5f);
        GameObject one = Make("Boss", 0, 0), two = Make("Boss", 0, 3);
        one.AddComponent<Rigidbody2D>();
        two.AddComponent<Rigidbody2D>();
        BossControls a = one.AddComponent<BossControls>();
        Boss_Control_v2 b = two.AddComponent<Boss_Control_v2>();
        // The two scripts get different walk times, but both walk at speed 3.
        a.walktime = 0.05f;
        b.walktime = 0.1f;
        a.walkspeed = b.walkspeed = 3;
        Run(2);
        // Both walk toward the player at x 5, hence +3.
        Assert.Equal(3, Velocity(a).x);
        Assert.Equal(3, Velocity(b).x);
        // One paused frame sits between the checks; then the player moves to x -5 and both turn to
        // -3.
        Time.timeScale = 0;
        Run(1);
        Time.timeScale = 1;
        player.transform.position = new Vector3(-5, 0.5f, 0);
        Run(2);
        Assert.Equal(-3, Velocity(a).x);
        Assert.Equal(-3, Velocity(b).x);
        Run(2);
        Assert.Equal(new Vector2(20, 0), Velocity(b));
    }

    [Fact]
    public void BossHitboxKnocksThePlayerAwayFromTheBoss()
    {
        PlayerCon_V2 player = Player(-4, 0.5f);
        Make("Boss Testing", 0, 1);
        Box(Make("Hitbox", 0, 0.5f), 1, 1, true).gameObject.AddComponent<Bosshitbox>();
        Run(1);
        // Coming in from the left at x -0.8 knocks the player to (-5, 10).
        player.transform.position = new Vector3(-0.8f, 0.5f, 0);
        Run(1);
        Assert.Equal(new Vector2(-5, 10), Velocity(player));
        // Moving out to x 4 for a frame takes the player out of the trigger, so coming back from
        // the right at 0.8 is a new entry, giving (5, 10).
        player.transform.position = new Vector3(4, 0.5f, 0);
        Run(1);
        player.transform.position = new Vector3(0.8f, 0.5f, 0);
        Run(1);
        Assert.Equal(new Vector2(5, 10), Velocity(player));
    }

    [Fact]
    public void ChangedirectionsFacesThePlayerWithoutSpinning()
    {
        PlayerCon_V2 player = Player(3, 0.5f);
        // With the player to the right at x 3, transform.right is expected at x -1 and stays there
        // on a second frame instead of flipping each frame; moving the player to -3 turns it to
        // +1.
        Transform t = Make("Facing", 0, 0).AddComponent<Changedirections>().transform;
        Run(1);
        Assert.Equal(-1, t.right.x, 3);
        Run(1);
        Assert.Equal(-1, t.right.x, 3);
        player.transform.position = new Vector3(-3, 0.5f, 0);
        Run(1);
        Assert.Equal(1, t.right.x, 3);
    }
}
