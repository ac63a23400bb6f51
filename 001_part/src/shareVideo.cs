/*
 * Declares only button state fields and no methods, so on its own it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class shareVideo : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	Color[] colors;
	private bool disabled = false;
	private bool clicked = false;
	bool hide = false;
	float timer;
}
