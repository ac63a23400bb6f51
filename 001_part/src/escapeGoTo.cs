using UnityEngine;

public class escapeGoTo : MonoBehaviour {

	public string whereTo = "title";

	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Unlike escapeFromSelectionScreen, this does not check Purchase.isPaused.
			MySceneLoader.LoadLevel(whereTo);
		}
	
	
	}
}
