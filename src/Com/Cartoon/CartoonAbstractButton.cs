/*
 * Base for buttons that play a cartoon by id. On Start the button hides itself unless the current
 * language is English, then lets subclasses pick their cartoon in Init. On press it plays the
 * cartoon and then calls the OnMoveShow hook.
 */
using Assets.Scripts.Com.Game;
using UnityEngine;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Cartoon
{
    public class CartoonAbstractButton : Button
    {
        protected int _cartoonID;

        private void Start()
        {
            if (LocalizationManager.CurrentLocalization.Language != LocalizationLanguage.English)
            {
                gameObject.SetActive(false);
            }

            // Init still runs when the button was just hidden above.
            Init();
        }

        protected virtual void Init()
        {

        }

        public void SetCartoon(int cartoonID)
        {
            _cartoonID = cartoonID;

            // An id of -1 hides the button; any other id is kept for ButtonAction.
            if (_cartoonID == -1)
            {
                gameObject.SetActive(false);
            }
        }

        protected override void ButtonAction()
        {
            CartoonDictionary.ShowCartoonById(_cartoonID);
            OnMoveShow();
        }

        protected virtual void OnMoveShow()
        {

        }
    }
}
