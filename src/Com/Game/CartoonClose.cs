/*
 * Button that tells the assigned CartoonController to slide away whichever panel, cartoon or
 * store, is open.
 */
using Assets.Scripts.Com.Game;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class CartoonClose : Button
    {
        [SerializeField]
        private CartoonController _manager;

        protected override void ButtonAction()
        {
            _manager.CloseCartoon();
        }
    }
}
