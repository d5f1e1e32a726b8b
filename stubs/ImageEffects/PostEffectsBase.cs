// Stand-in for Unity Standard Assets' image effects base: the support checks (every platform here supports them;
// nothing is drawn).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        public virtual bool CheckResources() => isSupported;

        protected void Start() => CheckResources();

        protected void OnEnable() => isSupported = true;

        /// <summary>
        /// This always reports support and ignores needDepth, unlike Standard Assets, which checks
        /// the platform and sets the camera's depth texture mode.
        /// </summary>
        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            return true;
        }

        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null)
            {
                Debug.Log("Missing shader in " + ToString());
                enabled = false;
                return null;
            }
            if (m2Create != null && m2Create.shader == s) return m2Create;
            return new Material(s) { hideFlags = HideFlags.DontSave };
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
            enabled = false;
        }
    }
}
