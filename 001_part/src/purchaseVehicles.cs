using UnityEngine;

[System.Serializable]
public class purchaseVehicles : MonoBehaviour {

	public virtual void Click () {
		Purchase.Pause();
		// Asks a component on this object to load a reward video; SendMessage without options logs
		// an error if no receiver exists.
		SendMessage ("LuoRewardBasedVideo");	// ilmainen rahaa

	}
    
    public virtual void Main() {
    }

}
