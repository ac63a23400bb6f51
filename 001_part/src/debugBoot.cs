/*
 * Shows one vehicle from a list, chosen by the SelectedVehicle preference, and points the follower
 * camera at it. Select advances the index with wrap-around, stores it and reloads the scene, so
 * that Awake applies the new choice.
 */
using UnityEngine;
using System;

[Serializable]
public class debugBoot : MonoBehaviour
{

    
    public follower cam;
    public GameObject[] vehicles;
    public int selected;
    
    public void Awake () 
    {
        // When no camera is assigned, this needs an object named mainCamRoot that carries a
        // follower.
        if(!cam)
            cam = GameObject.Find("mainCamRoot").GetComponent<follower>();

        selected = PlayerPrefs.GetInt("SelectedVehicle");
        
        if(vehicles.Length>0)
        {
            for(int v = 0; v < vehicles.Length; v++)
            {
                vehicles[v].SetActive(false);
            }
        }
        // The stored index must be below vehicles.Length and the list must not be empty, or this
        // indexing throws.
        vehicles[selected].SetActive(true);
        cam.target = vehicles[selected].transform;
    }
    
    public  void Select () 
    {
            selected++;
            
            if(selected >= vehicles.Length)
            {
                selected = 0;
            }
            
            PlayerPrefs.SetInt("SelectedVehicle", selected);
            MySceneLoader.Reload();

    }
    
    
    public void OnGUI () 
    {
        if(GUI.Button(new Rect(10, 120, 150, 60), "Restart (ESC)") )
        {
            MySceneLoader.Reload();
        }
    
        if(GUI.Button(new Rect(10, 10, 150, 100), "Vehicle: "+PlayerPrefs.GetInt("SelectedVehicle") ) )
        {
            Select();
        }
    }
}
