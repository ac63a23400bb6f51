/*
 * Swaps the target object's material texture for the entry at the given index in a texture array.
 */
using System;
using UnityEngine;

[Serializable]
public class AITexture : MonoBehaviour
{
        	public Texture[] automaalit;
        	public GameObject kohde;
        	
        	public virtual void SetPaint (int paintti){
        		kohde.GetComponent<Renderer>().material.mainTexture = automaalit[paintti];
        		}

        	public virtual void Main(){}
}
