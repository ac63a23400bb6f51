/*
 * Debug screen for one achievement key. Update mirrors into ostettu whether the key's PlayerPrefs
 * integer is above zero, and OnGUI prints the stored debugAchievements string and stacks three
 * labelled buttons at the bottom centre, the last of which shows that flag.
 */
using UnityEngine;
using System;

[Serializable]
public class debugAchievementCheck : MonoBehaviour
{
    public int buttonWidth;
    public int buttonHeight;
    public string achievementID;
    public bool ostettu;
    
    
    /// <summary>
    /// Constructor values are only defaults; values serialized in the Inspector replace them.
    /// </summary>
    public debugAchievementCheck()
    {
        buttonWidth = 220;
        buttonHeight = 40;
        achievementID = "ACHIEVEMENT_ID_PLACEHOLDER";
    }
    
    public void Start () 
    {
    }
    
    public void Update () 
    {
        // A missing key reads as 0, so it counts as not set.
        if(PlayerPrefs.GetInt(achievementID) > 0)
        {
            ostettu = true;
        }
        else
        {
            ostettu = false;
        }
    }
    
    public void OnGUI () 
    {
        GUI.Label( new Rect(10,10, Screen.width, Screen.height), 
            PlayerPrefs.GetString("debugAchievements") );
            
        // The buttons stack upward from the bottom with 10 px gaps: with a height of 40 on an 800
        // px screen they start at y 650, 700 and 750.
        if(GUI.Button(
            new Rect(Screen.width/2-buttonWidth/2, 
            Screen.height-10-buttonHeight-10-buttonHeight-10-buttonHeight, 
            buttonWidth, buttonHeight), "LOAD ACHIEVEMENTS") )
        {
        }
        
        if(GUI.Button(
            new Rect(Screen.width/2-buttonWidth/2, 
            Screen.height-10-buttonHeight-10-buttonHeight, 
            buttonWidth, buttonHeight), "POST: "+achievementID) )
        {
        }
        
        if(GUI.Button(
            new Rect(Screen.width/2-buttonWidth/2, 
            Screen.height-10-buttonHeight, 
            buttonWidth, buttonHeight), "CHECK: "+achievementID+" is: "+ostettu) )
        {
        }
    }
}
