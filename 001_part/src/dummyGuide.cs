/*
 * On Awake, places one copy of guide at a fixed position when the PlayerCar preference equals 8;
 * without a guide prefab it does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class dummyGuide : MonoBehaviour
{


    public GameObject guide;
    private Vector3 pos;
    
    public dummyGuide()
    {
        pos = new Vector3(-400,104.05f, -5);
    }
    
    
    public void Awake () 
    {
        if(!guide)
        {
            return;
        }
        
        if(PlayerPrefs.GetInt("PlayerCar") == 8)
            Instantiate(guide, pos, Quaternion.identity);
            
    }
}
