/*
 * Prints the stored CurrentSelection name and CurrentPrice value as a debug label.
 */
using UnityEngine;
using System;

[Serializable]
public class debugCarNames : MonoBehaviour
{
  public void OnGUI () 
    {
        GUI.Label(new Rect(10, 10, 200, 140), "Car: " + PlayerPrefs.GetString("CurrentSelection")
      + "\n" + "Price: " + PlayerPrefs.GetInt("CurrentPrice") );
    }
}
