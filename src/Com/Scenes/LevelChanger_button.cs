/*
 * Scene button that, on click, asks the scene's LevelChanger to load the level configured for it.
 * It also stores its _fromSide in GlobalConsts.FromSide and ends tutorial phase two. A back button
 * additionally reacts to the Android back key while enabled.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Scenes
{
    public class LevelChanger_button : Button
    {
        #region Fields

        protected LevelChanger _levelChanger;

        [SerializeField] protected Enums.FromSide _fromSide;

        [SerializeField] private bool _isBackButton;

        #endregion

        #region MonoBehaviour

        protected override void Awake()
        {
            base.Awake();
            // Takes whichever LevelChanger FindObjectOfType returns first; ButtonAction fails with
            // a null reference if none exists.
            _levelChanger = FindObjectOfType<LevelChanger>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribing in OnEnable and removing in OnDisable keeps a disabled back button from
            // reacting to the back key.
            if (_isBackButton)
            {
                AndroidBackButton.onBackButtonClick += ButtonAction;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (_isBackButton)
            {
                AndroidBackButton.onBackButtonClick -= ButtonAction;
            }
        }

        #endregion

       

        #region ClickEvent And Helps Methods
        protected override void ButtonAction()
        {
            _levelChanger.LoadLevelButton(this);
            GlobalConsts.FromSide = _fromSide;
            if (FixicsStartTutorial.CurrentPhase == FixicsStartTutorial.TutorialPhase.two)
            {
                FixicsStartTutorial.CurrentPhase = FixicsStartTutorial.TutorialPhase.none;
            }
        }
        #endregion
    }
}
