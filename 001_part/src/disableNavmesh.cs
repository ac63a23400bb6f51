/*
 * Stops the NavMeshAgent from moving or rotating the transform, while it can still plan paths; if
 * no agent is assigned, it takes the one on this object.
 */
using UnityEngine.AI;
using UnityEngine;

using System;

[Serializable]
public class disableNavmesh : MonoBehaviour
{

        public  NavMeshAgent navMeshComponent;
    
    
    public void Start () 
    {
        if(!navMeshComponent)
        {
            navMeshComponent = 
            gameObject.GetComponent<NavMeshAgent>();
        }
        navMeshComponent.updatePosition = false;
        navMeshComponent.updateRotation = false;
    }
}
