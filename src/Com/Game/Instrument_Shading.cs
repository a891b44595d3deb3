/*
 * Shading tool that works continuously rather than by focus time. On each frame over matching
 * parts it calls FadeStep on them and keeps the tool sound playing. It finishes once the game
 * controller reports no shading parts left for this instrument. Releasing always ends the tool and
 * disables drag and collider.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public class Instrument_Shading : Instrument {
		protected override void OnDragInstrumentAction(List<AbstractBrokenPart> brokenParts) {
			List<AbstractBrokenPart> instrumentParts = brokenParts.Where(a => a.CompareInstrument(_instrument)).ToList();
			if(instrumentParts.Count > 0) {
				SetAnimatorState(ActionState);
				// Starts the sound only if it is not already playing, so it is not restarted every
				// frame.
				if(!SceneSoundManager.IsPlayed("Instruments")) {
					SceneSoundManager.SoundPlayWithID("Instruments", InstrumentsSoundDictionary.GetSoundIdByInstrument(_instrument));
				}
				
				// Every matching part must be a BrokenPart_SimpleShading, and CompleteShading is
				// passed as its callback.
				instrumentParts.ForEach(a => ((BrokenPart_SimpleShading)a).FadeStep(CompleteShading));
			} else {
				SceneSoundManager.SoundStop("Instruments");
			}
		}

		protected override void OnDragInstrumentNoAction() {
			if(_isDrag) {
				SetAnimatorState(DragState);
				SceneSoundManager.SoundStop("Instruments");
			}
		}

		protected override void EndDrag () {
			SetDragEnable(false);
			collider.enabled = false;
			
			EndAction();
			MoveTweenObjToPos(Vector2.zero, true);
		}

		private void CompleteShading() {
			// Finishes only when no shading parts remain for this instrument.
			if(GameObject.FindObjectOfType<GameController>().GetShadingPartsCount(_instrument) == 0) {
				MoveTweenObjToPos(Vector2.zero, true);
				
				EndDrag();
				SceneSoundManager.SoundStop("Instruments");
			}
		}
	}
}
