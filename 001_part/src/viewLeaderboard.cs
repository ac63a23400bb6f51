/*
 * Makes this object act as a leaderboard button. Click plays an optional sound, squashes the
 * object for a tenth of a second and then asks GPManager to show the scores for the converted
 * leaderboard name. clickLock blocks repeat clicks until Update has counted clickDelay down to
 * zero.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class viewLeaderboard : MonoBehaviour
{
	private Vector3 startScale;

	private Vector3 onClickScale;

	public string leaderboard;

	public float clickDelay;

	private float initDelay;

	private bool clickLock;

	public viewLeaderboard()
	{
		leaderboard = "mall_time";
		clickDelay = 0.4f;
		initDelay = 0.4f;
	}

	public virtual void Start()
	{
		// Keeps the inspector value so each click can restart the countdown from it.
		initDelay = clickDelay;
		startScale = transform.localScale;
		onClickScale = new Vector3(startScale.x * 0.88f, startScale.y * 0.9f, startScale.z);
	}

	public virtual void SetLeaderboard(string lbname)
	{
		leaderboard = lbname;
	}

	public virtual void Update()
	{
		// With clickDelay at 0.4 the lock lasts about 0.4 seconds of scaled time before being
		// released.
		if (clickLock && !(clickDelay <= 0))
		{
			clickDelay -= Time.deltaTime;
		}
		else
		{
			clickLock = false;
		}
	}

	public virtual IEnumerator Click()
	{
		Debug.Log("lb " + leaderboard);
		if (clickLock)
		{
			yield break;
		}
		clickLock = true;
		clickDelay = initDelay;
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		transform.localScale = onClickScale;
		// WaitForSeconds runs on scaled time, so while paused the wait is skipped instead of never
		// ending.
		if (!(Time.timeScale <= 0))
		{
			yield return new WaitForSeconds(0.1f);
		}
		transform.localScale = startScale;
		GPManager.Instance.ShowScores(Seldetec.Strings.ConvertToID(leaderboard));
	}

	public virtual void Main()
	{
	}
}
