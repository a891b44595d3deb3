/*
 * Adapts the game scene to iPhone-class screens: at Start, SetIPhone shrinks the camera's
 * orthographic size to 6 and rescales the item, and static helpers let other code query platform,
 * scale factors and camera size. Awake copies the serialized move factors into statics so callers
 * can read them without an instance.
 */
using UnityEngine;

namespace Assets.Scripts.Com.PlatformController
{
    public class GamePlatformController : AbstractPlatformController
    {
        private const float IPadCameraOrthogtaphicSize = 7.68f;
        private const float IPhoneCameraOrthogtaphicSize = 6f;

        private static GamePlatformController _intance;
        [SerializeField]
        private tk2dCamera _camera;
        [SerializeField]
        private Transform _item;

        private static float _itemIPhoneScaleKoef = 1;
        private static float _instrumentIPhoneScaleKoef = 1.5f;

        [SerializeField]
        private Vector2 _IPhoneMoveKoef = new Vector2(-0.7f, -2f);
        [SerializeField]
        private Vector2 _IPadMoveKoef = new Vector2(-0.7f, -1f);
        
        public static Vector2 IPhoneMoveKoef;
        public static Vector2 IPadMoveKoef;

        /// <summary>
        /// Set only in SetIPhone, so IsIPhone returns false until Start has run, unlike _isIPhone,
        /// which asks ScreenResolutionController each time.
        /// </summary>
        private bool _isIPhoneCached = false;

        protected override void Awake()
        {
            base.Awake();

            _intance = this;

            IPhoneMoveKoef = _IPhoneMoveKoef;
            IPadMoveKoef = _IPadMoveKoef;
        }
        
        protected override void SetIPhone()
        {
            _isIPhoneCached = true;

            _camera.CameraSettings.orthographicSize = IPhoneCameraOrthogtaphicSize;
            _intance._item.localScale = new Vector3(_itemIPhoneScaleKoef, _itemIPhoneScaleKoef, 1);
        }

        /// <summary>
        /// isMarket always selects 7.68; otherwise the cached platform chooses between 6 and 7.68.
        /// </summary>
        public static void SetCameraOrthoSize(bool isMarket)
        {
            if (isMarket)
            {
                SetOrthoSize(IPadCameraOrthogtaphicSize);
            }
            else
            {
                if (IsIPhone())
                {
                    SetOrthoSize(IPhoneCameraOrthogtaphicSize);
                }
                else
                {
                    SetOrthoSize(IPadCameraOrthogtaphicSize);
                }
            }
        }

        private static void SetOrthoSize(float orthoSize)
        {
            _intance._camera.CameraSettings.orthographicSize = orthoSize;
        }

        public static bool IsIPhone()
        {
            return _intance._isIPhoneCached;
        }

        /// <summary>
        /// Affects the item's localScale only if set before Start runs SetIPhone;
        /// GetItemIPhoneScaleKoef reads the value at any time.
        /// </summary>
        public static void SetItemIPhoneScaleKoef(float iPhoneScaleKoef)
        {
            _itemIPhoneScaleKoef = iPhoneScaleKoef;
        }

        public static float GetItemIPhoneScaleKoef()
        {
            return _isIPhone ? _itemIPhoneScaleKoef : 1;
        }

        public static float GetInstrumentIPhoneScaleKoef()
        {
            // Example: 1.5 on an iPhone screen, 1 on any other.
            return _isIPhone ? _instrumentIPhoneScaleKoef : 1;
        }
    }
}
