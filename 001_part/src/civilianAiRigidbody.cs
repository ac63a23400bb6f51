using System;
using UnityEngine;

[System.Serializable]
public class civilianAiRigidbody : MonoBehaviour
{
	private bool bump;
	public GameObject exploPrefab;
	public ParticleSystem smokePrefab;

	private float moveSpeed=190f;
	private bool hold;
	private bool crash;
	private float damping=0.4f;
	private Vector3 lookPos;
	private Quaternion rotation;
	public Transform endPoint;
	
	// Use this for initialization
	public virtual
	void Start ()
	{
			if (endPoint)
				SetTarget(endPoint);

		Civilian.Calculate(1);
	}

	public virtual
	void SetTarget(Transform minne) //we have to know where we are going
	{
		endPoint = minne;
	}

	public virtual 
	void Update ()
	{
		//freeflow fix
		if (crash || hold)
				return;
			else if (bump) {
					Bump();
			} else if (Score.gameOver) { //aina se jokin iski
					moveSpeed=Mathf.Lerp(moveSpeed,0.01f,Time.deltaTime*0.7f);
			}

		//move along route
		//grounded on plane
		GetComponent<Rigidbody>().AddForce (transform.forward * 50000);

			//destroy if outside boards of the level
			if (transform.position.z > Score.top || transform.position.z < Score.bottom || transform.position.x < Score.left || transform.position.x > Score.right) {
					Remove ();
			}
		
		//if is visible enable colliders -> make sure no crash while on camera
		
		if (GetComponent<Renderer>().isVisible)
			GetComponent<Collider>().enabled = true;
		else
			GetComponent<Collider>().enabled = false;
	}

	public virtual
	void Hold ()
	{
			hold = !hold;
	}

	public virtual
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11) {
			if (collision.gameObject.tag == "Explodable")
					collision.gameObject.SendMessage ("Splode");
			bump = true;
		}
	}

	public virtual
	void Bump ()
	{
			if (bump) {
					bump = false;
					// crash stops all later Updates, so the counter drops only once.
					crash=true;
					Score.CivilianScore (1);
					Civilian.Calculate(-1);
					if (GetComponent<Renderer>().isVisible)
							Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
			}
	}

	public virtual
	void Remove ()
	{
			Civilian.Calculate(-1);
		Destroy (gameObject);
	}

	public virtual
	void Main ()
	{
	}
}
