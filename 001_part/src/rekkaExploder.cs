using UnityEngine;

/// <summary>
/// On the first collision with an object not tagged Ground or Score, Bump runs once, guarded by
/// bump. It adds a Rigidbody of mass 500 if none exists, spawns rajahdys, and attaches a liekit
/// instance at explosionPoint. It then pushes the body upward.
/// </summary>
public class rekkaExploder : MonoBehaviour {
	
	private bool bump;
	private Transform bumper;
	public float impakti;
	public Vector3 suunta;
	public Transform explosionPoint;
	public GameObject rajahdys;
	public GameObject liekit;

	void OnCollisionEnter(Collision collision) {
		// suunta and impakti are recorded on every collision, including ignored ones and those
		// after the first bump.
		suunta = new Vector3(collision.gameObject.transform.forward.x, collision.gameObject.transform.forward.y, collision.gameObject.transform.forward.z);
		impakti = collision.relativeVelocity.magnitude;
		if (!bump && collision.gameObject.tag!="Ground" && collision.gameObject.tag!="Score" ) {
			bumper = collision.gameObject.transform;
			Bump();
		}
	}
	
	void Bump() {
	
		bump = true;
	
		if (!gameObject.GetComponent<Rigidbody>() ) {
		
			gameObject.AddComponent(typeof(Rigidbody));
			gameObject.GetComponent<Rigidbody>().mass = 500;
		}
		
		Instantiate( rajahdys, explosionPoint.position, Quaternion.identity );
		GameObject tulirekka = null;
		tulirekka = Instantiate( liekit, explosionPoint.position, Quaternion.identity );
		// Parenting the flames to this object makes them follow the body as it is thrown.
		tulirekka.transform.parent = transform;
		
		gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up*65000);
		
	}
}
