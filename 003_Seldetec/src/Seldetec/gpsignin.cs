using UnityEngine;

namespace Seldetec
{
public class gpSignIn : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Sign-in runs in Awake, so it starts before any Start method in the same scene, including
		// syncScore's CheckScore.
		GooglePlayManager.Instance.Authenticate();
	}
	
	void Start () {
	}
	


}
}
