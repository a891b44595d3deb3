/*
 * Plays a camera-flash effect for the end-game item animation. StartAnim runs a coroutine that
 * shows the cover and waits half a second. It then grows the flash object to 2.5 scale over 0.7 s
 * while its alpha rises from 0 to 1 in 0.2 s. After 0.3 s the alpha falls back to 0.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class EndGameCameraAnimation : EndGameItemAnimation 
	{
		[SerializeField]
		private GameObject _flash;
		private tk2dSprite _flashSprite;

		#region EVENT FUNC

		private void Start()
		{
			// Cached so that UpdateColor can set the flash colour on each tween step.
			_flashSprite = _flash.GetComponent<tk2dSprite>();
		}
		#endregion


		#region OVERRIDE

		protected override void StartAnim()
		{
			StartCoroutine(FlashAnim());
		}

		#endregion

		#region HELPERS

		private IEnumerator FlashAnim()
		{
			ShowCover();

			yield return new WaitForSeconds(0.5f);

			iTween.ScaleTo (_flash, iTween.Hash("x", 2.5f,
				                                   "y", 2.5f,
				                                   "time", 0.7f,
				                                   "easetype", iTween.EaseType.linear));

			// The tween runs on _flash but sends its updates to this object, which holds
			// UpdateColor.
			iTween.ValueTo (_flash, iTween.Hash("from", 0f,
				                                    "to", 1f,
				                                    "time", 0.2f,
				                                    "easetype", iTween.EaseType.linear,
				                                    "onupdate", "UpdateColor",
				                                    "onupdatetarget", gameObject));
			yield return new WaitForSeconds(0.3f);

			iTween.ValueTo(_flash, iTween.Hash("from", 1f,
				                               "to", 0f,
				                               "time", 0.2f,
				                               "easetype", iTween.EaseType.linear,
				                               "onupdate", "UpdateColor",
				                               "onupdatetarget", gameObject));
		}

		private void UpdateColor(float alpha)
		{
			// Keeps the colour white, so only the alpha changes.
			_flashSprite.color = new Color (1, 1, 1, alpha);
		}

		#endregion
 	}

}
