/*
 * Moves the first child of a new-part instrument between a panel pose and a drag pose, each made
 * of a scale, a z angle and a local position. Start applies the panel pose at once. Starting a
 * drag tweens the child to the drag pose, and ending it tweens back, each over _timeScale seconds
 * with linear easing. Subclasses get OnDragEvent, called with true on start and false on end.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class Instrument_NewPartScaling : Instrument_NewPart
	{
		[SerializeField]
		private float _panelPartAngle;

		[SerializeField]
		private float _dragObjAngle;

		private GameObject _child;

		[SerializeField]
		private float		_panelPartScale = 1.0f;

		[SerializeField]
		private float 		_dragObjScale = 1.0f;

		[SerializeField]
		private Vector3 	_panelPartPos = Vector3.zero;

		[SerializeField]
		private Vector3 	_dragObjPos = Vector3.zero;

		[SerializeField]
		private float		_timeScale = 0.5f;
		protected override void Start()
		{
			base.Start();
			// Requires at least one child, because GetChild(0) throws when there is none.
			_child = transform.GetChild(0).gameObject;
			_child.transform.localScale = new Vector3(_panelPartScale, _panelPartScale, 1);
			_child.transform.localRotation = Quaternion.Euler(new Vector3(0,0,_panelPartAngle));
			_child.transform.localPosition = _panelPartPos;
		}
		protected override void NewPartStartDragEvent ()
		{
			SetScaleAndRotation(_dragObjScale, _dragObjAngle, _dragObjPos);
			this.OnDragEvent(true);
		}

		protected override void NewPartEndDragEvent ()
		{
			SetScaleAndRotation(_panelPartScale, _panelPartAngle, _panelPartPos);
			this.OnDragEvent(false);
		}

		private void SetScaleAndRotation(float scale, float angle, Vector3 pos)
		{
			// Only x and y are tweened, so the z scale of 1 set in Start is kept.
			iTween.ScaleTo(_child, iTween.Hash("x", scale, "y", scale, "time", _timeScale, "easetype", iTween.EaseType.linear ));
			iTween.RotateTo(_child, iTween.Hash("z", angle, "time", _timeScale, "easetype", iTween.EaseType.linear ));
			iTween.MoveTo(_child, iTween.Hash("position", pos, "time", _timeScale, "islocal", true, "easetype", iTween.EaseType.linear ));
		}

		protected virtual void OnDragEvent(bool isStart) {}
	}
}
