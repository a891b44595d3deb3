/*
 * Scrolls a room sideways when the user swipes. Update reads the first touch each frame and drags
 * the room by the finger's movement since the last frame. Meanwhile, a repeating
 * UpdateCameraOffset call samples how fast the swipe is going. When the finger lifts, an iTween
 * value tween eases that speed down to zero and feeds each value to RoomGoToNewPos, so the room
 * coasts to a stop. RoomGoToNewPos clamps the room to ±_scrolBorderX, and Update then sets the
 * bottom-button animators from how close the room is to either border.
 */
using UnityEngine;

namespace Assets.Scripts.Com
{
	public abstract class AbstractCameraSwype : MonoBehaviour
	{
		// animator param bottom button state
		private const string BottomButtonState = "IsShowed";
		
		/// <summary>
		/// Static, so it is shared by every instance. Each new touch sets it true, and a swipe
		/// longer than GlobalConsts.MinCameraDeltaX sets it false.
		/// </summary>
		[HideInInspector]
		public static bool IsLoadAvalibal = true;

		// offset camera start-end move swype
		[SerializeField]
		private float _swypeEndedTime = 0.2F;

		[SerializeField]
		private iTween.EaseType _swypeEndedEaseType = iTween.EaseType.easeInExpo;

		/// <summary>
		/// Awake divides this by 100 before subtracting the visible screen width.
		/// </summary>
		[SerializeField]
		private float _roomLengthX = 3072;

		// main Room transform
		[SerializeField]
		protected Transform _roomTransform;

		[SerializeField]
		private float _offsetSideButtons = 10;
		
		// last and current touch position
		private float _lastX;
		private float _currentX;
		
		// move limits
		protected float _scrolBorderX;

		// time when update camera offset
		private float _cameraOffsetUpdateRate = 0.05F;

		protected tk2dCamera _camera;

		// bottom button go to rigth room
		[SerializeField]
		private Animator _buttonToRigthRoom;

		// bottom button go to left room
		[SerializeField]
		private Animator _buttonToLeftRoom;

		private float _touchStartPos;

		// flag for test avalibal start touch update
		private bool _isFirstUpdate = true; 
		private bool _isSectondUpdateExists;
		
		// current speed camera
		private float _cameraSpeedX;
		
		// last pos on X-axis touch
		private float _lastPosX;

		// can roll the board - frame is not in change
		protected bool _isSwypeActive = true;
		
		private void Awake() {
			// Swiping starts disabled, and Update ignores touches until _isSwypeActive is set
			// true.
			_isSwypeActive = false;
			_camera = GetComponent<tk2dCamera>();
			// CameraInit runs after _camera is assigned and before the border calculation calls
			// GetOrthoSize.
			CameraInit();
			// This is half of the room width that is left once the visible width is removed, with
			// the visible width scaled by GetOrthoSize() / 7.68. For example, 3072 gives 30.72,
			// and with a width of 10.24 at the default size 7.68 the border is (30.72 - 10.24) / 2
			// = 10.24.
			_scrolBorderX = (_roomLengthX / 100 - _camera.ScreenExtents.width * GetOrthoSize() / 7.68F) / 2;

		}

		protected virtual void Start() {
		
		}

		protected virtual void CameraInit() {
		
		}

		protected virtual float GetOrthoSize() {
			return 7.68f;
		}

		/// <summary>
		/// Runs every _cameraOffsetUpdateRate seconds while a finger is down. The first call only
		/// records the position; later calls turn the distance moved since the previous call into a
		/// speed clamped to [-1, 1].
		/// </summary>
		private void UpdateCameraOffset() {
			if (_isFirstUpdate) {
				_isFirstUpdate = false;
				_isSectondUpdateExists = false;
                _lastPosX = _currentX;
				_cameraSpeedX = 0;
			}
			else {
				_isSectondUpdateExists = true;
				// Converts distance per sample interval into distance per frame. Moving 0.2 in
				// 0.05 s at a deltaTime of 0.0167 gives 0.2 / 0.05 * 0.0167 ≈ 0.067.
				_cameraSpeedX = ClampCameraSpeed((_currentX - _lastPosX) / _cameraOffsetUpdateRate * Time.deltaTime);
                _lastPosX = _currentX;
			}
		}

