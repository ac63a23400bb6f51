/*
 * Keeps its object alive across scene loads only while one of the menu scenes listed in Update is
 * loaded.
 */
using UnityEngine;
using System;

[Serializable]
public class dontDestroyUnless : MonoBehaviour
{


    public void Awake () 
    {
	    DontDestroyOnLoad(transform.gameObject);
    }
    
    public void Start () 
    {
    }
    
    public void Update () 
    {
        // Any other scene, including the one the object starts in, destroys it on the first frame.
        if(MySceneLoader.loadedLevelName() != "title" 
        && MySceneLoader.loadedLevelName() != "credits"
        && MySceneLoader.loadedLevelName() != "customize"
        && MySceneLoader.loadedLevelName() != "selectCar"
        && MySceneLoader.loadedLevelName() != "selectStage"
        && MySceneLoader.loadedLevelName() != "selectCarXmas")
        {
            Destroy(gameObject);
        }
    }
}
