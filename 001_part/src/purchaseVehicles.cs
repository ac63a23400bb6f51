using UnityEngine;

[System.Serializable]
public class purchaseVehicles : MonoBehaviour {

	public virtual void Click () {
		Purchase.Pause();
		// Asks AdManager to load a reward video.
		if (AdManager.Instance) AdManager.Instance.LuoRewardBasedVideo();	// ilmainen rahaa

	}
    
    public virtual void Main() {
    }

}
