/*
 * Flips the global sound state on each press and keeps the tk2d sprite in step with it; ShowHide
 * only fires the animator's Switch trigger.
 */
using UnityEngine;

namespace Assets.Scripts.Com.HomeScene
{
    public class OptionsSoundButton : Button
    {
        private const string AnimatorTriggerName = "Switch";

        private const int OffSoundButtonSpriteID = 1;
        private const int OnSoundButtonSpriteID = 17;

        private Animator _animator;
        [SerializeField]
        private tk2dSprite _sprite;
        
        protected override void Awake()
        {
            // base.Awake runs first so the Button base is set up before the sprite is synced to
            // the stored sound state.
            base.Awake();

            _animator = GetComponent<Animator>();
            
            UpdateButtonSprite();
        }
        
        public void ShowHide()
        {
            _animator.SetTrigger(AnimatorTriggerName);
        }

        protected override void ButtonAction()
        {
            GlobalConsts.SoundState = !GlobalConsts.SoundState;
            
            UpdateButtonSprite();
        }

        private void UpdateButtonSprite()
        {
            // While sound is on, the sprite with ID 1 (the constant named for off) is shown;
            // otherwise ID 17 is shown.
            if (GlobalConsts.SoundState)
            {
                _sprite.SetSprite(OffSoundButtonSpriteID);
            }
            else
            {
                _sprite.SetSprite(OnSoundButtonSpriteID);
            }
        }
    }
}
