/*
 * Two buttons on the level-selection window: ChooseRoomButton loads its serialized level, or just
 * closes the window when that level is already the loaded scene, while ChooseRoomHideButton only
 * closes the window. Both listen to ChooseRoomScroll.OnScroll while enabled and ignore presses
 * while the last reported state is true.
 */
using Assets.Scripts.Com.Scenes;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms
{
    public class ChooseRoomButton : Button
    {
        [SerializeField]
        private Enums.Level _levelToLoad;

        private bool _isActive = true;

        protected override void OnEnable()
        {
            base.OnEnable();
            // The event is static, so each subscription here is paired with the removal in
            // OnDisable to stop disabled buttons from receiving scroll updates.
            ChooseRoomScroll.OnScroll += EnableButton;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            ChooseRoomScroll.OnScroll -= EnableButton;
        }

        private void EnableButton(bool state)
        {
            // A state of true blocks presses and false allows them again.
            _isActive = !state;
        }

        protected override void ButtonAction()
        {
            if (!_isActive)
            {
                return;
            }

            // Choosing the room that is already loaded only hides the window instead of reloading
            // the scene.
            if (Levels.GetLevelName(_levelToLoad) != Application.loadedLevelName)
            {
                ChooseRoomManager.IsShowed = false;

                // When the tutorial is in phase two, leaving for another room ends the tutorial
                // for the chosen level before the load starts.
                if (FixicsStartTutorial.CurrentPhase == FixicsStartTutorial.TutorialPhase.two)
                {
                    FixicsStartTutorial.CurrentPhase = FixicsStartTutorial.TutorialPhase.none;
                    RoomItemsManager.EndTutorial(_levelToLoad);
                }

                LevelChanger.Instance.StartLoadLevel(_levelToLoad, true, false);
            }
            else
            {
                ChooseRoomManager.Instance.HideWindow();
            }
        }

        public Enums.Level GetLevel()
        {
            return _levelToLoad;
        }
    }

    // The class to hide the window of the level selection.
    public class ChooseRoomHideButton : Button
    {
        private bool _isActive = true;

        protected override void OnEnable()
        {
            base.OnEnable();
            ChooseRoomScroll.OnScroll += EnableButton;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            ChooseRoomScroll.OnScroll -= EnableButton;
        }

        private void EnableButton(bool state)
        {
            _isActive = !state;
        }

        protected override void ButtonAction()
        {
            if (!_isActive)
            {
                return;
            }

            ChooseRoomManager.Instance.HideWindow();
        }
    }
}
