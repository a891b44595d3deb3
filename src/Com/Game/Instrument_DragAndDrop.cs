/*
 * Pairs a broken part with a focus time that starts at zero. It also declares an instrument whose
 * drag callbacks do nothing, so dragging it triggers no action of its own.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Scripts.Com.Game
{
	#region "public class InstrumentFocusTimeData"
	public class InstrumentFocusTimeData
	{
		public AbstractBrokenPart BrokenPart;
		public float FocusTime;

		public InstrumentFocusTimeData(AbstractBrokenPart brokenPart)
		{
			BrokenPart = brokenPart;
			FocusTime = 0;
		}
	}
	#endregion

	/// 기구 : 드래그앤드랍
	public class Instrument_DragAndDrop : Instrument
	{
		public Instrument_DragAndDrop() : base() { }

		protected override void OnDragInstrumentAction( List<AbstractBrokenPart> brokenParts )
		{
			// do nothing
		}

		override protected void EndDrag()
		{
			// do nothing
		}
	}
}
