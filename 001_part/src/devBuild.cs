/*
 * Holds a public jf flag; its Start does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class devBuild : MonoBehaviour
{

    public bool jf;
    
    
    
    public void Start () 
    {

    }
}
