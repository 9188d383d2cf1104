/*
 * Moves the object along its forward axis at moveSpeed in world space each physics step. It is
 * deactivated once it passes z 16 or leaves x -5..5. DestroyTime mode also destroys it when
 * destroyTime runs out, and ViewExit mode deactivates it on leaving a ViewTrigger collider.
 */
using UnityEngine;

public class LinearMove : MonoBehaviour {
    public enum DestroyType { Non = 0,ViewExit, DestroyTime }
    public DestroyType thisDestroyType;
    public float moveSpeed;
    public float destroyTime;

    void FixedUpdate() {
        if(thisDestroyType.Equals(DestroyType.DestroyTime)) {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so destroyTime counts
            // down in physics-time seconds.
            destroyTime -= Time.deltaTime;
            if(destroyTime < 0)
                Destroy(gameObject);
        }
        RigidbodyMove();
    }

    private void RigidbodyMove() {
        transform.Translate(transform.forward * Time.deltaTime * moveSpeed, Space.World);
        if(transform.position.z > 16) {
            gameObject.SetActive(false);
        }
        if(transform.position.x < -5) {
            gameObject.SetActive(false);
        }
        if(transform.position.x > 5) {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other) {
        if(!thisDestroyType.Equals(DestroyType.ViewExit))
            return;
        string otherTag = other.tag;
        if(otherTag.Equals("ViewTrigger")) {
            gameObject.SetActive(false);
        }
    }
}
