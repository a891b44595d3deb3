/*
 * Shows one sprite id picked at random from an inspector-set list on the tk2dSprite of this same
 * object.
 */
namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;

    #endregion

    public class SetRandomSpriteFromList : MonoBehaviour
    {
        #region Instance variables

        protected tk2dSprite _sprite;

        [SerializeField]
        private List<int> _spitesIds = new List<int>();

        #endregion

        #region Methods

        private void Start()
        {
            this._sprite = this.GetComponent<tk2dSprite>();
            // The upper bound is exclusive, so every list entry can be picked; an empty list gives
            // index 0 and the lookup throws.
            int ind = Random.Range(0, this._spitesIds.Count);
            _sprite.SetSprite(_spitesIds[ind]);
        }

        #endregion
    }
}
