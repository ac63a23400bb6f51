/*
 * Records how far the object moved in each frame.
 */
using UnityEngine;
using System;

[Serializable]
public class debugVelo : MonoBehaviour
{

    public Vector3 prevPos;
    private Vector3 dir;
    
    public void Start () 
    {
        prevPos = transform.position;
    }
    
    public void Update () 
    {

    }
    
    public void LateUpdate () 
    {
            // This runs in LateUpdate so that the displacement includes movement made during other
            // scripts' Update calls.
            dir = transform.position - prevPos;
            prevPos = transform.position;
    }
}
