/*
 * Base for draggable repair tools. While a drag is active, each frame it repositions the item
 * through a subclass hook and casts for broken parts under a check point. It hands any hits to
 * OnDragInstrumentAction and otherwise calls OnDragInstrumentNoAction. Start caches the child
 * sprites, the first child Animator and the scene's game and instrument controllers, and later
 * steps use these without null checks except for the animator. EndAction resets scale, animator
 * state and position, and GoToNewPanelPW moves a started instrument onto another panel before
 * resetting it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public abstract class AbstractInstrument : AbstractDragItem {
		[SerializeField]
		protected string _instrumentSoundName;
		
		[SerializeField]
		protected Transform _checkTargetPoint;
		[SerializeField]
		private float _checkTargetRadius = 0.5f;

		[SerializeField]
		private bool _isSelfTransformCast;

		protected Transform _currentPanelWP;

		/// <summary>
		/// Integer values written to the Animator's State parameter by SetAnimatorState.
		/// </summary>
		protected const int IdleState = 0;
		protected const int DragState = 1;
		protected const int ActionState = 2;

		protected const string PanelDragObjTag = "PanelDragObject";

		protected const string StateAnimatorParamName = "State";

		protected Animator _animator;

		protected GameController _gameController;

		protected InstrumentController _instrumentController;

		[HideInInspector]
		public bool _isStarted;

		private bool _isOnTop = false;

		protected const string AnimatorAction2TriggerName = "Action";

		protected virtual void Start() {
			// Sprites tagged PanelDragObject are left out of the alpha-tweened set, and every
			// remaining sprite is forced fully opaque.
			_TweenAlphaSprites = GetComponentsInChildren<tk2dSprite>().Where(a => a.tag != PanelDragObjTag).ToList();
			
			_TweenAlphaSprites.ForEach(a => a.color = new Color(a.color.r, a.color.g, a.color.b, 1.0f));
			
			// The parent at start is the panel waypoint that DestroyInstrument later reports to
			// the instrument controller.
			_currentPanelWP = transform.parent;
			_animator = GetComponentsInChildren<Animator>().FirstOrDefault();
			_gameController = GameObject.FindObjectOfType<GameController>();
			_instrumentController = GameObject.FindObjectOfType<InstrumentController>();
		}

		public void SetInstrumentEnable() {
			SetDragEnable(true);
			SetStartPos(transform.localPosition);
		}

		public void GoToNewPanelPW(Transform wp) {
			// Only instruments flagged as started are moved; the others keep their current parent.
			if(_isStarted) {
				transform.parent = wp;
				_currentPanelWP = wp;
				EndAction();
			}
		}

		protected void SetAnimatorState(int state) {
			if(_animator != null) {
				_animator.SetInteger(StateAnimatorParamName, state);
			}
		}

		protected override void StartDrag() {
			SetAnimatorState(DragState);
			// Scales up by a platform factor while dragging; EndAction scales back to 1.
			InstrumentScaleTo(Com.PlatformController.GamePlatformController.GetInstrumentIPhoneScaleKoef());
		}

		protected override void EndDrag() {

		}

		protected void EndAction() {
			InstrumentScaleTo(1.0f);
			SetAnimatorState(IdleState);
			GoToStartPos();
		}

		protected virtual void InstrumentScaleTo(float scale) {

		}

		protected List<AbstractBrokenPart> GetAllHitBrokenPart() {
			// Falls back to the instrument's own transform when no check point is assigned, and
			// stores it so later calls reuse it.
			if(_checkTargetPoint == null) {
				_checkTargetPoint = transform;
			}

			List<AbstractBrokenPart> allHits = GetHitBrokenPartPerTransform(_checkTargetPoint);
			if(_isSelfTransformCast) {
				List<AbstractBrokenPart> selfHits = GetHitBrokenPartPerTransform(transform);
				foreach (AbstractBrokenPart brokenPart in selfHits) {
					// Duplicates are skipped by reference, so a part hit by both casts is listed
					// once.
					if(allHits.Find(a => a == brokenPart) == null) {
						allHits.Add(brokenPart);
					}
				}
			}

			return allHits;
		}

		private List<AbstractBrokenPart> GetHitBrokenPartPerTransform(Transform checkTargetPoint) {
			// The cast starts at z = -100 and sweeps 300 units along the check transform's
			// forward, so with forward along +z it covers z from -100 to 200 whatever the
			// instrument's depth. Start and end points are equal, so the capsule is a sphere of
			// _checkTargetRadius.
			Vector3 pos = new Vector3(checkTargetPoint.position.x, checkTargetPoint.position.y, -100.0f);
			
			var hits = Physics.CapsuleCastAll(pos,
			                              pos,
			                              _checkTargetRadius,
			                              checkTargetPoint.forward,
			                              300.0f).ToList();
			
			// Hits whose transform has no AbstractBrokenPart component are dropped.
			return hits.Select(a => a.transform.GetComponent<AbstractBrokenPart>()).Where(a => a != null).ToList();
		}

		private void Update() {
			if(_isDrag) {
				SetItemPosition();
				
				List<AbstractBrokenPart> part = GetAllHitBrokenPart();
				// An empty hit list routes to the no-action hook on every dragged frame, so
				// subclasses use that hook to reset focus and sound.
				if(part.Count > 0) {
					OnDragInstrumentAction(part);
				} else {
					OnDragInstrumentNoAction();
				}
			}
		}

		protected virtual void SetItemPosition() {

		}

		protected override void DestroyInstrument() {
			_instrumentController.RemoveInstrumentFromPanel(_currentPanelWP);
			GameObject.Destroy(gameObject);
		}

		protected virtual void OnDragInstrumentAction(List<AbstractBrokenPart> brokenParts) {

		}

		protected virtual void OnDragInstrumentNoAction() {

		}
	}
}
