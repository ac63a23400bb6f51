using UnityEngine;

/// <summary>
/// Sways a gambling card back and forth along direction around where it started, until the card
/// is out of the game and GamblingCard turns this off.
/// </summary>
public class MoverCS : MonoBehaviour {
    public Vector3 direction = Vector3.right;
    public float distance = 0.3f;
    public float speed = 2f;
    private Vector3 startPos;

    void Start() {
        startPos = transform.localPosition;
    }

    void Update() {
        transform.localPosition = startPos + direction * (Mathf.Sin(Time.time * speed) * distance);
    }
}
