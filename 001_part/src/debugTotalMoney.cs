/*
 * Shows the stored totalMoney preference at the top right, reading it again every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class debugTotalMoney : MonoBehaviour
{

    private int money;

    
    public void Start () 
    {

    }
    
    public void Update () 
    {
        // Without the key, the last value read stays on screen, starting at 0.
        if(PlayerPrefs.HasKey("totalMoney"))
            money = PlayerPrefs.GetInt("totalMoney");
    }
    
    public void OnGUI () 
    {
        GUI.Label(new Rect(Screen.width-120, 10, Screen.width, Screen.height), "CREDITS: "+money);
    }
}
