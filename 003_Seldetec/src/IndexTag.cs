/*
 * Shows the saved PlayerCar index as one-based text out of 32 each frame, so index 0 reads 1/32.
 */
using UnityEngine;

public class IndexTag : MonoBehaviour {
    public TextMesh myText;
    private int current;

    private void Awake() {
        myText.text = string.Empty;
    }

    void Update() {
        current = PlayerPrefs.GetInt("PlayerCar") + 1;
        myText.text = current + "/32";
    }
}
