/*
 * Toggles pausing with Escape by swapping the GUI and pause cameras and setting the time scale.
 * Calling UnPause in Awake makes each scene start running. Update is skipped after game over.
 * Because Update still runs at time scale 0, Escape can resume the game.
 */
using System;
using UnityEngine;

[Serializable]
public class pause : MonoBehaviour
{
    public core core;
    public Camera pauseCam;
    public Camera guiCam;

    public virtual void Awake()
    {
        UnPause();
    }

    public virtual void Update()
    {
        if (Score.gameOver) return;
        ChangeMusic();

        if (Input.GetKeyDown(KeyCode.Escape) && !core.isPaused) Pause();
        else if (Input.GetKeyDown(KeyCode.Escape) && core.isPaused) UnPause();


    }

    public virtual void ChangeMusic()
    {
        int trackNum;
        trackNum = PlayerPrefs.GetInt("TrackNum");
        // While paused, Keypad0 sends the stored TrackNum plus one to the Audio-tagged object. The
        // preference itself is not updated here.
        if (Input.GetKeyDown(KeyCode.Keypad0) && core.isPaused)
        {
            GameObject Musica = null;
            Musica = GameObject.FindWithTag("Audio");
            trackNum++;
            if (Musica != null) Musica.SendMessage("PlayTrack", trackNum);
        }
    }

    public virtual void Pause()
    {
        guiCam.enabled = false;
        pauseCam.enabled = true;
        Time.timeScale = 0;
        core.isPaused = true;
    }
    public virtual void UnPause()
    {
        pauseCam.enabled = false;
        guiCam.enabled = true;
        Time.timeScale = 1F;
        core.isPaused = false;
    }
}
