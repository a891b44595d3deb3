/*
 * Starts every background layer moving at one shared speed when the home scene begins; each layer
 * then loops on its own.
 */
namespace Assets.Scripts.Com.HomeScene
{
    #region using directives

    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class HomeSceneBackAnimController : MonoBehaviour
    {
        #region Instance variables

        [SerializeField]
        private List<HomeSceneBackAnimLayer> _layers;

        [SerializeField]
        private float _speed = 10f;

        #endregion

        #region Methods

        private void Start()
        {
            // Each layer has filled its sprite list in Awake, which runs before this Start.
            this._layers.ForEach(a => a.StartMove(this._speed));
        }

        #endregion
    }
}
