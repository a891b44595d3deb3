/*
 * Abstract shading part whose repair ends by setting its sprites to a target alpha. Subclasses
 * implement ShadingStep and call CompliteShading when done, passing SpriteState_Full or
 * SpriteState_Fade.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Com.Game
{
	public abstract class BrokenPart_SimpleShading : BrokenPart_Simple
	{
		protected const float SpriteState_Full = 1.0f;
		protected const float SpriteState_Fade = 0.0f;
		protected float _currentSpiteAlpha = 0f;
		[ SerializeField]
		protected float _fadeOutTime = 2f;



		protected override void SetPartType ()
		{
			_partType = Enums.BrokenPartType.ShadingPart;
		}

		public void FadeStep(Action callBack)
		{
			ShadingStep(callBack);
		}

		protected virtual void ShadingStep(Action callBack)
		{
		}


		protected void CompliteShading(float targetAlpha, Action callBack){

			SetSpritesAlpha(targetAlpha);
			_gameController.InstrumentAction (this);
			_gameController.PartRepaired(this);
			SceneSoundManager.SoundPlayNext ("Papus_Right");
			PartRepairComplete();
			Deactivate();
			// This is invoked after deactivation with no null check, so callBack must not be null.
			callBack ();
		}

		protected void SetSpritesAlpha(float alpha)
		{						
			// Hands _sprites to the inherited tween list before the alpha is stored and passed to
			// UpdateSpriteColor.
			_TweenAlphaSprites = _sprites;
			_currentSpiteAlpha = alpha;
			UpdateSpriteColor(_currentSpiteAlpha);						
		}
	}
}
