/*
 * Shading part whose instrument depends on the controller's current game phase. In phase one it
 * uses _instrumentPhaseOne, and in every other phase the inherited _instrument; this holds for
 * requesting, matching and the help prefab alike. Only a phase-one action does anything: it
 * reports the action and the repair to the controller, passes each sprite its current color and
 * _color, and disables the collider.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class BrokenPart_ComboShading : BrokenPart_SimpleShadingGrim
	{
		[SerializeField]
		private Enums.Instruments _instrumentPhaseOne;
		[SerializeField]
		private Color _color;

		protected override void SetPartType ()
		{
			_partType = Enums.BrokenPartType.ShadingCompositPart;
		}
		
		protected override Enums.Instruments RequestInstrument(){
			Enums.GamePhase currentPhase = _gameController.GetCurrentGamePhase();
			switch (currentPhase) 
			{
			case Enums.GamePhase.one:
				return _instrumentPhaseOne;
			default:
				return _instrument;
			}
		}

		//возврвщает bool - совпадает ли инструмент с необходимым
		protected override bool Compare (Enums.Instruments instrument){
			Enums.GamePhase currentPhase = _gameController.GetCurrentGamePhase();
			switch (currentPhase) 
			{
			// Example: in phase one only _instrumentPhaseOne matches; in phase two the same tool
			// fails unless it also equals _instrument.
			case Enums.GamePhase.one:
				return _instrumentPhaseOne == instrument;
			default:
				return _instrument == instrument;
			}
		}

		protected override GameObject GetHelpInstrumentPrefab ()
		{
			Enums.GamePhase currentPhase = _gameController.GetCurrentGamePhase();
			switch (currentPhase) 
			{
			case Enums.GamePhase.one:
				return GameObject.FindObjectOfType<InstrumentController>().GetInstrumentHelpPrefab (_instrumentPhaseOne);
			default:
				return GameObject.FindObjectOfType<InstrumentController>().GetInstrumentHelpPrefab (_instrument);
			}
		}

		protected override void InstrumentAction (GameObject instrument)
		{
			Enums.GamePhase currentPhase = _gameController.GetCurrentGamePhase();
			// No branch exists for phases other than one, so an action in those phases is ignored.
			switch (currentPhase) 
			{
			case Enums.GamePhase.one:
				_gameController.InstrumentAction(this);
				//завершим действие
				_gameController.PartRepaired(this);
				_sprites.ForEach(a =>  a.ChangeColor(0.5f, a.color, _color));
				Deactivate();
				break;
			}

		}


	}
}
