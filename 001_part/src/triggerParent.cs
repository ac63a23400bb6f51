using UnityEngine;

[System.Serializable]
public class triggerParent : MonoBehaviour {

	public virtual void OnTriggerStay(Collider other) {
			// when player is detected, become child of this object
			if(other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy" || other.gameObject.layer == 11)
				other.gameObject.transform.parent = this.transform;
	}
	
	public virtual void OnTriggerExit(Collider other) {
			// player or other is leaving, remove parent link
			if(other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy" || other.gameObject.layer == 11)
				other.gameObject.transform.parent = null;
	}

    public virtual void Main()
    {
    }
}
