/*
 * Tiles the main texture by the object's X scale, once at start.
 */
using UnityEngine;

[System.Serializable]
public class tiling : MonoBehaviour {
	
	public int x = 30;
	
	public Renderer rendi;
	
	// Use this for initialization
	 public virtual void Start () {
	 rendi = GetComponent<Renderer>();
	 // Truncates, so scale 4.7 gives 4x4 tiling.
	 x = (int)transform.localScale.x;
	 rendi.material.mainTextureScale = new Vector2 (x,x);
	 }

    public virtual void Main()
    {
    }
}
