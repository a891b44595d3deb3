/*
 * Fades its sprites out: alpha starts at 1, and each ShadingStep lowers it by
 * deltaTime/_fadeOutTime, ending shading at 0 once it reaches zero.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class BrokenPart_SimpleShadingGrim : BrokenPart_SimpleShading
	{
		#region OVERRIDE

		protected override void Awake()
		{
            base.Awake();
			
			_currentSpiteAlpha = 1f;
		}

		protected override void ShadingStep(Action callBack)
		{
			_currentSpiteAlpha -= Time.deltaTime / _fadeOutTime;
			if (_currentSpiteAlpha <= 0)
			{
                CompliteShading(0, callBack);
			}
			else 
			{
				SetSpritesAlpha (_currentSpiteAlpha);
			}
		}

		#endregion
	}
}
