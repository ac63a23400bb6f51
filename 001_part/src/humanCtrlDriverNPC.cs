/*
 * Same ragdoll swap as the player's driver, but the seated animation always plays and the swap is
 * triggered from outside through DriverOut. Bump runs on the next Update, builds the ragdoll once
 * and kicks its chest upward plus any measured motion.
 */
using UnityEngine;

[System.Serializable]
public class humanCtrlDriverNPC : MonoBehaviour {
	
	public Transform ragdoll ;
	
	public string walkAnim = "driver_walk" ;
	public string idleAnim = "driver_idle" ;
	public string jogAnim = "driver_jog" ;
	public string sitAnim = "driver_sit" ;
	
	bool bump;
	bool ragdollMade;
	
	Vector3 prevPos;
	public bool measureVelocity ;
	Vector3 dir;
	
	virtual public void Start() {
		prevPos = transform.position ;
		GetComponent<Animation>().Play(sitAnim);
	}
	
	virtual public void Update() {
		//Hitbox stuff
		if (bump) Bump ();
	}
	/// <summary>
	/// Only raises the flag; the ragdoll is built in the next Update.
	/// </summary>
	virtual public void DriverOut () {
		bump = true ;
	}
	virtual public void Bump () {
		if (!bump || ragdollMade) return ;
		bump = false ;
		ragdollMade = true;
		Transform rag = Instantiate(ragdoll ,transform.position,transform.rotation);
		CopyTransformsRecurse (transform, rag);
		
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
		
		Transform chest = null ;
		chest = rag.Find("Armature/spine/chest");
		// Without measureVelocity, dir stays zero and the kick is straight up at 380.
		if (chest && chest.gameObject.GetComponent<Rigidbody>()) chest.gameObject.GetComponent<Rigidbody>().AddForce ((transform.up + dir) * 380 , ForceMode.Impulse) ;
		else print ("chestbone not found");
	}
	
	public static void CopyTransformsRecurse (Transform src, Transform dst) {
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		
		foreach(Transform child in dst)
		{
			var curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
	/// <summary>
	/// Movement over the last frame times ten, measured in LateUpdate after other scripts have
	/// moved the object this frame.
	/// </summary>
	virtual public void LateUpdate() {
		if (!measureVelocity) return ;
		dir = transform.position - prevPos ;
		dir *= 10 ;
		prevPos = transform.position ;
	}
	
	virtual public void Main () {
		
	}
}
