/*
 * Destroys its game object 20 seconds after Start, using a coroutine wait.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[Serializable]
public class destroySoon : MonoBehaviour
{
    
    public IEnumerator Start () 
    {
       yield return new WaitForSeconds( 20 );
       Destroy(gameObject);
    }
}
