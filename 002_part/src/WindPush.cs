/*
 * Carries the player by parenting it on entry. Any collider leaving detaches every child.
 */
using UnityEngine;

public class WindPush : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "Player")
            other.transform.parent = this.transform;
    }

    void OnTriggerExit(Collider other) {
        transform.DetachChildren();
        Debug.Log("Player detached!");
    }
}
