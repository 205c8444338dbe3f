using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Level;

public class SceneTests : Scene
{
    [Fact]
    public void ABodyFallsAndRestsOnTheGround()
    {
        Ground(0, 0, 10);
        GameObject crate = Make("Crate", 0, 3);
        Rigidbody2D body = crate.AddComponent<Rigidbody2D>();
        Box(crate, 1, 1);
        Run(100);
        Assert.Equal(0.5f, crate.transform.position.y, 2);
        Assert.Equal(0, body.velocity.y);
    }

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
        Assert.Equal(new Vector3(3, 0.5f, 0), player.transform.position);
        Assert.Equal(100, player.health);
        Assert.True(audio.sounds[3].source.isPlaying);
        Assert.False(audio.sounds[5].source.isPlaying);
        Assert.False(death.Menu.activeSelf);
        Run(1);
        Assert.True(player.GetComponent<BoxCollider2D>().enabled && player.wallcoll.enabled);
    }

    static GameObject Mover(string tag, float x)
    {
        GameObject mover = Make("Mover", x, 0);
        mover.tag = tag;
        mover.AddComponent<Rigidbody2D>().gravityScale = 0;
        mover.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        Box(mover, 1, 1);
        return mover;
    }

    [Fact]
    public void ChangeSceneLoadsItsSceneWhenAnInteractColliderEnters()
    {
        Box(Make("Portal", 3, 0), 1, 1, true).gameObject.AddComponent<Change_scene>().scenename = "Level 2";
        Mover("Untagged", 0);
        Run(50);
        Assert.NotNull(GameObject.Find("Portal"));
        Mover("interact", 0);
        Run(50);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Portal"));
    }

    [Fact]
    public void BasicHitLoadsItsWorldWhenAnInteractColliderEnters()
    {
        Box(Make("Portal", 3, 0), 1, 1, true).gameObject.AddComponent<BasicHit>();
        Mover("interact", 0);
        Run(50);
        Assert.Equal("AdamsWorldOfDepression", SceneManager.GetActiveScene().name);
    }
}
