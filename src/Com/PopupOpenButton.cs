/*
 * A button that, when pressed, asks PopupManager to open the popup chosen in the inspector; the
 * request is ignored while another popup is open.
 */
using Assets.Scripts.Com.Popups;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class PopupOpenButton : Button
    {
        [SerializeField] private Popup _popupType;

        protected override void ButtonAction()
        {
            PopupManager.ShowPopup(_popupType);
        }
    }
}
