/*
 * Runs Purchase.Start in Awake so that the purchase camera and unlock flags are ready before any
 * Start or Update uses them.
 */
using UnityEngine;

[System.Serializable]
public class purchaseInit : MonoBehaviour {
    
    public virtual void Awake () {
    	Purchase.Start();
    }
    
    public virtual void Main() {
    }

}
