using UnityEngine;

public class TimeToDestroy : MonoBehaviour {
    public float destroyTime;
    // Use this for initialization
    void Start () {
        // destroyTime is in seconds, counted from Start. A value of 0 destroys the object at the
        // end of the frame.
        Destroy(gameObject, destroyTime);
	}
}
