/*
 * Trigger that hands a Civilian-tagged car's NPC its nextTarget on entry, chaining waypoints into
 * a route; without nextTarget it does nothing.
 */
using UnityEngine;
public class waypoint : MonoBehaviour
{
    public Transform nextTarget;
    
    private void OnTriggerEnter(Collider other) {
        if (!nextTarget) {
            return;
        }
        if (other.gameObject.transform.root.tag == "Civilian") {
            other.gameObject.transform.root.gameObject.GetComponent<NPC>().ChangeTarget(nextTarget);
        }
    }
}
