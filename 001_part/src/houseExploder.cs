using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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
		// Each child with a Rigidbody is pushed out from this object's centre once, at Start.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform child = (Transform)current;
			Rigidbody component = child.GetComponent<Rigidbody>();
			UnityRuntimeServices.Update(enumerator, (UnityEngine.Object)child);
			if ((UnityEngine.Object)component)
			{
				Vector3 direction = child.position - transform.position;
				UnityRuntimeServices.Update(enumerator, (UnityEngine.Object)child);
				// Normalising makes the push the same strength at any distance; the small upward
				// part lifts pieces slightly, e.g. straight sideways becomes (1, 0.2, 0) before
				// the ×150 scale.
				direction.Normalize();
				direction += new Vector3(0f, 0.2f, 0f);
				component.AddForce(direction * 150f);
				component.useGravity = true;
				// Gravity is switched on only here, so pieces stay in place until the explosion.
				component.AddTorque(10f, 5f, 0f);
			}
		}
	}
}
