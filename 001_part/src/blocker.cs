/// <summary>
/// Trigger that sends a Blocker message with argument 0 to the root object of whatever enters it.
/// Player-tagged roots and layer-11 colliders always get the message, and Enemy-tagged roots get it
/// only when destroyNPC is set. Bullet-tagged colliders are ignored, and a receiver with no Blocker
/// method causes no error.
/// </summary>
public class blocker : UnityEngine.MonoBehaviour
{
	public bool destroyNPC;

	public blocker()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.tag == "Bullet")
		{
			return;
		}
		if (other.transform.root.gameObject.tag == "Player" || other.gameObject.layer == 11)
		{
			other.transform.root.gameObject.SendMessage("Blocker", 0, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
		if (destroyNPC && other.transform.root.gameObject.tag == "Enemy")
		{
			other.transform.root.gameObject.SendMessage("Blocker", 0, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
