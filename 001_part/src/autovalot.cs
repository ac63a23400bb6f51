/// <summary>
/// Swaps the shared material of this object's Renderer among three assigned materials. Update
/// resets it to normaalivalo every frame, so the material set by Jarruta or Peruuta lasts only
/// until the next Update runs.
/// </summary>
public class autovalot : UnityEngine.MonoBehaviour
{
	public UnityEngine.Renderer rend;

	public UnityEngine.Material normaalivalo;

	public UnityEngine.Material peruutusvalo;

	public UnityEngine.Material jarruvalo;

	public autovalot()
	{
	}

	public virtual void Start()
	{
		rend = this.GetComponent<UnityEngine.Renderer>();
	}

	public virtual void Update()
	{
		rend.sharedMaterial = normaalivalo;
	}

	public virtual void Jarruta()
	{
		rend.sharedMaterial = jarruvalo;
	}

	public virtual void Peruuta()
	{
		rend.sharedMaterial = peruutusvalo;
	}

	public virtual void Main()
	{
	}
}
