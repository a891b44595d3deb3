/*
 * Sets up room scenes for iPhone: at Start, SetIPhone deactivates objects tagged HideOnIPhone, and
 * static helpers let camera code raise the camera and shrink its orthographic size.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.PlatformController
{
    public class RoomsPlatformController : AbstractPlatformController
    {
        private const string HideIPhoneObjTag = "HideOnIPhone";

        private const float IPhoneYCameraPos = 0.8f;
        private const float IPhoneCameraOrthogtaphicSize = 6.5f;
        private const float IPadCameraOrthogtaphicSize = 7.68f;

        protected override void Awake()
        {
            base.Awake();
        }

        public static void CameraInit(Transform mainCamera, tk2dCamera camera)
        {
            // Non-iPhone screens keep the camera as placed in the scene; GetOrthoSize reports 7.68
            // for them.
            if (_isIPhone)
            {
                mainCamera.position = new Vector3(mainCamera.position.x, IPhoneYCameraPos, mainCamera.position.z);
                camera.CameraSettings.orthographicSize = IPhoneCameraOrthogtaphicSize;
            }
        }

        public static float GetOrthoSize()
        {
            return _isIPhone ? IPhoneCameraOrthogtaphicSize : IPadCameraOrthogtaphicSize;
        }

        protected override void SetIPhone()
        {
            // FindGameObjectsWithTag returns only active objects, so anything already inactive is
            // left as it is.
            GameObject.FindGameObjectsWithTag(HideIPhoneObjTag).ToList().ForEach(a => a.gameObject.SetActive(false));
        }
    }
}
