/*
 * Draws editor gizmos for this object: an optional icon named gizmoName plus .png, raised
 * iconUpPoint units above the position, then a filled shape in gizmosColor sized from its
 * collider. A sphere collider takes precedence over a box collider.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {
    public float iconUpPoint;
    public Color gizmosColor;
    public string gizmoName;
    void OnDrawGizmos()
    {
        if(gizmoName != null)
            Gizmos.DrawIcon(transform.position + Vector3.up * iconUpPoint, gizmoName + ".png", true);
        Gizmos.color = gizmosColor;
        if (GetComponent<SphereCollider>() != null)
        {
            float sphereColiderRadius = transform.GetComponent<SphereCollider>().radius;
            Gizmos.DrawSphere(transform.position, sphereColiderRadius);
        }
        else if (GetComponent<BoxCollider>() != null)
        {
            Vector3 boxColiderScale = transform.GetComponent<BoxCollider>().size;
            Gizmos.DrawCube(transform.position, boxColiderScale);
        }
    }
}
