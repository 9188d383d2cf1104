using UnityEngine;

public class ObjectOnOff : MonoBehaviour {
    public GameObject targetObject;
    void Start () {
    }

    void OnTriggerEnter (Collider other) {
        string tag = other.tag;
        if(tag == "ViewTrigger") {
            targetObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other) {
        string tag = other.tag;
        if(tag == "ViewTrigger") {
            targetObject.SetActive(false);
        }
    }
}
