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

    protected static T Add<T>(string path) where T : Component
    {
        return Engine.NewObject(path).AddComponent<T>();
    }
}
