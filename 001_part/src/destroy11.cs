/*
 * Destroys its game object 8 seconds after Start.
 */
using UnityEngine;
using System;

[Serializable]
public class destroy11 : MonoBehaviour
{
    
    public void Start () 
    {
       Destroy(gameObject, 8);
    }
}
