/*
 * Reacts to a button action on an interactive room object by firing the "Play" animator trigger,
 * playing an optional sound, and counting an achievement when an InteractiveObject_Achiver sits on
 * the same object. The Animator is looked up once in Awake, so StartAnim skips the animation on
 * objects that have no Animator.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Assets.Scripts.Com.Rooms
{
    public class InteractiveObject : Button
    {
        protected const string AnimatorTriggerName = "Play";
        protected Animator _animator;

        /// <summary>
        /// -1 means the object plays no sound; any other value is passed as the sound ID in the
        /// "Interactive" group.
        /// </summary>
        [SerializeField] private int _soundId = -1;

        protected override void Awake()
        {
            base.Awake();

            _animator = GetComponent<Animator>();
        }

        protected override void ButtonPressed()
        {

        }

        protected override void ButtonAction()
        {
            StartAnim();
            PlaySound();

            InteractiveObject_Achiver achiver = GetComponent<InteractiveObject_Achiver>();
            if (achiver != null)
            {
                achiver.AchiveEvent();
            }
        }

        protected virtual void StartAnim()
        {
            if (_animator != null)
            {
                AnimatorPlay();
            }
            else
            {
            }
        }

        protected void PlaySound()
        {
            if (_soundId != -1)
                SceneSoundManager.SoundPlayWithID("Interactive", _soundId);
        }

        protected void AnimatorPlay()
        {
            _animator.SetTrigger(AnimatorTriggerName);
        }

    }
}
