using UnityEngine;

/// <summary>
/// Creates the AdManager prefab once; in later scenes it reruns Start so ads are requested again.
/// </summary>
public class MyAdLoader : MonoBehaviour
{

    public GameObject adManager;            //AdManager prefab to instantiate.

    void Awake()
    {
        //Check if an AdManager has already been assigned to static variable AdManager.Instance or if it's still null
        if (AdManager.Instance == null)
        {
            //Instantiate adManager prefab
            Debug.Log("instantiate adManager");

            Instantiate(adManager);


        }
        else
        {
            Debug.Log("adManager already found, running Start()");
            // Start calls the Request methods again, which skip ads that are already loaded.
            AdManager.Instance.Start();

        }

    }
}
