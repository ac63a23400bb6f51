using UnityEngine;

/// <summary>
/// On awake, sets an attached AudioSource's pitch to a random value between min and max.
/// </summary>
public class randomPitch : MonoBehaviour {
	
	public float min = 0.6f;
	public float max = 1.2f;
	
	void Awake() {

		if (GetComponent<AudioSource>()) { GetComponent<AudioSource>().pitch = Random.Range(min, max); } 
	
	}
	
}
