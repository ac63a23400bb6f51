/*
 * On start, pushes each direct child that has a Rigidbody away from this object's centre and spins
 * it, so the pieces scatter under gravity.
 */
using System;
using UnityEngine;

[Serializable]
public class houseExploder : MonoBehaviour
{
	public float radius = 5f;

	public float power = 10f;

	public houseExploder()
	{
	}

	public virtual void Start()
	{
		foreach (Transform child in transform)
		{
			Rigidbody rb = child.GetComponent<Rigidbody>();
			if (rb)
			{
				Vector3 direction = child.position - transform.position;
				direction.Normalize();
				// The upward offset is added after normalising, so every piece also rises
				// slightly.
				direction += new Vector3(0f, 0.2f, 0f);
				rb.AddForce(direction * 150f);
				rb.useGravity = true;
				rb.AddTorque(10f, 5f, 0f);
			}
		}
	}
}
