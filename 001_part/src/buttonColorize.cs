/*
 * Each Click moves to the next texture in maalit and applies it to every object in
 * maalattavakohde. The index is saved in PlayerPrefs under carType and restored at Start. Click
 * also builds a gradient from pixels sampled in the new texture, and Update sweeps the particle
 * start color through it. clickLock and clickDelay space clicks at least clickDelay seconds apart.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class buttonColorize : MonoBehaviour {
	

	public Texture2D[] maalit;
	public GameObject[] maalattavakohde;
    public string carType="CAR";
    
    public ParticleSystem particle;
    
    public AudioSource myAudio;
    
    public int i=0;

    public Color[] paintColors;
    private Gradient g;
    public float n;
    public float clickDelay = 0.4f;
    private float initDelay = 0.4f;
    
    private bool clickLock=false;
    
    void Start() {
    	// The inspector value is kept here because clickDelay itself counts down during each lock.
    	initDelay = clickDelay;
    	paintColors = new Color[5];
    	// On first run index 0 is stored; on later runs the saved index is restored and must still
    	// be below maalit.Length.
    	if (!PlayerPrefs.HasKey(carType)) PlayerPrefs.SetInt(carType, 0);
    	else i= PlayerPrefs.GetInt(carType);
    	for (int x=0; x<maalattavakohde.Length; x++) {
			maalattavakohde[x].GetComponent<Renderer>().material.mainTexture = maalit [i];
		}
		
		// Until the first Click, the particle color is read from this unkeyed gradient.
		g = new Gradient ();
    }
    
    void Update () {
    	// The lock is released on the frame after clickDelay reaches zero or below.
    	if ((clickLock)&&(clickDelay > 0)) clickDelay -= Time.deltaTime;
		else clickLock=false;
		
		// n is the fractional part of ten times the level time, so it runs from 0 to 1 every 0.1
		// s; for example, 2.37 s gives 23.7, which becomes 0.7.
		n = Time.timeSinceLevelLoad * 10;
        n %= 1;
        if (particle) particle.startColor = g.Evaluate(n);
    }
	
	
	public IEnumerator Click () {
		if (clickLock) yield break;
		clickLock=true;
		clickDelay = initDelay;
		
		i++;
		if (i>= maalit.Length) i=0;
		// Samples fixed texels in columns 0 and 19, so each texture must be CPU-readable for
		// GetPixel.
		paintColors[0] = maalit[i].GetPixel (0,27);
		paintColors[1] = maalit[i].GetPixel (0,19);
		paintColors[2] = maalit[i].GetPixel (0,11);
		paintColors[3] = maalit[i].GetPixel (0,3);
		paintColors[4] = maalit[i].GetPixel (19,27);
		
		   GradientColorKey[] gck = null;
 		   GradientAlphaKey[] gak = null;

        g = new Gradient();


        // The gradient uses samples 0, 2 and 4 at times 0, 0.75 and 1; samples 1 and 3 only take
        // part in the random particle color below.
        gck = new GradientColorKey[3];
        gck[0].color = paintColors[0];
        gck[0].time = 0.0F;
        gck[1].color = paintColors[2];
        gck[1].time = 0.75F;
        gck[2].color = paintColors[4];
        gck[2].time = 1.0F;

        gak = new GradientAlphaKey[2];
        gak[0].alpha = 1.0F;
        gak[0].time = 0.0F;
        gak[1].alpha = 1.0F;
        gak[1].time = 1.0F;


        g.SetKeys(gck, gak);
	
		// Waits one frame before playing feedback and applying the texture.
		yield return null;
    	
    	if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		if (particle) particle.startColor = paintColors[UnityEngine.Random.Range(0,paintColors.Length)];
		if (particle) particle.Play();
		if (myAudio)
		{
			myAudio.pitch = UnityEngine.Random.Range(0.8f,1.1f);
			myAudio.Play ();
		}
		for (int x=0; x<maalattavakohde.Length; x++) {
			maalattavakohde[x].GetComponent<Renderer>().material.mainTexture = maalit [i];
		}
		
		PlayerPrefs.SetInt(carType,i);
	}
}
