using UnityEngine;

public class escapeFromSelectionScreen : MonoBehaviour {

	public string whereTo = "title";

	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			print("escape pressed");

			// The escape check is made before the pause check, so the log line is written even
			// while paused.
			if(Purchase.isPaused) return;


			MySceneLoader.LoadLevel(whereTo);
		}
	
	
	}
}
