/*
 * Start and Update have empty bodies, so this component does no work.
 */
using UnityEngine;
public class CivilianHelper : MonoBehaviour {
    
    
    private void Start() {
    
    }

    private void Update() {
    
    }
}
