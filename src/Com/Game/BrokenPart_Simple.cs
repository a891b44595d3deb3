/*
 * Part repaired by one serialized instrument in every phase: matching, the requested instrument
 * and the help prefab all come from _instrument.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Assets.Scripts.Com.Game
{
	public class BrokenPart_Simple : AbstractBrokenPart
	{
		[SerializeField]
		protected Enums.Instruments _instrument;
		[SerializeField ]
		protected List<tk2dSprite> _sprites;
	
		protected override void SetPartType ()
		{
			_partType = Enums.BrokenPartType.SimpleShowHidePart;
		}								
		// возврвщает bool - совпадает ли инструмент с необходимым
		protected override bool Compare (Enums.Instruments instrument){
			
			return _instrument == instrument;
		}

		protected override Enums.Instruments RequestInstrument(){

			return _instrument;

		}

		protected override GameObject GetHelpInstrumentPrefab ()
		{
			return GameObject.FindObjectOfType<InstrumentController>().GetInstrumentHelpPrefab(this._instrument);
		}

		protected virtual void CompleteInstrumentAction ()
		{
			// The controller hears of the repair first, then the battery reward is paid, and last
			// the collider is turned off.
			_gameController.PartRepaired(this);
			PartRepairComplete();
			Deactivate();
		}
	}
}
