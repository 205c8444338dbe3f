/*
 * Tests of input-driven UI behaviour: the quit key, the held hitbox key, the health HUD, the pause
 * and death menus, sounds, camera follow and screenshots. Each test builds only the objects it
 * needs, steps frames with Run, with or without a key, and asserts on the resulting component
 * state. Several tests read Time.timeScale, expecting 0 while a menu is shown and 1 after it
 * closes.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

public class UiTests : Scene
{
    [Fact]
    public void OQuitsTheGame()
    {
        Player(0, 0.5f);
        bool quit = false;
        Application.quitting += () => quit = true;
        Run(1, KeyCode.O);
        Assert.True(quit);
    }

    [Fact]
    public void KHeldEnablesTheHitbox()
    {
        BoxCollider2D box = Box(Make("Hit", 0, 0), 1, 1);
        box.gameObject.AddComponent<hitbox>();
        Run(1, KeyCode.K);
        // Disabling the box by hand while K stays held must stick, so the box is expected on only
        // on the frame K goes down and off once K is up.
        box.enabled = false;
        Run(1, KeyCode.K);
        Assert.False(box.enabled);
        Run(1);
        Assert.False(box.enabled);
        Run(1, KeyCode.K);
        Assert.True(box.enabled);
        Run(1);
        Assert.False(box.enabled);
    }

    [Fact]
    public void HudShowsOneSpritePerTwoHealth()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        HUD hud = Hud(player.gameObject);
        Run(1);
        // Health 100 is expected at index 50 and health 7 at index 4, so the index is half the
        // health, with an odd value's half of 3.5 landing on the next index up.
        Assert.Same(hud.hpBar[50], hud.HeartUI.sprite);
        player.health = 7;
        Run(1);
        Assert.Same(hud.hpBar[4], hud.HeartUI.sprite);
    }

    [Fact]
    public void PTogglesPauseButNotOverTheDeathMenu()
    {
        Player(0, 0.5f);
        Death_menu death = Camera();
        GameObject pause = death.GetComponent<Pause_menu>().Pause;
        Run(1, KeyCode.P);
        Assert.True(pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // With pause open, showing the death menu must have no visible effect, and the next P
        // closes pause and restores a time scale of 1.
        death.DisplayDeathMenu(true);
        Assert.False(death.Menu.activeSelf);
        Run(1);
        Run(1, KeyCode.P);
        Assert.False(pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Once the death menu is up, P is ignored: pause stays hidden and time stays stopped at 0.
        death.DisplayDeathMenu(true);
        Run(1);
        Run(1, KeyCode.P);
        Assert.False(pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DeathMenuShowsMutesAndStopsTimeThenUndoes()
    {
        Player(0, 0.5f);
        Death_menu death = Camera();
        Run(1);
        Assert.False(death.Menu.activeSelf);
        death.DisplayDeathMenu(true);
        Run(1);
        Assert.True(death.Menu.activeSelf);
        Assert.True(death.GetComponent<AudioSource>().mute);
        Assert.Equal(0, Time.timeScale);
        death.DisplayDeathMenu(false);
        Run(1);
        Assert.False(death.Menu.activeSelf);
        Assert.False(death.GetComponent<AudioSource>().mute);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AudiomangerGivesEachSoundASourceAndPokeballStopsIndexFive()
    {
        Audiomanger audio = Sounds();
        audio.sounds[2].volume = 0.5f;
        Run(1);
        Assert.Equal(0.5f, audio.sounds[2].source.volume);
        Assert.Same(audio.sounds[2].clip, audio.sounds[2].source.clip);
        audio.Play("gameover");
        audio.Play("hurt");
        Assert.True(audio.sounds[1].source.isPlaying);
        audio.Play("pokeball");
        Assert.False(audio.sounds[5].source.isPlaying);
        Assert.True(audio.sounds[3].source.isPlaying);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        PlayerCon_V2 player = Player(3, 4);
        Death_menu camera = Camera();
        Run(2);
        Vector3 p = player.transform.position;
        // The camera copies the player's x and y with z fixed at -2, and y below 4 shows the
        // player moved down from where it started.
        Assert.Equal(new Vector3(p.x, p.y, -2), camera.transform.position);
        Assert.True(p.y < 4);
    }

    [Fact]
    public void MouseClickSavesAScreenshot()
    {
        Make("Camera", 0, 0).AddComponent<SShot>();
        File.Delete("Screenshot.png");
        Run(1, KeyCode.Mouse0);
        Assert.True(File.Exists("Screenshot.png"));
    }
}
