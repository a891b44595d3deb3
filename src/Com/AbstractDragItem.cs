using System.Collections.Generic;
using Assets.Scripts.Com.Game;
using UnityEngine;

namespace Assets.Scripts.Com {
	/// <summary>
	/// Draggable tool that flies back to its local start position when released, then either
	/// re-enables itself or fades out and is destroyed.
	/// </summary>
	public abstract class AbstractDragItem : AbstarctToucheObject {
		protected float _colliderEnabledDelay;
		
		//for start drag and drop
		private tk2dUIDragItem _dragItem;
		
		// transform
		protected Transform _selfTransform;
		
		// default position item
		private Vector3 _startPos;
		
		// drag and drop flag
		protected bool _isDrag;
		
		// is drag and drop active
		protected bool _isDragAvalibal;

		// time go start position item
		[SerializeField]
		private float _timeBackToStartPos = 0.5F;

		//sprites list for TweenAlpha
		protected List<tk2dSprite> _TweenAlphaSprites = new List<tk2dSprite> ();

		[SerializeField]
		protected float _ShowHideTime = 0.5F;

		// item killer key
		private bool _isKill = false;
		
		protected override void Awake() {
			base.Awake();
			_selfTransform = transform;
			_dragItem = transform.GetComponent<tk2dUIDragItem>();
		}

		/// <summary>
		/// are drag and drop active
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enable dragging.</param>
		public void SetDragEnablePublic(bool enabled) {
			SetDragEnable(enabled);
		}

		/// <summary>
		/// are drag and drop active
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enable dragging.</param>
		protected void SetDragEnable(bool enabled) {
			// Without a tk2dUIDragItem the call does nothing and _isDragAvalibal keeps its old
			// value.
			if (null != _dragItem) {
				_isDragAvalibal = enabled;
				_dragItem.enabled = enabled;
			}
		}

		/// <summary>
		/// Flag for dont go start position
		/// </summary>
		public void SetToKill() {
			_isKill = true;
		}

		/// <summary>
		/// Gos the to start position.
		/// </summary>
		protected void GoToStartPos() {
			// Moves in local space, so _startPos must be set with SetStartPos in parent
			// coordinates before this is called.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", _startPos,
				"islocal", true,
				"time", _timeBackToStartPos,
				"easetype", iTween.EaseType.easeOutCubic,
				"oncomplete", "CompleteGoToStartPos"
				));	
		}

		/// <summary>
		/// Callback after return item to start position
		/// </summary>
		void CompleteGoToStartPos() {
			OnStartPos();

			//test item is killed
			if (!_isKill) {

				//test item is drag for items which came not in inventory
				if (FindObjectOfType<GameController>().CommonDragEnable) {
					SetDragEnable(true);
				}
				Invoke("SetColliderEnabled", _colliderEnabledDelay);
				
			} else {
				iTween.ValueTo(gameObject, iTween.Hash (
						"from", 1.0f, 
						"to", 0.0f, 
						"time", _ShowHideTime, 
						"easetype", iTween.EaseType.linear, 
						"onupdate", "UpdateSpriteColor", 
						"oncomplete", "DestroyInstrument"
						));
			}
		}

		/// <summary>
		/// Sets collider enabled delay.
		/// </summary>
		private void SetColliderEnabled() {
			collider.enabled = true;
		}

		/// <summary>
		/// Sets delay collider enabled
		/// </summary>
		/// <param name="delay">Delay.</param>
		protected void SetColliderEnabledDelay(float delay) {
			_colliderEnabledDelay = delay;
		}

		/// <summary>
		/// Updates the state sprite color,  range [0,1] 
		/// </summary>
		/// <param name="alpha">Alpha.</param>
		protected void UpdateSpriteColor(float alpha) {
			// Keeps each sprite's RGB and replaces only alpha.
			_TweenAlphaSprites.ForEach(a => a.color = new Color(a.color.r, a.color.g, a.color.b, alpha));
		}

		/// <summary>
		/// Destroies the instrument callback kill tween image alpha
		/// </summary>
		protected virtual void DestroyInstrument(){
			Destroy(gameObject);
		}

		/// <summary>
		/// Sets the position start item
		/// </summary>
		/// <param name="pos">Position.</param>
		protected void SetStartPos(Vector3 pos) {
			_startPos = pos;
		}
		
		/// <summary>
		/// Start and end hooks fire only while dragging is enabled, so _isDrag stays false for
		/// disabled items.
		/// </summary>
		protected override void StartDragEvent() {
			if (_isDragAvalibal) {
				_isDrag = true;
				StartDrag();
			}
		}
		
		protected override void EndDragEvent() {
			if (_isDragAvalibal) {
				_isDrag = false;
				EndDrag();
			}
		}

		/// <summary>
		/// are drag and drop active
		/// </summary>
		public bool GetDragAvalibal()
		{
			return _isDragAvalibal;
		}

		/// <summary>
		/// When start touch item
		/// </summary>
		protected virtual void StartDrag() {
			
		}

		/// <summary>
		/// When end touch item
		/// </summary>
		protected virtual void EndDrag() {
			
		}

		/// <summary>
		/// When back on start pos
		/// </summary>
		protected virtual void OnStartPos() {
			
		}
	}
}
