/*
 * Base for home-scene buttons that act only while IsButtonAvalibale is true, passing presses to
 * the virtual Action. HomeSceneScreensManager calls SetState as screens hide and show, so an
 * escape button is hooked to the Android back event only while its screen is visible.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    
    public class HomeSceneScreensScrollButton : Button
    {
        [SerializeField]
        private bool _isEscapeButton;

        public bool IsButtonAvalibale = true;

        public void SetState(bool state)
        {
            if (_isEscapeButton)
            {
                if (state)
                {
                    AndroidBackButton.onBackButtonClick += ButtonPressed;
                }
                else
                {
                    AndroidBackButton.onBackButtonClick -= ButtonPressed;
                }
            }
        }
        protected override void ButtonPressed()
        {
            if (IsButtonAvalibale)
            {
                Action();
            }
        }

        protected virtual void Action()
        {
        }
    }
}
