/*
 * Handles a start button press: shows the pressed material for a tenth of a second, unpauses time,
 * plays any attached sound, then stores defaults in PlayerPrefs for settings not yet saved, and
 * calls MySceneLoader.LoadLevel(2). Existing values are kept, so the inspector speeds act only as
 * first-run defaults.
 */
using UnityEngine;


public class buttonStart : MonoBehaviour
{
	public Material[] materials;

    public float friction = 1.1f;
    public float playerSpeed = 5.5f;
    public float enemySpeed = 20;
    public float turnSpeed = 4;

    /// <summary>
    /// Runs as a coroutine, and materials needs at least two entries because index 1 is the pressed
    /// look.
    /// </summary>
    public System.Collections.IEnumerator Click()
    {
        GetComponent<Renderer>().material = materials[1];
        // Time is unpaused before the wait because WaitForSeconds counts scaled time and would
        // never finish at a time scale of zero.
        Time.timeScale = 1;
        if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        GetComponent<Renderer>().material = materials[0];
        
        if (!PlayerPrefs.HasKey ("MusicVolume"))
        PlayerPrefs.SetFloat ("MusicVolume", 1);
        
        if (!PlayerPrefs.HasKey ("SFXVolume"))
        PlayerPrefs.SetFloat ("SFXVolume", 1);
        
        if (!PlayerPrefs.HasKey ("Score"))
        PlayerPrefs.SetInt ("Score", 0);
        
        if (!PlayerPrefs.HasKey ("Time"))
        PlayerPrefs.SetInt ("Time", 0);
        
        if (!PlayerPrefs.HasKey ("ESpeed"))
        PlayerPrefs.SetFloat ("ESpeed", enemySpeed);
        
        if (!PlayerPrefs.HasKey ("PSpeed"))
        PlayerPrefs.SetFloat ("PSpeed", playerSpeed);
        
        if (!PlayerPrefs.HasKey ("Friction"))
        PlayerPrefs.SetFloat ("Friction", friction);
        
        if (!PlayerPrefs.HasKey ("Sensitivity"))
        PlayerPrefs.SetFloat ("Sensitivity", turnSpeed);
        

        PlayerPrefs.Save();


        MySceneLoader.LoadLevel(2);
    }
}
