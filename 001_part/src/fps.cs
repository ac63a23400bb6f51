/*
 * Shows a frame-rate reading averaged every updateInterval seconds. It writes to a GUIText when
 * the object has one and draws an OnGUI label otherwise.
 */
using UnityEngine;
using System;

[Serializable]
public class fps : MonoBehaviour
{

    public  float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    
    public fps()
    {
        updateInterval = 0.5f;
    }

    public void Start () 
    {
        timeleft = updateInterval;
    }

    public void Update () 
    {
        timeleft -= Time.deltaTime;
        // deltaTime is scaled by timeScale, so multiplying it back keeps the reading in real
        // frames per second; for example, 30 frames of 1/60 s each add 60, which averages 60.
        accum += (Time.timeScale / Time.deltaTime);
        frames++;
        if( timeleft <= 0 )
        {
            if(GetComponent<GUIText>())
          GetComponent<GUIText>().text = string.Empty + (accum/frames).ToString("f1")+"FPS"; 
 
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public void OnGUI () 
    {
        if(GetComponent<GUIText>() == null)
        {
          GUI.Label(new Rect(10, 10, 100, 20), string.Empty + (accum/frames).ToString("f1")+"FPS"); 
        }
    }
}
