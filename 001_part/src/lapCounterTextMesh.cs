/*
 * Shows "LAP #" followed by Score.lapCount on a TextMesh, polling every 0.4 seconds after a
 * 2-second start.
 */
using System;

[Serializable]
public class lapCounterTextMesh : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh teksti;
	
	public lapCounterTextMesh()
	{
	}
	
	public virtual void Start()
	{
		if (!this.teksti)
			this.teksti = gameObject.GetComponent<UnityEngine.TextMesh>();
		// When no TextMesh is found, both text writes are skipped.
		if (this.teksti) this.teksti.text = "LAP #0";
		this.InvokeRepeating("LapCount", 2f, 0.4f);
	}
	
	public virtual void LapCount()
	{
		if (this.teksti) this.teksti.text = "LAP #" + Score.lapCount;
	}
	
	public virtual void Main()
	{
	}
}
