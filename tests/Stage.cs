using System;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the example's scenes on a fresh engine and runs frames through them.
public abstract class Stage
{
    protected Stage()
    {
        EngineHost.Reset();
        Scenes.Register();
    }

    protected static Player_Control Player => Scenes.Player;
    protected static Level_Manager Manager => Scenes.Manager;

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)(seconds * 60f)); i++)
        {
            EngineHost.Frame(1f / 60f);
        }
    }

    protected static bool RunUntil(Func<bool> done, float seconds = 5f)
    {
        for (int i = 0; i < seconds * 60f && !done(); i++)
        {
            EngineHost.Frame(1f / 60f);
        }
        return done();
    }

    // The game scene after its first frame (Awake and Start done).
    protected static void Game()
    {
        Scenes.Game();
        Run(0f);
    }

    // Spawns a prefab in the player's lane, dx ahead of him.
    protected static GameObject Ahead(string prefab, float dx = 0f) =>
        Scenes.Spawn(prefab, Player.transform.position.x + dx, Player.transform.position.y);

    protected static void Touch(float y, TouchPhase phase, float dx = 0f)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(Camera.main.transform.position.x + dx, y, 0f));
        Input.touchesFed.Clear();
        Input.touchesFed.Add(new Touch { phase = phase, position = screen });
    }

    protected static void Key(KeyCode key)
    {
        Input.keysFed.Add(key);
        Run(0f);
    }

    protected static bool Logged(string line) => EngineHost.Log.Contains(line);
}
