/*
 * Rings a bonus bell each time Score.time passes another Score.bonusPorras step: it tilts the
 * object, plays its sound, flashes its renderer to full alpha and shows the credits earned since
 * the last ring. Start hides the renderer and blanks the text. Update checks the threshold and
 * fades the alpha back down at fadeSpeed per second. Ring moves the threshold forward and works
 * out the amount.
 */
using UnityEngine;
using System;

[Serializable]
public class creditBell : MonoBehaviour
{
    public TextMesh teksti;
    private bool lisatty;
    /// <summary>
    /// Next time value at which the bell rings; Start replaces this default with Score.bonusPorras,
    /// and Ring adds that step again after each ring.
    /// </summary>
    private int porras = 30;
    private float fadeSpeed = 0.5f;
    public Renderer rendi;

    public int prevLisays;
    public int moneyDoubler;
    public float partA;
    public int prevDoubler;
    public int[] kerrointaulukko;

    public void Start()
    {
        porras = Score.bonusPorras;
        kerrointaulukko = new int[10];
        if(!rendi)
        {
            rendi = GetComponent<Renderer>();
        }
        Color pHide = rendi.material.color;
        pHide.a = 0; //hide at first
        rendi.material.color = pHide;
        if(!teksti)
        {
            teksti = GetComponent<TextMesh>();
        }
        teksti.text = " "; // avoid delay and debug text
    }
    
    public void Update () 
    {
        // Each ring raises porras by only one step, so a time that jumped past several steps rings
        // once per frame until it catches up.
        if(Score.time >= porras) 
        {
             Ring();
        }
        
        if(rendi.material.color.a > 0)
        {
            float pAlpha = rendi.material.color.a - fadeSpeed * Time.deltaTime;
            rendi.material.color = new Color(rendi.material.color.r, 
                                            rendi.material.color.g, 
                                            rendi.material.color.b, 
                                            pAlpha);
        }
    }
    
    public void Ring () 
    {
        porras += Score.bonusPorras;
        int pLisays;
        // The integer range excludes its upper bound, so the tilt is -5 to 4 degrees.
        int pRand = UnityEngine.Random.Range(-5,5);
        Vector3 parentti = transform.eulerAngles;
        parentti.z = pRand;
        transform.eulerAngles = parentti;
        if(GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }
        // Starting from 1.1 and fading at 0.5 per second, the alpha takes 2.2 seconds to reach
        // zero.
        float pA = 1.1f;
        Color pV = rendi.material.color;
        pV.a = pA;
        rendi.material.color = pV;
        
        partA = Mathf.Floor(Score.time / Score.bonusPorras);
        
        // The doubler grows with the square of the completed steps; for example, partA 3 and
        // bonusRajoitin 4 give Ceil(9/4) = 3.
        moneyDoubler = (int)Mathf.Ceil( partA*partA / Score.bonusRajoitin );
        if(moneyDoubler<0)
        {
            moneyDoubler = 0;
        }
        
        prevLisays = Score.bonusSumma * prevDoubler;
        
            // Only the increase over the previous ring is shown: with bonusSumma 100, a previous
            // doubler of 1 and a new doubler of 3, the text reads +200 CREDITS.
            pLisays =   Score.bonusSumma * moneyDoubler
                            - prevLisays;
        
        teksti.text = "+" + pLisays + " CREDITS";
        
        prevDoubler = moneyDoubler;
    }
}
