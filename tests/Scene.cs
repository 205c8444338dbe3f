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
        Pause_menu.isMenuShowing = false;
    }

    protected static void Run(int frames, params KeyCode[] keys)
    {
        Input.Hold(keys);
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
    }
}
