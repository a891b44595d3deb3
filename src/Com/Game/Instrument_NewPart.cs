/*
 * Draggable replacement part keyed by an integer id from SetInstumentID. Dropping it on a broken
 * part that accepts that id installs it; any other drop resets it and plays a wrong sound.
 * Installing disables drag and collider, frees its panel slot, reparents it under the part, tweens
 * it to the part's origin and reports the repair, and CompletePartAction runs when the tween ends.
 * Drag start and end are forwarded to empty virtual hooks for subclasses.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public class Instrument_NewPart : AbstractInstrument {
		[SerializeField]
		private float _goToPosTime = 0.5f;

		protected int _instrument;

		public void SetInstumentID(int id) {
			_instrument = id;
		}

		protected override void Start() {
			base.Start();
			SetDragEnable(true);
		}

		protected override void StartDrag() {
			NewPartStartDragEvent();
		}

		protected override void OnStartPos() {
			// Fires the end-drag hook only if no drag is active when the item reaches its start
			// position.
			if(!_isDrag) {
				NewPartEndDragEvent();
			}
		}

		protected override void EndDrag() {
			AbstractBrokenPart hittedPart = GetAllHitBrokenPart().FirstOrDefault(a => a.CompareInstrument(_instrument));
			
			if(hittedPart != null) {
				InstrumentAction(hittedPart);
			} else {
				EndAction();
				SceneSoundManager.SoundPlayNext("Papus_Wrong");
			}
		}

		private void InstrumentAction(AbstractBrokenPart brokenPart) {
			SetDragEnable(false);
			collider.enabled = false;

			_instrumentController.RemoveInstrumentFromPanel(_currentPanelWP);
			
			SceneSoundManager.SoundPlayNext("Papus_Right");

			NewPartAction(brokenPart);
			// Disabling the part's collider keeps later physics casts from finding it.
			brokenPart.collider.enabled = false;

			_gameController.PartRepaired(brokenPart);
		}

		protected virtual void NewPartAction(AbstractBrokenPart brokenPart) {
			transform.parent = brokenPart.transform;
			// iTween calls CompletePartAction by name on this object with the part as its
			// argument.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", Vector3.zero,
				"time", _goToPosTime,
				"islocal", true,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "CompletePartAction",
				"oncompleteparams", brokenPart
				));
			
			SceneSoundManager.SoundPlay("ItemPartPlaced");
		}

		protected void CompletePartAction(AbstractBrokenPart brokenPart) {
			brokenPart.CheckEnergyAccruement();
		}

		protected virtual void NewPartStartDragEvent() {

		}

		protected virtual void NewPartEndDragEvent() {

		}

		protected override void SetItemPosition () {
			// Reports its own position, unlike Instrument, which reports the Animator object's
			// position.
			_gameController.SetNewPos(new Vector2(transform.position.x, transform.position.y));
		}
	}
}
