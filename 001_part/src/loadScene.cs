/*
 * Waits delay seconds of scaled game time after the scene starts, then loads the scene named
 * whereTo through MySceneLoader.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class loadScene : MonoBehaviour {
	public string whereTo = "title";
	public float delay = 1.6f;
	public virtual IEnumerator Start(){
		yield return new WaitForSeconds(delay);
		MySceneLoader.LoadLevel(whereTo);
	}
}