		void Update() {
			if (_isSwypeActive) {
				if (Input.touchCount > 0)
				{
					// Only the touch with fingerId 0 drives the swipe.
					if (Input.GetTouch(0).fingerId == 0) {
						_currentX = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x;
						switch (Input.GetTouch(0).phase) {
						
							//start
							case TouchPhase.Began:
								// Removing any running iTween stops the coasting left over from a
								// previous swipe, so the finger takes over at once.
								Destroy(_roomTransform.GetComponent<iTween>());
								Destroy(GetComponent<iTween>());
								_touchStartPos = _currentX;
								IsLoadAvalibal = true;
								_isFirstUpdate = true;
								// Because _isFirstUpdate was just reset, the first sample only
								// seeds _lastPosX.
								InvokeRepeating("UpdateCameraOffset", 0.05F, _cameraOffsetUpdateRate);
								break;

							// end
							case TouchPhase.Canceled:
							case TouchPhase.Ended:
								
								// true if distance greater than min camera distance
								if (Mathf.Abs(_touchStartPos - _currentX) > GlobalConsts.MinCameraDeltaX) {
									IsLoadAvalibal = false;
								}
								
								// init endded speed
								var cameraEndedSpeed = _cameraSpeedX;
								
								// If the touch ended before a second sample, no speed was
								// measured, so the whole displacement is used instead. Start 2.0
								// and end 2.6 gives 0.6; a displacement of 1.5 is clamped to 1.
								if (!_isSectondUpdateExists) {
									cameraEndedSpeed = ClampCameraSpeed(_currentX - _touchStartPos);
								}
								
								// iTween passes each eased value, from the end speed down to 0, to
								// RoomGoToNewPos, so the room keeps moving by shrinking steps.
								iTween.ValueTo(gameObject,
								               iTween.Hash("from", cameraEndedSpeed,
								                           "to", 0f,
								                           "time", _swypeEndedTime,
								                           "easetype", _swypeEndedEaseType,
								                           "onupdate", "RoomGoToNewPos"));
								
								// Sampling stops with the touch, and the next Began restarts it.
								CancelInvoke("UpdateCameraOffset");
								break;
							
							// default
							default:
								// Moved and stationary phases drag the room by the finger's
								// movement since the previous frame.
								RoomGoToNewPos (_currentX - _lastX);
								break;
						}
						_lastX = _currentX;
					}
				}
			}
		
			// calc postion bottom buttons
			if (_roomTransform.position.x <= -1 * _scrolBorderX + _offsetSideButtons) {
				// Near the left border only the right-room animator is set, near the right border
				// only the left-room one, and between them both are cleared.
				SetBottomButtonState(_buttonToRigthRoom, true);
			}
			else {
				if (_roomTransform.position.x >= _scrolBorderX - _offsetSideButtons) {
					SetBottomButtonState(_buttonToLeftRoom, true);
				}
				else {
					SetBottomButtonState(_buttonToRigthRoom, false);
					SetBottomButtonState(_buttonToLeftRoom, false);
				}
			}
		} 
		
		private void RoomGoToNewPos(float offset) {
			// Clamping means this step cannot move the room past ±_scrolBorderX.
			float posX = Mathf.Clamp(_roomTransform.position.x + offset, -1 * _scrolBorderX, _scrolBorderX);
			iTween.MoveUpdate(_roomTransform.gameObject,
			                  iTween.Hash("position", new Vector3(posX,
			                                                      _roomTransform.position.y,
			                                                      _roomTransform.position.z),
			                                                      "time", Time.deltaTime));
		}
		
		private void UpdateButtonState(GameObject button, bool state) {
			if (button != null) {
				if (button.activeSelf != state) {
					button.SetActive(state);
				}
			}
		}
		
		private float ClampCameraSpeed(float speed) {
			return Mathf.Clamp(speed, -1, 1);
		}
		
		private void SetBottomButtonState(Animator animator, bool state) {
			if (animator != null) {
				animator.SetBool(BottomButtonState, state);
			}
		}
	}
}
