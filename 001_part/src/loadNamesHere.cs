/*
 * Holds a text mesh and a level name set in the inspector; it defines no methods.
 */
using UnityEngine;
[System.Serializable]
public class loadNamesHere : MonoBehaviour {
	public TextMesh tm;
	public string levelname = "Mall";
	private string templb = "lb_mall_time";
}
