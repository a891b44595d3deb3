using UnityEngine;

namespace Assets.Scripts.Com
{
	/// <summary>
	/// tk2dUIItem is required because the base class reads it in Awake; without it no touch events
	/// arrive.
	/// </summary>
	[RequireComponent(typeof(tk2dUIItem))]
	[RequireComponent(typeof(BoxCollider))]
	public class Button : AbstarctToucheObject
	{
		/// <summary>
		/// When button pressed by user on touch screen.
		/// </summary>
		protected override void ButtonPressed()
		{
		}
		
		/// <summary>
		/// When button action by user on touch screen.
		/// </summary>
		protected override void ButtonAction()
		{
		}
	}
}
