/*
 * Shows a debug button that passes amount, 3000 by default, to Bank.GainMoney on each press.
 */
using UnityEngine;
using System;

[Serializable]
public class debugGainMoney : MonoBehaviour
{

    public int amount;
    public bool keyboardOnly;
    
    public debugGainMoney()
    {
        amount = 3000;
    }
    
    public void OnGUI () 
    {
        // Setting keyboardOnly hides the button entirely.
        if(keyboardOnly)
        {
            return;
        }
        
      if(GUI.Button(new Rect(10, 50, 200, 80), "THROW SUM MO!"))
      {
          Bank.GainMoney(amount);
      }
      
    }
}
