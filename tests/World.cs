using System;
using UnityEngine;
using Xunit;

// The stand-in's world is one per process, as the engine's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world; the game's own statics that carry over are cleared here.
/// </summary>
public abstract class World
{
    protected World()
    {
        Inventory.boxes.Clear();
        CompletionTracker.CompletionScore = 0;
    }

    /// <summary>Frames of 0.05 s.</summary>
    protected static void Run(int frames)
    {
        for (int frame = 0; frame < frames; frame++)
            Engine.Frame(0.05f);
    }

    /// <summary>Starts a world whose first scene (0) holds what build makes.</summary>
    protected static void Scene(Action build)
    {
        Engine.Start(index => { if (index == 0) build(); }, 0);
    }

    protected static void Press(string key)
    {
        Engine.Press(key);
        Run(1);
        Engine.Release(key);
    }
}
