/*
 * Showing the load effect plays the doors_closed clip on _doors, and hiding it plays doors_opened.
 */
using UnityEngine;

namespace Assets.Scripts.Com.GUI
{
	public class LevelLoadEffectDoors : AbstractLevelLoadEffect
	{
		private const string DoorsOpened = "doors_opened";
		private const string DoorsClosed = "doors_closed"; 

		[SerializeField]
		private Transform _doors;

		protected override void Show()
		{
			_doors.animation.Play(DoorsClosed);
		}

		protected override void Hide ()
		{
			_doors.animation.Play(DoorsOpened);
		}
	}
}
