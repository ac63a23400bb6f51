/*
 * Breakable object that spawns exploPrefab and deactivates once timer passes 3. Hitting anything
 * outside layer 8 adds 8 at once, so it breaks on the next Update. Touching an object whose root
 * is tagged Player builds timer up over about three seconds of contact.
 */
using UnityEngine;

public class LandFall : MonoBehaviour {
    public string currentCol;

    public Rigidbody rb;
    public Collider colli;
    public float timer;
    public GameObject exploPrefab;
    private bool broken;
    // Start is called before the first frame update
    void Start() {
        rb = GetComponent<Rigidbody>();
        colli = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update() {
        if (timer > 3f && !broken) {
            Destroy();
        }
    }

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.layer != 8) {
            timer += 8f;
        }
    }

    void OnCollisionStay(Collision collision) {
        // Records the root name of the latest contact.
        currentCol = collision.transform.root.gameObject.name;
        if (collision.transform.root.gameObject.tag == "Player") {
            timer += Time.deltaTime;
        }
    }

    void Destroy() {
        broken = true;
        if (exploPrefab) {
            Instantiate(exploPrefab, transform.position, transform.rotation);
        }
        gameObject.SetActive(false);
    }
}
