/*
 * Debug button that wipes every preference, restores the music and effect volumes to 1 and Score
 * to 0, saves, and reloads the scene.
 */
using UnityEngine;
using System;

[Serializable]
public class zero : MonoBehaviour
{
    public void Start () 
    {
    
    }
    
    public void OnGUI () 
    {
        if(GUI.Button(new Rect(10, 10, 200, 40), "DEBUG: RESET PREFS") )
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetFloat("MusicVolume", 1.0f);
            PlayerPrefs.SetFloat("SFXVolume", 1.0f);
            
            PlayerPrefs.SetInt("Score", 0);
            
            // Saving before the reload writes the reset to disk right away.
            PlayerPrefs.Save();
            MySceneLoader.Reload();
        }
    }
}
