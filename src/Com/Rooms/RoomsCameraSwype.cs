/*
 * Room camera swipe built on AbstractCameraSwype. StartManager enables swiping once the tutorial
 * is complete; on the start scene it also slides the room in from the side the player came from to
 * the position set by the tutorial phase. Popups pause swiping and restore the earlier state when
 * hidden. Platform camera setup and the orthographic size come from RoomsPlatformController.
 */
using UnityEngine;
using Assets.Scripts.Com.PlatformController;

namespace Assets.Scripts.Com.Rooms 
{ 
	public class RoomsCameraSwype : AbstractCameraSwype, IRoomSceneManager 
	{
        #region PrivateFields
        
        private bool _cachedIsSwypeActive;

        #endregion

        #region PrivateMethodes

        public void StartManager(bool isStartScene)
        {
            // This only turns swiping on; tutorial phases switch it off through
            // SetCameraSwypeState.
            if (FixicsStartTutorial.IsComplete)
			{
				_isSwypeActive = true;
			}
			if(isStartScene)
			{
				switch(FixicsStartTutorial.CurrentPhase)
				{
                    case FixicsStartTutorial.TutorialPhase.one:
                        CameraMove(0);
                        break;
				    case FixicsStartTutorial.TutorialPhase.two:
					    // Stops one unit inside the border: with a _scrolBorderX of 10, the room
					    // ends at x -9.
					    CameraMove(-_scrolBorderX + 1);
					    break;
                    default:
                        CameraMove(0);
                        break;
                        
				}
			}
        }

        private void OnEnable()
        {
            PopupManager.OnPopupShow += SetScrollDisable;
            PopupManager.OnPopupHide += SetScrollEnable;
        }

        private void OnDisable()
        {
            PopupManager.OnPopupShow -= SetScrollDisable;
            PopupManager.OnPopupHide -= SetScrollEnable;
        }

        private void SetScrollDisable(Popup popupType)
        {
            // Remembers the state so SetScrollEnable restores it instead of always enabling
            // swiping.
            _cachedIsSwypeActive = _isSwypeActive;
            _isSwypeActive = false;
        }

        private void SetScrollEnable(Popup popupType)
        {
            _isSwypeActive = _cachedIsSwypeActive;
        }

        private void CameraMove(float pos)
        {
			// Snaps the room to the border on the entry side before the tween; for example,
			// entering from the left with a border of 10 starts at x -10 and slides to pos.
			if(GlobalConsts.FromSide == Enums.FromSide.left)
			{
				_roomTransform.position = new Vector3(-_scrolBorderX, _roomTransform.position.y, _roomTransform.position.z);
			}
			else
			{
				_roomTransform.position = new Vector3(_scrolBorderX, _roomTransform.position.y, _roomTransform.position.z);
			}
            
            // A two-second ease after a half-second delay; easeOutBack overshoots pos slightly
            // before settling.
            iTween.MoveTo(_roomTransform.gameObject, iTween.Hash("x", pos, "time", 2f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        }

        protected override void CameraInit()
        {
            RoomsPlatformController.CameraInit(transform,_camera);            
        }

        protected override float GetOrthoSize()
        {
            return RoomsPlatformController.GetOrthoSize();
        }

        public void SetCameraSwypeState(bool state)
        {
            _isSwypeActive = state;
        }       

        #endregion
	}
}
