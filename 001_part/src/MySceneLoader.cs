using UnityEngine.SceneManagement;

/// <summary>
/// Every scene change and scene-name check of the game goes through here, over SceneManager.
/// </summary>
public static class MySceneLoader {

	public static string loadedLevelName () {
		return SceneManager.GetActiveScene().name;
	}

	public static void LoadLevel (string whereTo) {
		SceneManager.LoadScene(whereTo);
	}

	public static void LoadLevel (int index) {
		SceneManager.LoadScene(index);
	}

	/// <summary>
	/// Loads the active scene again by its name.
	/// </summary>
	public static void Reload () {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
