/*
 * Makes an intact part draggable from Awake and shows its panel object until a drag starts, then
 * its drag object. EndDrag is empty, so the drag object stays shown after the drop.
 */
using UnityEngine;


namespace Assets.Scripts.Com.Game
{
	/// <summary>
	/// 고장이 안난 것에 대한 컴포넌트.
	/// </summary>
	public class NotBrokenPart : AbstractDragItem
	{
		[SerializeField]
		private GameObject _panelGO;

		[SerializeField]
		private GameObject _dragGO;

		protected override void Awake()
		{
			base.Awake();

			SetDragEnable(true);

			SetConditionDrag(false);
		}

		protected override void StartDrag()
		{
			SetConditionDrag(true);
		}

		protected override void EndDrag()
		{
		}

		private void SetConditionDrag(bool state)
		{
			_panelGO.SetActive(!state);
			_dragGO.SetActive(state);
		}
	}
}
