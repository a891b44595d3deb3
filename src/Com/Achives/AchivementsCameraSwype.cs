/*
 * Opens the achievements screen with swiping active, logs the opening, then resets the room to the
 * origin and after half a second eases it along x to the scroll border.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
	/// <summary>
	/// Achivements camera swype.
	/// </summary>
	public class AchivementsCameraSwype : AbstractCameraSwype 
	{
		[SerializeField]
		public Color color;

		protected override void Start ()
		{
			_isSwypeActive = true;
			StatisticEvents.LogEvent(StatisticEvents.StatisticEvent.StartAchiveScreen);
			_roomTransform.position = Vector3.zero;
			iTween.MoveTo(_roomTransform.gameObject, iTween.Hash(
				"x", _scrolBorderX,
				"time", 2f,
				"delay", 0.5f,
				"easetype", iTween.EaseType.easeOutBack
				));
		}
	}
}
