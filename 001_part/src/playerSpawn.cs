/*
 * Spawns the player's chosen car prefab above this point and wires the camera and game manager to
 * it. It also adds extra components on the desert, beach and hockey levels.
 */
using System;
using UnityEngine;

[Serializable]
public class playerSpawn : MonoBehaviour
{
    public GameObject[] player;

    private int selected;
    private string levelcode;
    public float heightOffset = 2f;


    // Use this for initialization
    public virtual void Awake()
    {
        levelcode = "PlayerCar";
        selected = PlayerPrefs.GetInt(levelcode);
        // An index past the end falls back to the first car. For example, a stored 5 with three
        // prefabs gives 0.
        if (selected >= player.Length) selected = 0;


        GameObject kopsi = null;
        kopsi = GameObject.Instantiate(player[selected], this.transform.position + Vector3.up * heightOffset, this.transform.rotation);
        kopsi.name = "PELAAJA_" + player[selected].name;

        follower seuraa = null;
        // This assumes an object named mainCamRoot exists. Only its follower component is
        // null-checked.
        seuraa = GameObject.Find("mainCamRoot").GetComponent<follower>();
        if (seuraa) seuraa.target = kopsi.transform;
        GameManager.Instance.MarkPlayer(kopsi.transform);
        if (MySceneLoader.loadedLevelName() == "desert") kopsi.AddComponent(typeof(lapCounterPlayer));
        if (MySceneLoader.loadedLevelName() == "beach") kopsi.AddComponent(typeof(SpeedingValue));
		if (MySceneLoader.loadedLevelName() == "hockey") kopsi.AddComponent(typeof(pushRB));
    }
}
