/*
 * Drives a trash basket's active state, keeping the animator's IsActive flag and the collider's
 * enabled state in step.
 */
namespace Assets.Scripts.Com.Game
{
    #region using directives

    using UnityEngine;

    #endregion

    public class TrashBasket_controller : MonoBehaviour
    {
        #region Instance and Static variables

        private const string BasketAnimatorState = "IsActive";

        [SerializeField]
        private Animator _animator;

        #endregion

        #region Methods

        /// <summary>
        /// Starts inactive, so the basket can neither animate as active nor be hit until
        /// SetState(true) is called.
        /// </summary>
        private void Awake()
        {
            this.SetState(false);
        }

        public void SetState(bool state)
        {
            this._animator.SetBool(BasketAnimatorState, state);
            this.collider.enabled = state;
        }

        #endregion
    }
}
