/*
 * Cycles the renderer's main texture through frames at a slightly randomized rate.
 */
using UnityEngine;

[System.Serializable]
public class swapTextures : MonoBehaviour {
	
	public Texture2D[] frames;
	public Texture2D[] altFrames;
	public float framesPerSecond = 2.0f;
	
	int random;
	
	Renderer rendi;
	
	// Use this for initialization
	public virtual void Start () {
		framesPerSecond += Random.Range(-0.2f, 0.2f);
		rendi = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
			// E.g. 3.7 s at 2 fps gives 7, and with 4 frames 7 % 4 picks frame 3; frames must be
			// non-empty.
			int index = (int) (Time.time * framesPerSecond);
			index = index % frames.Length;
			rendi.material.mainTexture = frames[index];
	}

    public virtual void Main()
    {
    }
}
