/*
 * Fades its sprites in: alpha starts at 0, rises by deltaTime/_fadeOutTime on each step, and
 * shading ends through CompliteShading at 1.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
	public class BrokenPart_SimpleShadingFoam : BrokenPart_SimpleShading
	{
		#region OVERRIDE

		protected override void Awake()
		{
            base.Awake();
			
			_currentSpiteAlpha = 0f;
		}

		protected override void ShadingStep(Action callBack)
		{
			_currentSpiteAlpha += Time.deltaTime / _fadeOutTime;
			if (_currentSpiteAlpha >= 1f)
			{
				CompliteShading(1f, callBack);
			}
			else 
			{
				SetSpritesAlpha (_currentSpiteAlpha);
			}
		}

		#endregion
	}
}
