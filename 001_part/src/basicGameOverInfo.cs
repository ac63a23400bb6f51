using UnityEngine;

/// <summary>
/// Reports how a run ended: the level, the time survived, the vehicle and the score.
/// </summary>
public class basicGameOverInfo : MonoBehaviour
{
    public void Analytiikka(string level, float time, string vehicle, int score)
    {
        Debug.Log("game over: level " + level + ", time " + time + ", vehicle " + vehicle + ", score " + score);
    }
}
