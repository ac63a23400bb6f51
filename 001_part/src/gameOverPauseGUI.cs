/*
 * Places this object under one of two cameras. When Score.restart is set it is parented to the GUI
 * camera on layer 9. While paused it goes under the pause camera on layer 10. Otherwise its
 * renderer is hidden. Unassigned cameras are looked up by object name at Start.
 */
using UnityEngine;

public class gameOverPauseGUI : MonoBehaviour
{

    public Camera pauseCAM;
    public Camera guiCAM;



    // Use this for initialization
    public void Start()
    {
        if (!pauseCAM) pauseCAM = GameObject.Find("Camera_PAUSE").GetComponent<Camera>();
        if (!guiCAM) guiCAM = GameObject.Find("Camera_GUI").GetComponent<Camera>();

        // Starts hidden until Update picks a mode.
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    // Update is called once per frame
    public void Update ()
    {
        if (Score.restart)
        {
            GameOverGUI();
        }
        else if (core.isPaused && !Score.restart)
        {
            PauseGUI();
        }
        else gameObject.GetComponent<Renderer>().enabled = false;

    }

    public virtual void GameOverGUI()
    {
        transform.parent = guiCAM.transform;
        // After reparenting, only the local y is reset to 0, which keeps the object level with its
        // parent camera while x and z stay as they are.
        Vector3 temp = gameObject.transform.localPosition;
        temp.y = 0;
        gameObject.transform.localPosition = temp;
        gameObject.layer = 9;
        gameObject.GetComponent<Renderer>().enabled = true;
    }

    public virtual void PauseGUI()
    {
        transform.parent = pauseCAM.transform;
        Vector3 temp = gameObject.transform.localPosition;
        temp.y = 0;
        gameObject.transform.localPosition = temp;
        gameObject.layer = 10;
        gameObject.GetComponent<Renderer>().enabled = true;
    }


}
