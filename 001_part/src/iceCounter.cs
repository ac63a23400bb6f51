/*
 * Counts how many child iceDrop components the player has triggered, playing a sound for each.
 * Once the count matches the number found at Start, it writes 1 under achievementID in
 * PlayerPrefs. Each iceDrop calls PlusOne on its first player hit.
 */
using System;

[Serializable]
public class iceCounter : UnityEngine.MonoBehaviour
{
	public int count;
	
	public int total;
	
	public UnityEngine.Component[] iceCount;
	
	public string achievementID;
	
	public UnityEngine.AudioSource myAudio;
	
	public iceCounter()
	{
		achievementID = "JarviAvattu";
	}
	
	public virtual void Start()
	{
		if (!this.myAudio)
			this.myAudio = GetComponent<UnityEngine.AudioSource>();
		count = 0;
		total = 0;
		// The total is fixed here from the children present at Start.
		this.iceCount = GetComponentsInChildren(typeof(iceDrop));
		total = iceCount.Length;
	}
	
	public virtual void PlusOne()
	{
		if (this.myAudio != null)
		{
			// Each hit plays at a random pitch between 0.85 and 1.1.
			this.myAudio.pitch = (UnityEngine.Random.Range(0.85f, 1.1f));
			this.myAudio.Play();
		}
		count++;
		// The check uses equality, so the achievement is written on the one call that reaches
		// total, not on later calls.
		if (this.count == this.total)
			this.Achieve();
	}
	
	public virtual void Achieve()
	{
		UnityEngine.PlayerPrefs.SetInt(this.achievementID, 1);
	}
	
	public virtual void Main()
	{
	}
}
