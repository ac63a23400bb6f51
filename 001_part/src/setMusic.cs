/*
 * On wake, spawns the music prefab unless an object tagged Audio exists, and the ambient prefab
 * unless one tagged Ambient exists.
 */
using UnityEngine;

[System.Serializable]
public class setMusic : MonoBehaviour
{
	public GameObject musa;
	public GameObject ambient;

	void Awake()
	{
		GameObject audio = null;

		audio = GameObject.FindWithTag("Audio");
		if(audio == null && musa != null)
			GameObject.Instantiate(musa);

		audio = GameObject.FindWithTag("Ambient");
		if(audio == null && ambient != null)
			GameObject.Instantiate(ambient);
	}

	void OnApplicationPause(bool pause)
	{
		if(pause)
		{}
	}
}
