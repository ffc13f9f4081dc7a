// Stand-in for Unity's Camera: projects points with a fixed 60 degree field of view on a square screen.
using System;
using System.Linq;

namespace UnityEngine {
    public class Camera : Component {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.tag == "MainCamera");

        public Vector3 WorldToViewportPoint(Vector3 position) {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float height = 2 * local.z * (float)Math.Tan(Math.PI / 6);
            return new Vector3(0.5f + local.x / height, 0.5f + local.y / height, local.z);
        }
    }
}
