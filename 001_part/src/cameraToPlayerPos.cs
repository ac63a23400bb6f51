/// <summary>
/// Polls GameManager each frame until its player reference is set, then jumps to the player's
/// position once, stores the player as target and stops checking.
/// </summary>
public class cameraToPlayerPos : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;

	public bool found;

	public cameraToPlayerPos()
	{
	}

	public virtual void Update()
	{
		if (found)
		{
			return;
		}
		if (GameManager.Instance.player != null)
		{
			transform.position = GameManager.Instance.player.position;
			target = GameManager.Instance.player;
			found = true;
		}
	}

	public virtual void Main()
	{
	}
}
