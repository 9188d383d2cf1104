// Engine stand-in: a plain perspective camera (fieldOfView 60 on a 1280 x 720 screen).
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// The size is fixed in this stub; in Unity it is the size of the actual screen or window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            Engine.LiveObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 position)
        {
            float v = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (position.x / Screen.width * 2 - 1) * v * aspect, y = (position.y / Screen.height * 2 - 1) * v;
            Transform t = transform;
            // This stub starts the ray at the camera's position; Unity starts it on the near clip
            // plane.
            return new Ray(t.position, t.forward + t.right * x + t.up * y);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float v = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (Math.Abs(local.z) < 1e-6f) return new Vector3(0, 0, local.z);
            float x = local.x / (local.z * v * aspect), y = local.y / (local.z * v);
            return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, local.z);
        }
    }
}
