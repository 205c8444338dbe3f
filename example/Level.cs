// The level's pieces, built in code as the engine would load them from a scene, with the scripts'
// inspector fields set. Program builds the whole level from them; the tests build small scenes.
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    public static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>"Character" holding the "Player": scale 2, so its 0.5 box is one unit wide; a wider
    /// trigger for walls; Att with an Atrig child.</summary>
    public static PlayerCon_V2 Player(float x, float y)
    {
        GameObject player = Make("Player", x, y, Make("Character", 0, 0).transform);
        player.tag = "Player";
        player.transform.localScale = new Vector3(2, 2, 1);
        player.AddComponent<Rigidbody2D>();
        Box(player, 0.5f, 0.5f);
        BoxCollider2D wallcoll = Box(player, 0.7f, 0.6f, true);
        player.AddComponent<Animator>();
        player.AddComponent<Animation>();
        Transform groundPoint = Make("groundPoint", x, y - 0.5f, player.transform).transform;
        PlayerCon_V2 con = player.AddComponent<PlayerCon_V2>();
        con.health = 100; con.timeforNANI = 3.84f; con.groundPoint = groundPoint; con.radius = 0.1f; con.groundMask = 1 << 8;
        con.maxJump = 8; con.minJump = 3; con.speed = 40; con.speedlim = 5; con.slide = 1; con.wallcoll = wallcoll;
        con.walljump = 2; con.wallup = 7; con.wallside = 5; con.slowfall = 5; con.wallspeedlim = -2; con.invinc = 300;
        GameObject atrig = Make("Atrig", x + 0.5f, y, player.transform);
        atrig.AddComponent<Attack_melee>();
        Att att = player.AddComponent<Att>();
        att.Atrig = Box(atrig, 0.4f, 0.4f, true); att.groundPoint = groundPoint; att.radius = 0.1f; att.groundMask = 1 << 8;
        return con;
    }

    /// <summary>"Main Camera" with its sound, the death menu holding the respawn button, and the pause menu.</summary>
    public static Death_menu Camera()
    {
        GameObject camera = Make("Main Camera", 0, 0);
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CameraMove>();
        camera.AddComponent<SShot>();
        GameObject menu = Make("Death Menu", 0, 0);
        GameObject respawn = Make("Respawn", 0, 0, menu.transform);
        respawn.AddComponent<RespawnButton>().button = respawn.AddComponent<Button>();
        Death_menu death = camera.AddComponent<Death_menu>();
        death.Menu = menu; death.button = respawn;
        camera.AddComponent<Pause_menu>().Pause = Make("Pause", 0, 0);
        return death;
    }

    /// <summary>Six sounds; "pokeball" stops index 5.</summary>
    public static Audiomanger Sounds()
    {
        Audiomanger audio = Make("AudioManager", 0, 0).AddComponent<Audiomanger>();
        string[] names = { "Jumpsound", "hurt", "jojos", "pokeball", "theme", "gameover" };
        audio.sounds = new Sound[names.Length];
        for (int i = 0; i < names.Length; i++)
            audio.sounds[i] = new Sound { name = names[i], clip = new AudioClip(), volume = 1, pitch = 1 };
        return audio;
    }

    public static HUD Hud(GameObject player)
    {
        HUD hud = Make("HUD", 0, 0).AddComponent<HUD>();
        hud.HeartUI = hud.gameObject.AddComponent<Image>(); hud.Player = player; hud.hpBar = new Sprite[51];
        for (int i = 0; i < hud.hpBar.Length; i++) hud.hpBar[i] = new Sprite();
        return hud;
    }

    /// <summary>A box on layer 8 whose top is at y.</summary>
    public static GameObject Ground(float x, float y, float width)
    {
        GameObject ground = Make("Ground", x, y - 0.5f);
        ground.layer = 8;
        ground.transform.localScale = new Vector3(width, 1, 1);
        Box(ground, 1, 1);
        return ground;
    }

    public static slime_script Slime(float x, float y)
    {
        GameObject slime = Make("Slime", x, y);
        slime.tag = "Mob";
        slime.AddComponent<Rigidbody2D>();
        Box(slime, 1, 1);
        Box(slime, 1, 1, true);
        slime.AddComponent<Animation>();
        slime_script s = slime.AddComponent<slime_script>();
        s.Slime = slime; s.dmg = 10; s.health = 30; s.detectionRangeX = 5; s.jumpHeight = 4; s.speed = 2;
        return s;
    }

    /// <summary>An inactive bullet, the turrets' prefab.</summary>
    public static GameObject Bullet()
    {
        GameObject bullet = Make("Bullet", 0, 0);
        bullet.SetActive(false);
        bullet.AddComponent<Rigidbody2D>();
        Box(bullet, 0.2f, 0.2f, true);
        bullet.AddComponent<BulletScript>().dmg = 10;
        return bullet;
    }

    /// <summary>The whole level: player, camera, sounds, HUD, ground, a checkpoint, a spike, a heart,
    /// a slime and a turret that fires right at a player within 6 units.</summary>
    public static PlayerCon_V2 Build()
    {
        PlayerCon_V2 player = Player(0, 0.5f);
        Camera();
        Sounds();
        Hud(player.gameObject);
        Ground(0, 0, 40);
        Box(Make("Checkpoint", -2, 0.5f), 1, 1, true).gameObject.AddComponent<CheckpointScript>();
        GameObject spike = Make("Spike", 8, 0.25f);
        Box(spike, 1, 0.5f, true);
        Spikemovement spikes = spike.AddComponent<Spikemovement>();
        spikes.place = spike.transform; spikes.dmg = 20;
        GameObject heart = Make("Heart", 4, 0.5f);
        Box(heart, 0.5f, 0.5f, true);
        Health pickup = heart.AddComponent<Health>();
        pickup.player = player.gameObject; pickup.Heart = heart; pickup.heal = 20;
        Slime(-9, 0.5f);
        GameObject turret = Make("Turret", -16, 0.6f);
        turret.AddComponent<Rigidbody2D>();
        TurretScript gun = turret.AddComponent<TurretScript>();
        gun.bullet = Bullet(); gun.turretRangeX = 6; gun.turretRangeY = 3; gun.reload = 1; gun.bulletSpeed = 6; gun.bulletRange = 8;
        return player;
    }
}
