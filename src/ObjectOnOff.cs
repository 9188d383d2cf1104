/*
 * Shows targetObject while a ViewTrigger-tagged collider overlaps this trigger and hides it when
 * that collider leaves.
 */
using UnityEngine;

public class ObjectOnOff : MonoBehaviour {
    public GameObject targetObject;
    void Start () {
    }

    void OnTriggerEnter (Collider other) {
        string otherTag = other.tag;
        if(otherTag == "ViewTrigger") {
            targetObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other) {
        string otherTag = other.tag;
        if(otherTag == "ViewTrigger") {
            targetObject.SetActive(false);
        }
    }
}
