/*
 * Base class for a draggable part that is repaired with instruments. Its public methods are fixed
 * wrappers that forward to protected virtual hooks, whose defaults mean "no instrument": false,
 * none, null or 0, until a subclass overrides them. The controller is handed in through
 * SetGameController and the part type is filled in by InitPartType. Subclass hooks read
 * _gameController, so it must be set before instruments are compared, requested or applied.
 */
using UnityEngine;
using System.Collections.Generic;
using Battery.Controllers;
namespace Assets.Scripts.Com.Game
{
	public abstract class AbstractBrokenPart : AbstractDragItem
	{
		
		[SerializeField]
		private List<Transform> _changeParent = new List<Transform> ();	

		protected Enums.BrokenPartType _partType;
		protected GameController _gameController;

		void Start(){
			// Moves each listed transform up to this object's parent, making it a sibling, before
			// the subclass OnStart hook runs.
			_changeParent.ForEach(a => a.parent = this.transform.parent);
			OnStart ();
		}
		protected virtual void OnStart(){}

		public void InitPartType ()
		{
			// Until this is called, _partType keeps the enum's default value, and GetPartType
			// returns that.
			SetPartType ();
		}

		public void SetGameController(GameController gameController )
		{
			_gameController = gameController;
		}

		public void Action (GameObject instrument)
		{	
			InstrumentAction (instrument);	
		}

		public bool CompareInstrument(Enums.Instruments instrument)
		{
			return Compare (instrument);
		}

		public bool CompareInstrument(int instrument)
		{
			return Compare (instrument);
		}

		public Enums.Instruments GetInstrument()
		{
			return RequestInstrument();
		}

		public Enums.BrokenPartType GetPartType()
		{
			return _partType;
		}

		public GameObject GetPanelPart()
		{
			return PanelPart ();
		}

		public void SetPhaseTwoInstrument(int id)
		{
			SetPhaseTwoInstrumentID (id);
		}

		public int GetPhaseTwoInstrument()
		{
			return GetPhaseTwoInstrumentID ();
		}

		public GameObject GetHelpInstrument()
		{
			return GetHelpInstrumentPrefab ();
		}

		protected virtual void SetPartType(){}
			
		protected virtual void InstrumentAction (GameObject instrument){}

		protected virtual void SetPhaseTwoInstrumentID(int id){}

		public virtual void CheckEnergyAccruement(){}
		//проверка инструмента
		protected virtual bool Compare (Enums.Instruments instrument) { return false; }
		protected virtual bool Compare (int instrument) { return false; }

		protected virtual Enums.Instruments RequestInstrument(){
			return Enums.Instruments.none;
		}
		protected virtual GameObject PanelPart(){
			return null;
		}
		protected virtual int GetPhaseTwoInstrumentID (){return 0;}

		protected virtual GameObject GetHelpInstrumentPrefab(){return null;}

		protected void Deactivate()
		{
			// Only the collider is turned off; the sprites and the transform are left as they are.
			collider.enabled = false;
		}

		public Vector3 GetPosition()
		{
			return transform.position;
		}

		protected void PartRepairComplete()
		{
			// The repair reward adds 2 to the battery at the part's world position, through the
			// BatteryController singleton.
			BatteryController batteryController = SingletonMonoBehaviour<BatteryController>.Instance;
			batteryController.AddBattery(2, transform.position, "BatteryEndofPath");
		}
	}
}
