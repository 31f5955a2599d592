using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBase : MonoBehaviour
    {
        public Material sharedMaterial;
        public WaterQuality waterQuality = WaterQuality.High;

        /// <summary>
        /// Turns on the global shader keyword of the chosen quality and off the other two.
        /// </summary>
        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            Shader.DisableKeyword("WATER_REFRACTIVE");
            Shader.DisableKeyword("WATER_REFLECTIVE");
            Shader.DisableKeyword("WATER_SIMPLE");

            switch (waterQuality)
            {
                case WaterQuality.High:
                    Shader.EnableKeyword("WATER_REFRACTIVE");
                    break;
                case WaterQuality.Medium:
                    Shader.EnableKeyword("WATER_REFLECTIVE");
                    break;
                default:
                    Shader.EnableKeyword("WATER_SIMPLE");
                    break;
            }
        }
    }
}
