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

    // Active objects of that name, renamed as they are counted.
    protected static int Count(string name)
    {
        int n = 0;
        for (GameObject go; (go = GameObject.Find(name)) != null; n++) go.name = "counted";
        return n;
    }
}
