using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds a small scene of the level's pieces and runs frames, as the engine would.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Unload();
        Input.Hold();
        Engine.Frame(0);
        Engine.Frame(0);
        Engine.Unload();
        Time.timeScale = 1;
        Pause_menu.isMenuShowing = false;
    }

    protected static void Run(int frames, params KeyCode[] keys)
    {
        Input.Hold(keys);
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
    }

    protected static Vector2 Velocity(Component c) => c.GetComponent<Rigidbody2D>().velocity;

    /// <summary>A 1×1 solid body that gravity leaves alone.</summary>
    protected static Rigidbody2D Crate(float x, float y)
    {
        GameObject crate = Level.Make("Crate", x, y);
        Level.Box(crate, 1, 1);
        Rigidbody2D body = crate.AddComponent<Rigidbody2D>();
        body.gravityScale = 0;
        return body;
    }

    // Active objects of that name, renamed as they are counted.
    protected static int Count(string name)
    {
        int n = 0;
        for (GameObject go; (go = GameObject.Find(name)) != null; n++) go.name = "counted";
        return n;
    }
}
