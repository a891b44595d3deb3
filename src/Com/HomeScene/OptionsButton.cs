/*
 * Tells the linked sound options button to show or hide whenever this button's action fires.
 */
using Assets.Scripts.Com.Game;
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    public class OptionsButton : Button
    {
        [SerializeField]
        private OptionsSoundButton _soundButton;

        protected override void ButtonAction()
        {
            _soundButton.ShowHide();
        }
    }
}
