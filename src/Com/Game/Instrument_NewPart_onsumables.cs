/*
 * Consumable part whose cap stays hidden while dragging and shows otherwise, until the part is
 * installed. On install it hides its cap for good and shows the composite part's sprites. It then
 * moves in world space to the part plus _deltaPos, fades its own sprites out, and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public class Instrument_NewPartСonsumables : Instrument_NewPartScaling {
		[SerializeField]
		private Vector3 _deltaPos;

		[SerializeField]
		private Renderer _cap;

		[SerializeField]
		private List<tk2dSprite> _selfSprites;

		private bool _isShowCap = true;

		protected override void NewPartAction(AbstractBrokenPart brokenPart) {
			_isShowCap = false;
			
			if(_cap != null) {
				_cap.enabled = false;
			}

			((BrokenPart_Сomposite)brokenPart).ShowShowedSprites();
			
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", brokenPart.transform.position + _deltaPos,
				"time", 0.2f,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "CompletePartAction",
				"oncompleteparams", brokenPart
				));
			
			StartCoroutine(CommonUtils.LerpSpriteColor(_selfSprites, 0.5f, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), 1.3f));
			
			// Destroyed 2 s later, well after the 0.2 s move completes.
			GameObject.Destroy(gameObject, 2.0f);
		}

		protected override void OnDragEvent(bool isStart) {
			if(_isShowCap && _cap != null) {
				_cap.enabled = !isStart;
			}
		}
	}
}
