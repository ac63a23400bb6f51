/// <summary>
/// Pulses the object's scale: each axis swings between its size in Awake and that size plus
/// skaalaus, nopeus times per second.
/// </summary>
public class buttonHighlight : UnityEngine.MonoBehaviour
{
	public float skaalaus = 0.15f;

	public float nopeus = 0.9f;

	private float startX;

	private float startY;

	private float startZ;

	public buttonHighlight()
	{
		skaalaus = 0.15f;
		nopeus = 0.9f;
	}

	public virtual void Awake()
	{
		startX = transform.localScale.x;
		startY = transform.localScale.y;
		startZ = transform.localScale.z;
	}

	public virtual void Update()
	{
		float t;
		// The cosine is mapped into 0..1, so t starts at 1 and falls to 0 and back; at nopeus 0.9
		// a full cycle takes about 1.11 seconds.
		t = (UnityEngine.Mathf.Cos(UnityEngine.Time.time * nopeus * 2 * UnityEngine.Mathf.PI) * 0.5f + 0.5f);
		UnityEngine.Vector3 scale;
		scale = transform.localScale;
		// At t 0.5 with a starting size of 1, x becomes 1.15 * 0.5 + 1 * 0.5 = 1.075.
		scale.x = ((startX + skaalaus) * t + startX * (1 - t));
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = ((startY + skaalaus) * t + startY * (1 - t));
		transform.localScale = scale;
		scale = transform.localScale;
		scale.z = ((startZ + skaalaus) * t + startZ * (1 - t));
		transform.localScale = scale;
	}

	public virtual void Main()
	{
	}
}
