using UnityEngine;

/// <summary>
/// The game's own log call; the lines go to the Unity console.
/// </summary>
public static class MyDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
