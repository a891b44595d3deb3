/*
 * Tool that must rest over a matching broken part to repair it. While dragging, each matching part
 * under the cast builds up focus time frame by frame, and once one reaches FocusTargetTime the
 * repair coroutine runs on it. Releasing over a matching part also starts the repair, while
 * releasing elsewhere snaps the visual back and plays a wrong-answer sound. The first child
 * (_tweenObj) is the moving visual: it is tweened under the touch on drag start, onto the part
 * during repair, and back to local zero afterwards. The coroutine disables dragging and the
 * collider, then waits for the move and the action animation before EndAction.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public class Instrument : AbstractInstrument {
		private const float FocusTargetTime = 1.5f;

		[SerializeField]
		protected Enums.Instruments _instrument;

		private Transform _touchWP;
		
		private GameObject _tweenObj;
		
		/// <summary>
		/// Seconds the action animation plays before the visual returns home.
		/// </summary>
		private float _timeActionAnim = 0.8f;
		/// <summary>
		/// Duration of every MoveTweenObjToPos tween, also waited for before the part's Action is
		/// called.
		/// </summary>
		private float _tweenObjMoveTime = 0.2f;
		
		[SerializeField]
		private Vector2 _tweenObjDragOffset = new Vector2(0.0f, 0.0f);
		
		/// <summary>
		/// Offset added to the part's position when moving onto it; recomputed on each repair
		/// unless _isHardOffset is set.
		/// </summary>
		[SerializeField]
		private Vector2 _brokentPartOffset = new Vector2(0.0f, 0.0f);
		
		private List<InstrumentFocusTimeData> _brokenPartsFocusTime = new List<InstrumentFocusTimeData>();
		/// <summary>
		/// Scratch list so entries can be removed after iterating _brokenPartsFocusTime rather than
		/// during the foreach.
		/// </summary>
		private List<InstrumentFocusTimeData> _brokenPartsFocusTimeForDelete = new List<InstrumentFocusTimeData>();

		[SerializeField]
		private bool _isHardOffset;

		private bool _isFirstDrag = true;

		protected override void Start() {
			base.Start();
			// Requires at least one child, since GetChild(0) is used as the visual.
			_tweenObj = transform.GetChild(0).gameObject;
		}

		protected override void OnDragInstrumentAction(List<AbstractBrokenPart> brokenParts) {
			List<AbstractBrokenPart> instrumentParts = brokenParts.Where(a => a.CompareInstrument(_instrument)).ToList();
			if(instrumentParts.Count > 0) {
				// Drops entries for parts no longer under the cast, so focus only counts
				// continuous hovering.
				foreach(InstrumentFocusTimeData focusData in _brokenPartsFocusTime) {
					if(instrumentParts.FirstOrDefault(a => a == focusData.BrokenPart) == null) {
						_brokenPartsFocusTimeForDelete.Add(focusData);
					}
				}

				_brokenPartsFocusTimeForDelete.ForEach(a => _brokenPartsFocusTime.Remove(a));
				_brokenPartsFocusTimeForDelete.Clear();

				foreach(AbstractBrokenPart brokenPart in instrumentParts) {
					InstrumentFocusTimeData focusData = _brokenPartsFocusTime.FirstOrDefault(a => a.BrokenPart == brokenPart);
					
					if(focusData == null) {
						// A newly seen part gets an entry, and Time.deltaTime is added on each
						// later frame it stays hit; at 60 fps that is about 90 further frames to
						// pass 1.5 s.
						_brokenPartsFocusTime.Add(new InstrumentFocusTimeData(brokenPart));
					} else {
						focusData.FocusTime += Time.deltaTime;
					}
				}

				InstrumentFocusTimeData brokenPartFocusData = _brokenPartsFocusTime.FirstOrDefault(a => a.FocusTime >= FocusTargetTime);
				if(brokenPartFocusData != null) {
					StartCoroutine(InstrumentAction(brokenPartFocusData.BrokenPart));
					// Clearing resets all focus, so the same accumulated time cannot start a
					// second coroutine.
					_brokenPartsFocusTime.Clear();
				}

				SetAnimatorState(ActionState);
				SceneSoundManager.SoundPlayWithID("Instruments", InstrumentsSoundDictionary.GetSoundIdByInstrument(_instrument));
			} else {
				// Hits that belong only to other instruments count as no hit: focus resets and the
				// tool sound stops.
				_brokenPartsFocusTime.Clear();
				SetAnimatorState(DragState);
				SceneSoundManager.SoundStop("Instruments");
			}
		}
		
		protected override void OnDragInstrumentNoAction() {
			_brokenPartsFocusTime.Clear();
			SetAnimatorState(DragState);
			SceneSoundManager.SoundStop("Instruments");
		}

		protected IEnumerator InstrumentAction(AbstractBrokenPart brokenPart) {
			SetDragEnable(false);
			collider.enabled = false;

			if(!_isHardOffset) {
				// Keeps the visual's offset from the check point: with the visual at (2,1) and the
				// check point at (1,0), the offset is (1,1), so a part at (5,5) sends the visual
				// to (6,6).
				Vector3 brokentPartOffset = _tweenObj.transform.position - _checkTargetPoint.position;
				_brokentPartOffset = new Vector2(brokentPartOffset.x, brokentPartOffset.y);
			} else {
				// With a fixed offset the serialized _brokentPartOffset is used as-is, and the
				// Action trigger fires instead.
				_animator.SetTrigger(AnimatorAction2TriggerName);
			}

			MoveTweenObjToPos(new Vector2(brokenPart.transform.position.x, brokenPart.transform.position.y) + _brokentPartOffset, false);

			yield return new WaitForSeconds(_tweenObjMoveTime);

			brokenPart.Action(_tweenObj);

			SetAnimatorState(ActionState);
			SceneSoundManager.SoundPlayWithID("Instruments", InstrumentsSoundDictionary.GetSoundIdByInstrument(_instrument));

			yield return new WaitForSeconds(_timeActionAnim);
			// Returns the visual to the instrument's local origin.
			MoveTweenObjToPos(Vector2.zero, true);

			SetAnimatorState(DragState);
			SceneSoundManager.SoundStop("Instruments");

			EndAction();
		}

		protected override void StartDrag() {
			base.StartDrag();

			// The instrument's name sound plays only on its first drag.
			if(_isFirstDrag) {
				_isFirstDrag = false;
				SceneSoundManager.SoundPlayWithID("Instruments_Names", InstrumentsSoundDictionary.GetSoundIdByInstrument(_instrument));
			}

			// The helper child is created once and reused to turn the touch's world position into
			// this transform's local space.
			if(_touchWP == null) {
				GameObject newGO = new GameObject();
				newGO.transform.parent = transform;
				_touchWP = newGO.transform;
			}

			_touchWP.localPosition = Vector3.zero;
			// GetTouchPos reads _touchWP's z, so the helper must exist before this call.
			_touchWP.position = GetTouchPos();

			// Local move so the visual sits under the finger, shifted by _tweenObjDragOffset.
			MoveTweenObjToPos(new Vector2(_touchWP.localPosition.x, _touchWP.localPosition.y) + _tweenObjDragOffset, true);
		}

		protected override void EndDrag() {
			if(GetDragAvalibal()) {
				AbstractBrokenPart hittedPart = GetAllHitBrokenPart().FirstOrDefault(a => a.CompareInstrument(_instrument));
				if(hittedPart != null) {
					StartCoroutine(InstrumentAction(hittedPart));
				} else {
					MoveTweenObjToPos(Vector2.zero, true);
					EndAction();
					
					SceneSoundManager.SoundPlayNext("Papus_Wrong");
				}
			}
		}

		private Vector3 GetTouchPos() {
			// Uses the first touch and keeps the helper's z, so only x and y follow the finger.
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			return new Vector3(touchPos.x, touchPos.y, _touchWP.position.z);
		}

		protected void MoveTweenObjToPos(Vector2 newPos, bool isLocal) {
			// An iTween component already on the visual is destroyed first, so the new move
			// replaces a running one.
			iTween runningTween = _tweenObj.GetComponent<iTween>();
			if(runningTween != null) {
				DestroyObject(runningTween);
			}

			iTween.MoveTo(_tweenObj, iTween.Hash(
				"x", newPos.x,
				"y", newPos.y,
				"time", _tweenObjMoveTime,
				"islocal", isLocal,
				"easetype", iTween.EaseType.linear
				));
		}

		protected override void SetItemPosition() {
			_gameController.SetNewPos(new Vector2(_animator.transform.position.x, _animator.transform.position.y));
		}

		protected override void InstrumentScaleTo(float scale) {
			// Scales only the Animator's object, over 0.3 s, with z kept at 1.
			iTween.ScaleTo(_animator.gameObject, iTween.Hash(
				"scale", new Vector3(scale, scale, 1.0f),
				"time", 0.3f,
				"easetype", iTween.EaseType.linear
			));
		}
	}
}
