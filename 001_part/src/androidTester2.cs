/*
 * Draws three debug buttons in a row across the top of the screen, and each one loads a different
 * scene by name through MySceneLoader.
 */
using UnityEngine;
using System;

[Serializable]
public class androidTester2 : MonoBehaviour
{
    // temp quick access debug buttons

    public void OnGUI () 
    {
            // Each button is a quarter of the screen wide, so on an 800 px screen they sit at x
            // 10, 300 and 590.
            if(GUI.Button(new Rect(10, 10, Screen.width/4, 40), "BM w boxes") )
            {
                MySceneLoader.LoadLevel("bareMinimum");
            }
            if(GUI.Button(new Rect(Screen.width/2 - Screen.width/8, 10, Screen.width/4, 40), "BM 20x20") )
            {
                MySceneLoader.LoadLevel("bareMinimum20x20");
            }
            if(GUI.Button(new Rect(Screen.width - Screen.width/4 - 10, 10, Screen.width/4, 40), "BM 10x10") )
            {
                MySceneLoader.LoadLevel("bareMinimum10x10");
            }
    }
}
