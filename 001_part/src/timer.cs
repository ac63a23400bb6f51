using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour {

	public bool disableIfPaused;
	
	// Use this for initialization
	public virtual void Start () {
		Score.time = 0;
		Score.lapTime = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(disableIfPaused && core.isPaused){
			return;
		}
		if(!Score.gameOver && Time.timeScale > 0){
			// Dividing by timeScale counts real time even during slow motion; while paused
			// (timeScale 0) the clock stops.
			Score.time += Time.deltaTime * (1/Time.timeScale);
			// Only the desert level also keeps a lap time.
			if(MySceneLoader.loadedLevelName() == "desert"){
				Score.lapTime += Time.deltaTime * (1/Time.timeScale);
			}
		}
	}

    public virtual void Main()
    {
    }
}
