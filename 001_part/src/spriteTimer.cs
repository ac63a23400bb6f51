/*
 * Shows the frame matching the hundredths digit of Score.time. The time is scaled by 100, rounded
 * and taken modulo 10, so 12.347 gives 1235 and frame 5. frames needs ten entries for every digit
 * to resolve.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spriteTimer : MonoBehaviour {

	[SerializeField]
	public int indeksi= 1;
	[SerializeField]
	public int index;
	[SerializeField]
	public float fps= 60.0f;
	[SerializeField]
	public Sprite[] frames;

	private SpriteRenderer spriteRenderer;

	public spriteTimer() {
	}

	public virtual void  Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		if ( frames.Length > 1 )spriteRenderer.sprite = frames[0];
	}

	public virtual void  Update () {
		if (frames.Length < 1) return;
		index = (int) Mathf.Round(Score.time*100);
		index %= 10;
		spriteRenderer.sprite = frames[index];
		print(index);
	}

	public virtual void Main() {
	}
}
