/*
 * A broken part fixed by fading its sprites in. On the instrument action it turns each listed
 * object to its z angle over 0.1 s, reports to the GameController and plays a sound. It then
 * tweens alpha from 0 to 1 over _hideTime and hides _switchOffObjects at once. When the tween
 * completes it shows _switchOnObjects.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Com.Game;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	/// <summary>
	/// Pairs an object with the z angle it turns to when the part is fixed.
	/// </summary>
	[System.Serializable]
	public class GoToRotate
	{
		public GameObject RotateObject;
		public float Angle;
	}
 
	public class BrokenPart_SimpleShow : BrokenPart_Simple
	{
		[SerializeField] 
		private float _hideTime;

		[SerializeField] 
		private List<GameObject> _switchOffObjects;
		[SerializeField] 
		private List<GameObject> _switchOnObjects;

		[SerializeField] 
		private List<GoToRotate> _goToRotate;

		protected override void InstrumentAction(GameObject instrument)
		{
			foreach (var rotate in _goToRotate)
			{
				iTween.RotateTo(rotate.RotateObject, iTween.Hash("z", rotate.Angle, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
            _TweenAlphaSprites = _sprites;
			
			_gameController.InstrumentAction(this);

			SceneSoundManager.SoundPlayNext("Papus_Right");

			iTween.ValueTo(gameObject, iTween.Hash("from", 0f,
					"to", 1f,
					"time", _hideTime,
					"easetype", iTween.EaseType.linear,
					"onupdate", "UpdateSpriteColor",
					"OnComplete", "CompleteInstrumentAction"));

			
			_switchOffObjects.ForEach((a)=>a.SetActive(false));
		}

		protected override void CompleteInstrumentAction()
		{
			base.CompleteInstrumentAction ();
			_switchOnObjects.ForEach((a)=>a.SetActive(true));
		}
	}
}
