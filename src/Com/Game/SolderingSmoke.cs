/*
 * Spawns smoke trails at the soldering sting and fades the sting's sprite in and out. StartSmoke
 * first fades the sting sprite from alpha 0 to 1 unless it is already shown, then sends one trail
 * per configured path. HideSoldersting runs the reverse fade. The flag shared by these two keeps a
 * repeated call from restarting the same fade.
 */
namespace Assets.Scripts.Com.Game
{
    #region using directives

    using System;
    using System.Collections.Generic;

    using UnityEngine;

    #endregion

    public class SolderingSmoke : MonoBehaviour
    {
        #region Instance and Static variables

        [SerializeField]
        private GameObject _smokeTrailPrefab;

        [SerializeField]
        private Transform _solderingSting;

        [SerializeField]
        private List<SolderingSmokePath> _trailPaths;

        /// <summary>
        /// True once StartSmoke has run the fade to alpha 1; HideSoldersting only fades back while
        /// it is true, then clears it.
        /// </summary>
        private bool _isHideAvalibale;

        private readonly List<tk2dSprite> _tweenAlphaSprites = new List<tk2dSprite>();

        #endregion

        #region Methods

        private void Start()
        {
            tk2dSprite sprite = this._solderingSting.GetComponent<tk2dSprite>();
            this._tweenAlphaSprites.Add(sprite);
        }

        private void StartSmoke()
        {
            if (!this._isHideAvalibale)
            {
                this._isHideAvalibale = true;
                this.StartCoroutine(
                    CommonUtils.LerpSpriteColor(this._tweenAlphaSprites, 0.1f, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), 0f));
            }

            // Each trail starts at the sting, follows its path linearly over 0.7 seconds, and
            // iTween then calls DestroySmokeTrail by name on this object with the trail as its
            // parameter.
            foreach (SolderingSmokePath solderingSmokePath in this._trailPaths)
            {
                var smokeTrail = Instantiate(this._smokeTrailPrefab) as GameObject;
                smokeTrail.transform.position = this._solderingSting.position;
                iTween.MoveTo(
                    smokeTrail,
                    iTween.Hash(
                        "path",
                        solderingSmokePath.Path,
                        "time",
                        0.7f,
                        "easetype",
                        iTween.EaseType.linear,
                        "oncomplete",
                        "DestroySmokeTrail",
                        "oncompletetarget",
                        this.gameObject,
                        "oncompleteparams",
                        smokeTrail));
            }
        }

        private void HideSoldersting()
        {
            if (this._isHideAvalibale)
            {
                this._isHideAvalibale = false;
                this.StartCoroutine(
                    CommonUtils.LerpSpriteColor(this._tweenAlphaSprites, 0.1f, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 0f));
            }
        }

        /// <summary>
        /// Destroys the trail half a second after its move ends, so each trail lives about 1.2
        /// seconds.
        /// </summary>
        private void DestroySmokeTrail(GameObject smokeTrail)
        {
            Destroy(smokeTrail, 0.5f);
        }

        #endregion
    }

    /// <summary>
    /// One list of waypoints for a single smoke trail to follow.
    /// </summary>
    [Serializable]
    public class SolderingSmokePath
    {
        #region Instance variables

        public Transform[] Path;

        #endregion
    }
}
