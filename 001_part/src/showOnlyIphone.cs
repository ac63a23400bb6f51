using UnityEngine;

[System.Serializable]
public class showOnlyIphone : MonoBehaviour
{
	void Awake()
	{
		// The collider is removed and the renderer hidden, so the object can neither be seen nor
		// touched.
		if(GetComponent<Collider>())
			Destroy(GetComponent<Collider>());
		GetComponent<Renderer>().enabled = false;
	}
}
