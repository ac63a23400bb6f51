/*
 * Sets the scene's skybox and fog once, on Awake. If the Pakocalypse PlayerPrefs value is above
 * zero, every level gets pakocalypse[0] with dark red exponential-squared fog of density 0.01.
 * Otherwise the loaded level name picks an entry of materials in a fixed order from mall (0) to
 * moon (14). The aftermath level uses pakocalypse[0], and any other name falls back to
 * materials[0].
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class skybox_select : MonoBehaviour {

	[SerializeField]
	public Material[] materials;
	[SerializeField]
	public Material[] pakocalypse;

	public skybox_select() {
	}

	public virtual void Awake () {
		// Fog is cleared first, so only the Pakocalypse branch ends with fog enabled.
		RenderSettings.fog = false;
		if (PlayerPrefs.GetInt("Pakocalypse")>0) {
			RenderSettings.skybox = pakocalypse[0];
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			RenderSettings.fogDensity = 0.01f;
			RenderSettings.fogColor = new Color(0.439f,0,0,1);
			RenderSettings.fog = true;
		}
		else if ( MySceneLoader.loadedLevelName()=="mall") RenderSettings.skybox = materials[0];
		else if ( MySceneLoader.loadedLevelName()=="suburbia") RenderSettings.skybox = materials[1];
		else if ( MySceneLoader.loadedLevelName()=="cemetery") RenderSettings.skybox = materials[2];
		else if ( MySceneLoader.loadedLevelName()=="highway") RenderSettings.skybox = materials[3];
		else if ( MySceneLoader.loadedLevelName()=="square") RenderSettings.skybox = materials[4];
		else if ( MySceneLoader.loadedLevelName()=="oldtown") RenderSettings.skybox = materials[5];
		else if ( MySceneLoader.loadedLevelName()=="desert") RenderSettings.skybox = materials[6];
		else if ( MySceneLoader.loadedLevelName()=="arena") RenderSettings.skybox = materials[7];
		else if ( MySceneLoader.loadedLevelName()=="airport") RenderSettings.skybox = materials[8];
		else if ( MySceneLoader.loadedLevelName()=="beach") RenderSettings.skybox = materials[9];
		else if ( MySceneLoader.loadedLevelName()=="hockey") RenderSettings.skybox = materials[10];
		else if ( MySceneLoader.loadedLevelName()=="finland") RenderSettings.skybox = materials[11];
		else if ( MySceneLoader.loadedLevelName()=="trailerpark") RenderSettings.skybox = materials[12];
		else if ( MySceneLoader.loadedLevelName()=="launchsite") RenderSettings.skybox = materials[13];
		else if ( MySceneLoader.loadedLevelName()=="moon") RenderSettings.skybox = materials[14];
		else if ( MySceneLoader.loadedLevelName()=="aftermath") RenderSettings.skybox = pakocalypse[0];
		else RenderSettings.skybox = materials[0];
	}

	public virtual void Main() {
	}
}
