/*
 * Scrolls a background layer downward forever. StartMove stores the speed, randomizes the pictures
 * and starts a linear iTween move to y -15; when it completes, RestartMove jumps the layer back to
 * local y 21.08, picks new pictures and moves again.
 */
namespace Assets.Scripts.Com.HomeScene
{
    #region using directives

    using System.Collections.Generic;
    using System.Linq;

    using UnityEngine;

    #endregion

    public class HomeSceneBackAnimLayer : MonoBehaviour
    {
        #region Instance and Static variables

        private List<tk2dSprite> _pics;

        private float _speed;

        private float _topYPos = 21.08f;

        #endregion

        #region Methods

        private void Awake()
        {
            // Sprites whose id is 0 are left out, so they are never swapped.
            this._pics = this.GetComponentsInChildren<tk2dSprite>().Where(a => a.spriteId != 0).ToList();
        }

        public void StartMove(float speed)
        {
            this._speed = speed;
            this.RandomizePics();
            this.Move();
        }

        private void RandomizePics()
        {
            // The upper bound is exclusive, so each picture gets an id from 1 to 27.
            this._pics.ForEach(a => a.SetSprite(Random.Range(1, 28)));
        }

        private void Move()
        {
            iTween.MoveTo(
                this.gameObject,
                iTween.Hash("y", -15f, "speed", this._speed, "easetype", iTween.EaseType.linear, "oncomplete", "RestartMove"));
        }

        private void RestartMove()
        {
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this._topYPos, this.transform.localPosition.z);
            this.RandomizePics();
            this.Move();
        }

        #endregion
    }
}
