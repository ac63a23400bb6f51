using System;
using UnityEngine;

[Serializable]
public class propelli : MonoBehaviour
{
    // Update is called once per frame
    public virtual void Update()
    {
        // The rotation runs only between the start and the end of the game.
        if (Score.gameOver || !Score.gameStarted) return;
        // 300 degrees per second about z, independent of frame rate.
        this.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
    }
}
