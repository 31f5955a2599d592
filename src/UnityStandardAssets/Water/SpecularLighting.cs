/*
 * Each frame, writes the assigned light's forward direction into the shared water material's
 * _WorldLightDir vector.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [RequireComponent(typeof(WaterBase))]
    [ExecuteInEditMode]
    public class SpecularLighting : MonoBehaviour
    {
        public Transform specularLight;
        private WaterBase m_WaterBase;

        public void Start()
        {
            this.m_WaterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
        }


        public void Update()
        {
            // Unity's overloaded bool check treats both null and destroyed components as false, so
            // refetching here keeps Update working if Start never set the reference.
            if (!this.m_WaterBase)
            {
                this.m_WaterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
            }

            if (specularLight && this.m_WaterBase.sharedMaterial)
            {
                this.m_WaterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }
    }
}
