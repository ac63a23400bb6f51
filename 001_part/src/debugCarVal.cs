/*
 * Prints a debug label with seven vehicle tuning values, each read as a float from PlayerPrefs.
 */
using UnityEngine;
using System;

[Serializable]
public class debugCarVal : MonoBehaviour
{
    public void OnGUI () 
    {
      // The TurnSpeed line shows the value stored under the Sensitivity key.
      GUI.Label(new Rect(10, 20, 200, 140), "Speed: " + PlayerPrefs.GetFloat("PSpeed")
      + "\nAcceleration: " + PlayerPrefs.GetFloat("PAcceleration")
      + "\nDeceleration: " + PlayerPrefs.GetFloat("PDeceleration")
      + "\nFriction: " + PlayerPrefs.GetFloat("Friction")
      + "\nSideFriction: " + PlayerPrefs.GetFloat("SideFriction")
      + "\nTurnSpeed: " + PlayerPrefs.GetFloat("Sensitivity")
      + "\nEnemySpeed: " + PlayerPrefs.GetFloat("ESpeed")
       );
    }
}
