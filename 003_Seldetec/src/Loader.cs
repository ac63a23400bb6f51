using UnityEngine;

/// <summary>
/// Creates the GameManager prefab once; in later scenes it runs Start again on the existing
/// instance.
/// </summary>
public class Loader : MonoBehaviour
{

    public GameObject gameManager;            //GameManager prefab to instantiate.

    void Awake()
    {
        //Check if a GameManager has already been assigned to static variable GameManager.instance or if it's still null
        if (GameManager.Instance == null)
        {
            //Instantiate gameManager prefab
            Debug.Log("instantiate gameManager");

            Instantiate(gameManager);


        }
        else
        {
            Debug.Log("GameManager already found, running Start()");
            // Awake in the new scene runs Start again on the manager that survived the scene
            // change.
            GameManager.Instance.Start();

        }

    }
}
