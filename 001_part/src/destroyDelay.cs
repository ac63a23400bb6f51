/*
 * After delay seconds (3 by default), spawns explosionPrefab at the object's position if one is
 * set, then removes the object 0.05 seconds later.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class destroyDelay : MonoBehaviour
{

    public  float delay;
    public Transform explosionPrefab;
    
    public destroyDelay()
    {
        delay = 3;
    }
    
    /// <summary>
    /// Returning IEnumerator makes Unity run Start as a coroutine, which allows the waits.
    /// </summary>
    public IEnumerator Start () 
    {
        yield return new WaitForSeconds( delay );
        
        if(explosionPrefab)
        {
            Instantiate(explosionPrefab, transform.position, Quaternion.Euler(0, 0, 0));
        }
           yield return new WaitForSeconds( 0.05f );
        Destroy(gameObject);
    }
}
