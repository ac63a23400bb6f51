/*
 * Unparents its object at start while keeping its world position and rotation.
 */
using UnityEngine;
using System;

[Serializable]
public class detach : MonoBehaviour
{
    
    public void Start () 
    {
      transform.parent = null;
    }
    
}
