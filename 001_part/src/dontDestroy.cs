/*
 * Keeps its object across scene loads, then destroys it once the title or selectStage scene is
 * loaded, checking every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class dontDestroy : MonoBehaviour
{


    public void Awake () 
    {
	    DontDestroyOnLoad(transform.gameObject);
    }
    
    public void Update () 
    {
        if(MySceneLoader.loadedLevelName() == "title" 
        || MySceneLoader.loadedLevelName() == "selectStage")
        {
            Destroy(gameObject);
        }
    }
}
