/*
 * Picks a music clip when the scene starts and plays it on this object's AudioSource. Each known
 * level name maps to a track index, which is used only when manualSetFirstTrack is set; otherwise
 * a random index plays. PlayTrack saves the index in PlayerPrefs under "TrackNum" and reads it
 * back to choose the clip.
 */
using System;

[Serializable]
public class jukebox : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip[] tracks;
	
	private int random;
	
	public int firstTrack;
	
	public bool manualSetFirstTrack;
	
	public jukebox()
	{
	}
	
	public virtual void Start()
	{
		// With no clips assigned, nothing is chosen or played.
		if (tracks.Length < 1)
			return;
		// Scene names not listed fall through to track 0.
		if (MySceneLoader.loadedLevelName() == "mall")
			this.firstTrack = 0;
		else if (MySceneLoader.loadedLevelName() == "suburbia")
			this.firstTrack = 2;
		else if (MySceneLoader.loadedLevelName() == "cemetery")
			this.firstTrack = 3;
		else if (MySceneLoader.loadedLevelName() == "highway")
			this.firstTrack = 4;
		else if (MySceneLoader.loadedLevelName() == "square")
			this.firstTrack = 5;
		else if (MySceneLoader.loadedLevelName() == "oldtown")
			this.firstTrack = 6;
		else if (MySceneLoader.loadedLevelName() == "desert")
			this.firstTrack = 7;
		else if (MySceneLoader.loadedLevelName() == "arena")
			this.firstTrack = 8;
		else if (MySceneLoader.loadedLevelName() == "airport")
			this.firstTrack = 9;
		else if (MySceneLoader.loadedLevelName() == "beach")
			this.firstTrack = 10;
		else if (MySceneLoader.loadedLevelName() == "hockey")
			this.firstTrack = 11;
		else if (MySceneLoader.loadedLevelName() == "finland")
			this.firstTrack = 12;
		else if (MySceneLoader.loadedLevelName() == "trailerpark")
			this.firstTrack = 13;
		else if (MySceneLoader.loadedLevelName() == "launchsite")
			this.firstTrack = 14;
		else
			this.firstTrack = 0;
		// For example, in "launchsite" with 10 clips, index 14 is out of range and becomes 0.
		if (this.firstTrack >= tracks.Length)
			this.firstTrack = 0;
		if (manualSetFirstTrack)
			this.PlayTrack(this.firstTrack);
		else
		{
			// The int Range excludes its upper bound, so the result is always 0 to tracks.Length -
			// 1.
			this.random = UnityEngine.Random.Range(0, tracks.Length);
			this.PlayTrack(this.random);
		}
	}
	
	public virtual void PlayTrack( int trackNum )
	{
		if (tracks.Length < 1)
			return;
		// A number past the end of the array falls back to track 0.
		if (trackNum >= tracks.Length)
			trackNum = 0;
		UnityEngine.PlayerPrefs.SetInt("TrackNum", trackNum);
		GetComponent<UnityEngine.AudioSource>().Stop();
		// The clip index is read from the value just saved, so it equals trackNum.
		GetComponent<UnityEngine.AudioSource>().clip = this.tracks[UnityEngine.PlayerPrefs.GetInt("TrackNum")];
		GetComponent<UnityEngine.AudioSource>().Play();
	}
	
	public virtual void Main()
	{
	}
}
