/*
 * Trigger for hitting objects tagged Enemy, Breakable or Explodable. It sends them
 * ManualCollision, retags them as "Score" and moves them to layer 11, where pushRB can push them.
 */
using UnityEngine;

[System.Serializable]
public class puskuri : MonoBehaviour {

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Breakable" || other.gameObject.tag == "Explodable") {
			
			Debug.Log("puskuri activated");
			
			other.gameObject.SendMessage("ManualCollision",SendMessageOptions.DontRequireReceiver);
			// After the retag the object no longer matches the tag check, so each object is
			// handled only once.
			other.gameObject.tag = "Score";
			other.gameObject.layer = 11;
		}
	}
    
    public virtual void Main() {
    }

}
