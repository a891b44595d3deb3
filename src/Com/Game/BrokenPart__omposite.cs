/*
 * Three-phase part that is pulled out, swapped and fastened. In phase one, the matching instrument
 * fires the extract animation and an iTween move; when the move ends, CompliteExtraction makes the
 * part draggable and starts repeating touch hints. Dropping it over an object tagged Trash sends
 * it away and reports its removal; any other drop returns it to its start spot. Phase two is
 * matched by an integer id set through SetPhaseTwoInstrument, and SetStateTwo hides the
 * non-fastener sprites and re-arms the collider. Phase three attaches the part, reveals _onObjects
 * and pays the battery reward.
 */
using UnityEngine;
using Battery.Controllers;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Com.Game
{
	public class BrokenPart_Сomposite : AbstractBrokenPart
	{
		//получаем тригеры для класса Аниматор
		private const string StartExtractBrokenPartTrigger = "StartExtract";
		private const string ExtractedBrokenPartTrigger = "Extracted";
		private const string AttachedBrokenPartTrigger = "Attached";
		
		//тэги
		private const string TrashBasketTag = "Trash";
		private const string FastenersSpritesTag = "FastenersSprites";
	
		[SerializeField]
		protected GameObject _panelPrefab;
		
		/// <summary>
		/// Stays -1 until SetPhaseTwoInstrument assigns an id.
		/// </summary>
		[SerializeField]
		private int _phaseTwoInstrument = -1;
		
		//первая фаза -инструмент индитификатор
		[SerializeField]
		private Enums.Instruments _phaseOneInstrument;		
		//время анимации
		[SerializeField]
		private float _moveToTrashTime = 0.5f;
		//последняя фаза -инструмент индитификатор
		[SerializeField]
		private Enums.Instruments _phaseThreeInstrument;
		[SerializeField]
		private bool _isHelpNeeded = true;
		[SerializeField]
		private bool _isShakeOnStart;

		[SerializeField]
		private List<GameObject> _onObjects=new List<GameObject>();

		private BoxCollider _boxCollider;               //бокс для драг
		private Vector3 _boxColliderSize;
		private Animator _animator;

		[SerializeField]
		private List<tk2dSprite> _showedSprites;
		[SerializeField]
		private List<tk2dSprite> _hidedSprites;

		

		protected override void OnStart()
		{
			
			_boxCollider = GetComponent<BoxCollider>();
			// The original size is kept so the enlarged drag box can be restored when the part
			// lands in the trash.
			_boxColliderSize = _boxCollider.size;
			SetDragEnable(false);											
			_animator= GetComponentsInChildren<Animator>().FirstOrDefault();
			if (_isShakeOnStart) 
			{
				// Endless small local jitter, 0.02 on x and y per 1 s loop, which lasts until an
				// instrument action removes the iTween component.
				iTween.ShakePosition(this.gameObject,iTween.Hash("x",0.02f,"y",0.02f,"time",1f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));

			}
		}

		private void SetAnimatorTrigger(string triggerName)
		{

			//проверяем, есть ли аниматор
			if (_animator != null) 
			{			
				_animator.SetTrigger(triggerName);					
			}

		}


		protected override void SetPartType ()
		{
			_partType = Enums.BrokenPartType.CompositePart;
		}


		public override void CheckEnergyAccruement (){
			// A part with no phase-three instrument has nothing to fasten, so the reward and
			// deactivation happen here instead of in phase three.
			if(_phaseThreeInstrument == Enums.Instruments.none) 
			{
				PartRepairComplete();
				Deactivate();
				
			}
		}

		protected override void InstrumentAction (GameObject instrument)
		{
			// Removing any running iTween stops the start-up shake before the part is moved.
			if(GetComponent<iTween>() !=null)
			{
				 Destroy(GetComponent<iTween>());
			}	
			switch (_gameController.GetCurrentGamePhase ()) 
			{
				case Enums.GamePhase.one:
				_selfTransform.position = new Vector3(_selfTransform.position.x,_selfTransform.position.y,-10f);
				SetAnimatorTrigger(StartExtractBrokenPartTrigger);
				// After a 0.8 s delay and a 0.5 s move to (1.72, 0), iTween calls
				// CompliteExtraction by name on this object.
				iTween.MoveTo(this.gameObject, iTween.Hash("x", 1.72f,"y", 0f,"time",0.5f,"delay",0.8f,"oncomplete","CompliteExtraction"));
				_gameController.ExtractPartEvent(this);
				//завершим действие
				_gameController.InstrumentAction(this);

				break;
			
				case Enums.GamePhase.two:
				break;
				
				case Enums.GamePhase.three:
				collider.enabled = false;
				SceneSoundManager.SoundPlayNext("Papus_Right");
				SetAnimatorTrigger(AttachedBrokenPartTrigger);
				// _onObjects are switched on 0.2 s later, after the attach trigger has been set.
				Invoke("ShowOnObjects", 0.2f);
				_gameController.InstrumentAction(this);
				_gameController.PartRepaired(this);
				PartRepairComplete();
				Deactivate();
				break;
			}
		}
		


		// после вызова анимации, завершим действия
		private void CompliteExtraction()
		{			
			SetDragEnable(true);						
			SetStartPos(transform.localPosition);
			SetAnimatorTrigger(ExtractedBrokenPartTrigger);
			// The drag box grows by half, so 1×1×1 becomes 1.5×1.5×1.5; EndDrag restores the saved
			// size when the part reaches the trash.
			_boxCollider.size = _boxColliderSize*1.5f;
			// _showTimeDelay serves as both the first delay and the repeat interval.
			InvokeRepeating("ShowHelp", HelpTrashBasket._showTimeDelay, HelpTrashBasket._showTimeDelay);						
		}
		
		
		
		private void ShowHelp()
		{			
			// StartDrag clears this flag, so a repeat that is still pending shows nothing once
			// dragging has begun.
			if (_isHelpNeeded) 
			{				
				GameObject touchHelpInstance = Instantiate (HelpButton._touchHelpPrefab) as GameObject;
				touchHelpInstance.transform.position = this.transform.position;				
			}

		}
		

		//возврвщает bool - совпадает ли инструмент с необходимым
		protected override bool Compare (Enums.Instruments instrument){
			// Phase two and any other phase leave this false; phase two is matched by the int
			// overload instead.
			bool _return = false;
			switch (_gameController.GetCurrentGamePhase ()) 
			{			
				case Enums.GamePhase.one:
					_return = _phaseOneInstrument == instrument;
					break;
				
				case Enums.GamePhase.three:
					 _return = _phaseThreeInstrument == instrument;	
					break;
			}
			//если что-то пошло не так
			return _return;
		}

		protected override Enums.Instruments RequestInstrument(){
			switch (_gameController.GetCurrentGamePhase ()) {
			
			case Enums.GamePhase.one:
					return  _phaseOneInstrument;
			
				case Enums.GamePhase.three:
					return  _phaseThreeInstrument;
			
				default:
					return Enums.Instruments.none;
		
			}
	
		}

		protected override GameObject PanelPart (){
		
			return _panelPrefab;

		}

		protected override void SetPhaseTwoInstrumentID(int id)
		{
			_phaseTwoInstrument = id;
		}

		protected override int GetPhaseTwoInstrumentID (){return _phaseTwoInstrument;}

		protected override bool Compare (int instrument)
		{
			if (_phaseTwoInstrument == instrument) 
			{
				return true;
			}return false;
		}

		public void SetStateTwo()
		{
			// Sets alpha to 0 on every tk2dSprite on this object and its children except those
			// tagged FastenersSprites, keeping their RGB. It then recenters the part in its parent
			// and re-enables the collider.
			GetComponentsInChildren<tk2dSprite>().Where(a => a.CompareTag(FastenersSpritesTag)==false).ToList().ForEach(a=>a.color = new Color(a.color.r,a.color.g,a.color.b,0f));
			 
			this.transform.localPosition = Vector3.zero;
			collider.enabled = true;
		}
		protected override void StartDrag()
		{	
			base.StartDrag();
			CancelInvoke("ShowHelp");
			_isHelpNeeded = false;
		}
		
		protected override void EndDrag(){
			// The drop succeeds only if a ray cast along +z from the part's position first hits an
			// object tagged Trash.
			if(ChechTrashBasket())
			{
				_boxCollider.size = _boxColliderSize;
				SetDragEnable(false);
				// Moves the part to y = -30 over twice _moveToTrashTime, which is 1 s with the
				// default 0.5.
				iTween.MoveTo(this.gameObject, iTween.Hash("y", -30f, "time", _moveToTrashTime*2f,"easetype",iTween.EaseType.linear));
				collider.enabled = false;
				_gameController.RemovePartEvent(this);
				_gameController.PartRepaired(this);
				SceneSoundManager.SoundPlayNext("Papus_Right");
				SceneSoundManager.SoundPlay("ItemPartRemoved");
			}
			else if(GetDragAvalibal())
			{
				// Only a drop made while dragging is still allowed sends the part back; the hint
				// then restarts after 0.5 s and repeats every _showTimeDelay.
				GoToStartPos();
				InvokeRepeating("ShowHelp", 0.5f, HelpTrashBasket._showTimeDelay);
				_isHelpNeeded = true;
				SceneSoundManager.SoundPlayNext("Papus_Wrong");
			}
		}

		private bool ChechTrashBasket()
		{	
			RaycastHit hit;
			if(Physics.Raycast(_selfTransform.position, Vector3.forward, out hit) && hit.transform.CompareTag (TrashBasketTag))
			{
				return true;
			}
			return false;
		}

		protected override GameObject GetHelpInstrumentPrefab ()
		{
			switch (_gameController.GetCurrentGamePhase ()) 
			{
				case Enums.GamePhase.one:
					return GameObject.FindObjectOfType<InstrumentController>().GetInstrumentHelpPrefab(_phaseOneInstrument);
				
				case Enums.GamePhase.two:
					// In phase two the help object is the panel prefab itself rather than an
					// instrument.
					return _panelPrefab;
				
				case Enums.GamePhase.three:
					return GameObject.FindObjectOfType<InstrumentController>()
						.GetInstrumentHelpPrefab(_phaseThreeInstrument);
				
				default:
					return null;
				
			}

		
		}

		public void ShowShowedSprites()
		{
			// Fades _showedSprites in from transparent white to opaque while _hidedSprites go the
			// opposite way.
			StartCoroutine (CommonUtils.LerpSpriteColor (_showedSprites, 0.5f, new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0.2f));
			StartCoroutine (CommonUtils.LerpSpriteColor (_hidedSprites, 0.5f, new Color (1, 1, 1, 1), new Color (1, 1, 1, 0), 0.2f));
		}

		private void ShowOnObjects()
		{
			_onObjects.ForEach(a=>a.SetActive(true));
		}
	}
}
