/*
 * New part that forwards drag start and end to a child BrokenPart_PanelPart found at Start, and
 * enables its collider after a 0.1 s delay.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game {
	public class Instrument_NewPartSubstitution : Instrument_NewPart {
		private BrokenPart_PanelPart _cachedPanelPart;

		protected override void Start() {
			base.Start();
			
			_cachedPanelPart = GetComponentInChildren<BrokenPart_PanelPart>();
			SetColliderEnabledDelay(0.1f);
		}

		protected override void NewPartStartDragEvent() {
			_cachedPanelPart.StartDrag();
		}

		protected override void NewPartEndDragEvent() {
			_cachedPanelPart.EndDrag();
		}
	}
}
