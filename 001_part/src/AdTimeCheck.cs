/*
 * Decides at scene start whether to call Score.AdTime, and skips that check on the run where a
 * first-boot flag is present.
 */
using System;
using UnityEngine;

[Serializable]
public class AdTimeCheck : MonoBehaviour
{
        	
        	public virtual void Start (){
                if (PlayerPrefs.HasKey("FirstBoot"))PlayerPrefs.DeleteKey("FirstBoot");
                else {
                if (PlayerPrefs.GetInt("PlayCount") > 8){
                // The integer Range excludes 100, so r is 0 to 99 and r<=5 hits six values: a 6%
                // chance.
                int r = UnityEngine.Random.Range(0,100);
                if (r<=5) Score.AdTime();
                }	
                }
            }
        	public virtual void Main(){}
}
