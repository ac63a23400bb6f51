/*
 * Keeps a seated driver, and once Score.gameOver is set, replaces the driver with a ragdoll. Bump
 * spawns the ragdoll prefab at this pose, copies the pose of every matching bone onto it, hides
 * this object's children and kicks the ragdoll's chest. When measureVelocity is on, LateUpdate
 * keeps dir as the last frame's movement times ten, so the kick carries the driver's motion.
 */
using UnityEngine;

[System.Serializable]
public class humanCtrlDriver : MonoBehaviour {
	
	public Transform ragdoll ;
	
	public string walkAnim = "driver_walk" ;
	public string idleAnim = "driver_idle" ;
	public string jogAnim = "driver_jog" ;
	public string sitAnim = "driver_sit" ;
	public string sledgeAnim = "driver_potkukelkka" ;
	public bool playAnimSit = true ;
	
	bool bump;
	/// <summary>
	/// Ensures at most one ragdoll per driver, even though game over sets bump every frame.
	/// </summary>
	bool ragdollMade;
	
	Vector3 prevPos;
	public bool measureVelocity ;
	Vector3 dir;
	
	virtual public void Start() {
		prevPos = transform.position ;
		if (playAnimSit) GetComponent<Animation>().Play(sitAnim);
	}
	
	virtual public void Update() {
		//Hitbox stuff
		if (Score.gameOver) {
			bump = true ;
		}
		if (bump) Bump ();
	}
	virtual public void Bump () {
		if (!bump || ragdollMade) return ;
		bump = false ;
		ragdollMade = true;
		Transform rag = Instantiate(ragdoll ,transform.position,transform.rotation);
		rag.parent = null ;
		CopyTransformsRecurse (transform, rag);
		
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
		
		Transform chest = null ;
		chest = rag.Find("Armature/spine/chest");
		// The impulse is 380 × (up + dir); moving 0.5 units forward per frame gives dir = 5
		// forward, which throws the body well ahead.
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
	virtual public void LateUpdate() {
		if (!measureVelocity) return ;
		dir = transform.position - prevPos ;
		dir *= 10 ;
		prevPos = transform.position ;
	}
	
	virtual public void Main () {
		
	}
}
