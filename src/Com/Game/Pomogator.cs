/*
 * A button whose press fires the Play trigger on the Animator of its own GameObject, cached in
 * Awake after the base setup.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class Pomogator : Button
    {
        private const string PlayAnimTriggerName = "Play";

        private Animator _animator;

        
        protected override void Awake()
        {
            base.Awake();
            _animator = GetComponent<Animator>();
        }

        protected override void ButtonPressed()
        {
            _animator.SetTrigger(PlayAnimTriggerName);
        }
    }
}
