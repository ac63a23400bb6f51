/*
 * Shows the object and enables any collider only for one registration state: Registered 1 when nm
 * is set, otherwise Registered 0.
 */
using UnityEngine;

[System.Serializable]
public class signed : MonoBehaviour
{
	public bool nm;
	public Renderer rendi;
	public Collider colli;
	
	void Start ()
	{
		rendi = GetComponent<Renderer>();
		colli = GetComponent<Collider>();
		
		if(nm)
		{
			if(PlayerPrefs.GetInt("Registered") == 1)
				Active();
			else
				Unactive();
		}
		else
		{
			if(PlayerPrefs.GetInt("Registered") == 0)
				Active();
			else
				Unactive();
		}
	}

	public virtual void Active()
	{
		rendi.enabled = true;

		if(colli)
			colli.enabled = true;
	}

	public virtual void Unactive()
	{
		rendi.enabled = false;

		if(colli)
			colli.enabled = false;
	}
	
	/// <summary>
	/// Rechecked every frame so saved changes apply at once; values other than 0 or 1 hide the
	/// object either way.
	/// </summary>
	void Update ()
	{
		if(nm)
		{
			if(PlayerPrefs.GetInt("Registered") == 1)
				Active();
			else
				Unactive();
		}
		else
		{
			if(PlayerPrefs.GetInt("Registered") == 0)
				Active();
			else
				Unactive();
		}
	}
}
