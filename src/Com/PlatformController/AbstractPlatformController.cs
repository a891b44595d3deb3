/*
 * Base for per-scene layout controllers: Awake stores the latest instance in a static that all
 * subclasses share, and Start asks ScreenResolutionController afresh and calls the SetIPhone or
 * SetIPad hook. A subclass that overrides Awake must call base.Awake.
 */
using UnityEngine;

namespace Assets.Scripts.Com.PlatformController
{
    public abstract class AbstractPlatformController : MonoBehaviour
    {
        protected static AbstractPlatformController _instance;
        [SerializeField]
        private bool _isForcedIPhone;

        protected static bool _isIPhone
        {
            get
            {
                return ScreenResolutionController.IsIPhone();
            }
        }

        protected virtual void Awake()
        {
            _instance = this;
        }

        private void Start()
        {
            if (_isIPhone)
            {
                SetIPhone();
            }
            else
            {
                SetIPad();
            }
        }

        protected virtual void SetIPhone()
        {
        }

        protected virtual void SetIPad()
        {
        }
    }
}
