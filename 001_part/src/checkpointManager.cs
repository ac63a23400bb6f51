using UnityEngine;

public class checkpointManager : MonoBehaviour {

public Transform[] waypoints;
/// <summary>
/// An empty array only logs a message here; nothing stops the script.
/// </summary>
void Awake(){
if(waypoints.Length < 1)	//print warning if no waypoints are defined
Debug.Log("waypoints not found");
}	
}
