/*
 * Plays a timed logo sequence: shortly after start the listed sprites fade out, and later the home
 * scene loads.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Logo
{
    public class LogoInit : MonoBehaviour
    {
        private const string LogoAnimatorTriggerName = "PlayLogo";

        [SerializeField] private Animator _logoAnimator;

        [SerializeField] private List<tk2dSprite> _aeroplanLogo;

        [SerializeField] private float _logoAnimDelay = 0.5f;

        [SerializeField] private float _logoTransitionDelay = 2f;

        private void Start()
        {
            // Both timers start together and look methods up by name, so with defaults the fade
            // begins at 0.5 s and loading at 2 s.
            Invoke("HideAeroplan", _logoAnimDelay);
            Invoke("LoadHomeScene", _logoTransitionDelay);
        }

        private void HideAeroplan()
        {
            // Lerps sprite colour from opaque white to transparent white.
            StartCoroutine(CommonUtils.LerpSpriteColor(_aeroplanLogo, 0.5f, new Color(1f, 1f, 1f, 1f),new Color(1f,1f,1f,0f),0f));
        }

        private void LoadHomeScene()
        {
            // A LevelChanger must exist in the scene, or FindObjectOfType returns null and this
            // throws.
            FindObjectOfType<LevelChanger>().StartLoadLevel(Enums.Level.Home, false, false);
        }
    }
}
