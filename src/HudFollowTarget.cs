/*
 * Each frame it moves this UI element to the main camera's screen position for the target, so the
 * element tracks a world object.
 */
using UnityEngine;

public class HudFollowTarget : MonoBehaviour
{
    public Transform target;

    private void Update()
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(target.position);
        transform.position = screenPos;
    }
}
