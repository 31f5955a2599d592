using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class PlanarReflection : MonoBehaviour
    {
        private Camera m_ReflectionCamera;

        /// <summary>
        /// Places the reflection camera at the mirror image of currentCam in the tile's water plane
        /// (y = the tile's y), looking along currentCam's mirrored forward. Drawing from that pose is
        /// the engine's.
        /// </summary>
        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            if (!m_ReflectionCamera)
            {
                // Kept off, so that it draws only when asked and never on its own.
                m_ReflectionCamera = new GameObject("Reflection Camera", typeof(Camera)).GetComponent<Camera>();
                m_ReflectionCamera.enabled = false;
            }

            float waterHeight = tr.position.y;
            Vector3 camPosition = currentCam.transform.position;
            Vector3 camForward = currentCam.transform.forward;
            Transform reflection = m_ReflectionCamera.transform;

            reflection.position = new Vector3(camPosition.x, 2.0f * waterHeight - camPosition.y, camPosition.z);
            reflection.LookAt(reflection.position + new Vector3(camForward.x, -camForward.y, camForward.z));
        }
    }
}
