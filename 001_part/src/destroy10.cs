/*
 * Destroys its game object 10 seconds after Start.
 */
using UnityEngine;
using System;

[Serializable]
public class destroy10 : MonoBehaviour
{
    
    public void Start () 
    {
       Destroy(gameObject, 10);
    }
}
