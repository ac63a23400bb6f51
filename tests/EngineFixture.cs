using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from a fresh world with its PlayerPrefs in a file of its own.
[CollectionDefinition("Engine")]
public class EngineCollection { }

public abstract class EngineTest
{
    protected readonly System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

    protected EngineTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid().ToString("N") + ".txt");
        Engine.Reset();
        Engine.Output = output.Add;
        // The run state the game keeps in statics, as a fresh start has it.
        Score.gameOver = Score.restart = Score.lukko = core.isPaused = Purchase.isPaused = false;
    }

    // A run under way: not over, started, not paused, no steering held.
    protected static void Calm()
    {
        Score.gameOver = false;
        Score.gameStarted = true;
        core.isPaused = false;
        getButtons.steer = 0;
        getButtons.right = getButtons.left = false;
    }

    // A wide ground box on layer 8 with its top at y 0.
    protected static GameObject Ground(string tag)
    {
        GameObject ground = Engine.NewObject("ground");
        ground.layer = 8;
        ground.tag = tag;
        ground.AddComponent<BoxCollider>();
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(500, 1, 500);
        return ground;
    }

    protected static T Add<T>(string path) where T : Component
    {
        return Engine.NewObject(path).AddComponent<T>();
    }
}
