/*
 * Runs the logo screen as a timeline started from Start. It fades the logo sprites, triggers the
 * toy animator, starts the pixel reveal and asks the scene's LevelChanger to load the home level.
 * Each step is a separate method scheduled on its own delay.
 */
using System.Collections.Generic;
using Assets.Scripts.Com.Scenes;
using UnityEngine;
using static Assets.Scripts.Com.Enums;


namespace Com.Logo
{
    /// <summary>
    /// Первичная инициализация объектов на логорешимте
    /// </summary>

    public class LogoInit : MonoBehaviour
    {
        /// <summary>
        /// The trigger name has to match a trigger parameter in the animator controller.
        /// </summary>
        private const string StartAnim = "StartAnim";

        #region Public Variables

        [SerializeField] private List<tk2dSprite> _ralvomexLogo;

        [SerializeField] private Animator _animator;

        [SerializeField] private CytanexPixelsAnimation _pixelsAnimator;

        [SerializeField] private float _logoAnimDelay = 0.5f;

        [SerializeField] private float _toyAnimDelay = 1f;

        [SerializeField] private float _logoTransitionDelay = 2f;

        [SerializeField] private float _pixelAnimDelay = 2.75f;


        #endregion

        void Start()
        {
            // Invoke finds each method by its name string, so renaming one silently drops that
            // step. With the default delays the order is hide at 0.5 s, toy at 1 s, load at 2 s
            // and pixels at 2.75 s.
            Invoke("HideRalvomex", _logoAnimDelay);

            Invoke("LoadHomeScene", _logoTransitionDelay);
            
            Invoke("StartToyAnimation", _toyAnimDelay);

            Invoke("StartPixelAnimation", _pixelAnimDelay);
        }

        void HideRalvomex()
        {
            _ralvomexLogo.ForEach(a => a.HideToAlpha(0.5f));
        }

        void StartToyAnimation()
        {
            _animator.SetTrigger(StartAnim);
        }

        void StartPixelAnimation()
        {
            _pixelsAnimator.StartAnim();
        }

        void LoadHomeScene()
        {
            // Needs a LevelChanger in the scene; FindObjectOfType returns null without one.
            FindObjectOfType<LevelChanger>().StartLoadLevel(Level.Home, false, false);
        }
    } 
}
