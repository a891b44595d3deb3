using Assets.Scripts.Com.Game;
using UnityEngine;

namespace Assets.Scripts.Com
{
	/// <summary>
	/// Base for touch-driven objects: forwards tk2dUIItem down, click and release events to virtual
	/// hooks that subclasses override.
	/// </summary>
	public class AbstarctToucheObject : MonoBehaviour
	{
		private tk2dUIItem _UIItem;

		protected virtual void Awake() {
			_UIItem = GetComponent<tk2dUIItem>();
		}

		/// <summary>
		/// Subscribing here and unsubscribing in OnDisable keeps handlers from stacking when the
		/// object is toggled; without a tk2dUIItem no hook ever fires.
		/// </summary>
		protected virtual void OnEnable() {
			if (null != _UIItem) {
				_UIItem.OnDown += OnDownEvent;
				_UIItem.OnClick += OnClickEvent;
				_UIItem.OnRelease += OnReleaseEvent;
			}
		}

		protected virtual void OnDisable() {
			if (null != _UIItem) {
				_UIItem.OnDown -= OnDownEvent;
				_UIItem.OnClick -= OnClickEvent;
				_UIItem.OnRelease -= OnReleaseEvent;
			}
		}

		/// <summary>
		/// Drag starts before the press hook, so subclasses see the drag state already set in
		/// ButtonPressed.
		/// </summary>
		private void OnDownEvent()
		{
			StartDragEvent ();
			ButtonPressed();
		}

		private void OnClickEvent()
		{
			ButtonAction();
		}

		private void OnReleaseEvent()
		{
			EndDragEvent ();
		}

		/// <summary>
		/// When button pressed by user on touch screen.
		/// </summary>
		protected virtual void ButtonPressed()
		{
		}
		
		/// <summary>
		/// When button action by user on touch screen.
		/// </summary>
		protected virtual void ButtonAction()
		{
		}

		/// <summary>
		/// When user start Drag object on touch screen.
		/// </summary>
		protected virtual void StartDragEvent()
		{

		}

		/// <summary>
		/// When user end Drag object on touch screen. 
		/// </summary>
		protected virtual void EndDragEvent()
		{

		}
	}
}
