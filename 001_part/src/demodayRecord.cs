/*
 * On start, sets its own TextMesh to the stored PlayerName followed by a new-highscore message.
 */
using UnityEngine;
using System;


[Serializable]
public class demodayRecord : MonoBehaviour
{
    
    public TextMesh teksti;
    
    
    public void Start()
    {
        teksti = gameObject.GetComponent<TextMesh>();
        teksti.text = PlayerPrefs.GetString("PlayerName") + " NEW HIGHSCORE!";
    }

}
