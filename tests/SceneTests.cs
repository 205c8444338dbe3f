/*
 * Tests of respawn and scene switching. Each test builds a small level with the inherited and
 * statically imported helpers, steps it with Run and checks positions, health, audio or the active
 * scene. The respawn test walks the player past two trigger checkpoints, kills it, and clicks the
 * death menu's Respawn button. The portal tests push a crate into a trigger and expect a scene
 * load only when the crate carries the interact tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Level;

public class SceneTests : Scene
{
    [Fact]
    public void RespawnPutsTheDeadPlayerAtTheLastCheckpointTouched()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Death_menu death = Camera();
        Audiomanger audio = Sounds();
        Ground(0, 0, 20);
        Box(Make("Checkpoint", -5, 0.5f), 1, 1, true).gameObject.AddComponent<CheckpointScript>();
        Box(Make("Flag", 3, 0.5f), 1, 1, true).gameObject.AddComponent<CheckpointScript>();
        Run(40, KeyCode.RightArrow);
        Assert.True(player.transform.position.x > 4);
        player.timeforNANI = 0.1f;
        player.Hurt(1, 100);
        Run(10);
        Assert.True(death.Menu.activeSelf);
        Assert.False(player.GetComponent<BoxCollider2D>().enabled);
        audio.Play("gameover");
        GameObject.Find("Respawn").GetComponent<Button>().onClick.Invoke();
        // The expected position is the flag at x 3, not the checkpoint at -5, so the last
        // checkpoint entered must set the respawn point.
        Assert.Equal(new Vector3(3, 0.5f, 0), player.transform.position);
        Assert.Equal(100, player.health);
        Assert.True(audio.sounds[3].source.isPlaying);
        Assert.False(audio.sounds[5].source.isPlaying);
        Assert.False(death.Menu.activeSelf);
        Run(1);
        Assert.True(player.GetComponent<BoxCollider2D>().enabled && player.wallcoll.enabled);
    }

    /// <summary>
    /// Spawns a crate at the origin moving right at 5 units per second, toward portals placed at x
    /// 3.
    /// </summary>
    static void Mover(string tag)
    {
        Rigidbody2D mover = Crate(0, 0);
        mover.tag = tag;
        mover.velocity = new Vector2(5, 0);
    }

    [Fact]
    public void ChangeSceneLoadsItsSceneWhenAnInteractColliderEnters()
    {
        Box(Make("Portal", 3, 0), 1, 1, true).gameObject.AddComponent<Change_scene>().scenename = "Level 2";
        // An untagged crate must leave the portal in place, so the first 50 steps show that
        // entering alone loads nothing.
        Mover("Untagged");
        Run(50);
        Assert.NotNull(GameObject.Find("Portal"));
        Mover("interact");
        Run(50);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Portal"));
    }

    [Fact]
    public void BasicHitLoadsItsWorldWhenAnInteractColliderEnters()
    {
        Box(Make("Portal", 3, 0), 1, 1, true).gameObject.AddComponent<BasicHit>();
        Mover("interact");
        Run(50);
        Assert.Equal("AdamsWorldOfDepression", SceneManager.GetActiveScene().name);
    }
}
