using UnityEngine;

namespace Seldetec
{
public class gpSignIn : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Sign-in runs in Awake, so it starts before any Start method in the same scene, including
		// syncScore's LoadRank.
		GPManager.Instance?.SignIn();
	}
	
	void Start () {
	}
	


}
}
