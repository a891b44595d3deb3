/*
 * Hides a random subset of panel button renderers once at start, so each washing machine panel
 * looks different.
 */
namespace Assets.Scripts.Game
{
    #region using directives

    using Assets.Scripts.Com;

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class WashingMachine_panelButton : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        private List<Renderer> _sprites;

        #endregion

        #region Methods

        private void Start()
        {
            // The upper bound is exclusive, so 2 to 4 renderers are hidden; each is removed from
            // the list, so none is picked twice.
            int count = Random.Range(2, 5);
            for (int i = 1; i <= count; i++)
            {
                var sprite = this._sprites.RemoveRandomItem();
                sprite.renderer.enabled = false;
            }
        }

        #endregion
    }
}
