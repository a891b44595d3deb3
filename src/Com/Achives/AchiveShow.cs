/*
 * Popup announcing a received achievement. Init must run first: it hides every sprite but the
 * large background, fills the label from localization, sets the medal for Rank2 to Rank4, reports
 * the achievement to AchiveDirectory and returns the animation name to play. Pressing the popup
 * fades the background, fires the animator's "Hide" trigger, then calls the close callback and
 * destroys the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
    public class AchiveShow : Button
    {
        private List<tk2dSprite> _achiveSprites;

        [SerializeField] private Color _showColor = new Color(1f, 1f, 1f, 1f);
        [SerializeField] private Color _hideColor = new Color(1f, 1f, 1f, 0f);

        /// <summary>
        /// The background fades in only to this half alpha, while the other sprites and the label
        /// go to _showColor.
        /// </summary>
        [SerializeField] private Color _showFonColor = new Color(1f, 1f, 1f, 0.5f);

        [SerializeField] private tk2dSprite _bigBG;
        [SerializeField] private tk2dTextMesh _label;
        private Action _onCloseAchiveEvent;

        public string Init(AchiveData achive, Action onCloseAchiveEvent)
        {
            var animPath = "AchiveRecived";
            // Only alpha drops to 0, so each sprite keeps its RGB for the later fade-in.
            _achiveSprites = GetComponentsInChildren<tk2dSprite>().ToList().Where(a => a != _bigBG).ToList();
            _achiveSprites.ForEach(
                a => { a.color = new Color(a.color.r, a.color.g, a.color.b, 0f); });

            _onCloseAchiveEvent = onCloseAchiveEvent;
            _label.text = LocalizationManager.GetLocalizationObjectByKey(achive.Key).Text;
            // Multiplies the label's current scale by the localization factor, so the prefab's
            // scale serves as the base.
            _label.scale = new Vector3(_label.scale.x * LocalizationManager.CurrentLocalization.FontScaleKoef,
                _label.scale.y * LocalizationManager.CurrentLocalization.FontScaleKoef, _label.scale.z);
            _label.font = LocalizationManager.CurrentFont;
            _label.Commit();
            
            // Looks up the medal by tag under this popup only: the one closing before it is still there.
            var medal = GetComponentsInChildren<Transform>().Select(a => a.gameObject).FirstOrDefault(a => a.CompareTag(AchiveDirectory.AchiveMedalTag));
            if (medal != null)
            {
                // Ranks none and Rank1 keep the plain "AchiveRecived" name and leave the medal
                // untouched.
                switch (AchiveDirectory.IsAchiveComplete(achive.Achive))
                {
                    case Enums.AchivesRanks.Rank2:
                        SetMedal(medal, AchiveDirectory.BronzeMedalSpriteID);
                        animPath = "AchiveRecivedBronze";
                        break;
                    case Enums.AchivesRanks.Rank3:
                        SetMedal(medal, AchiveDirectory.SilverMedalSpriteID);
                        animPath = "AchiveRecivedSilver";
                        break;
                    case Enums.AchivesRanks.Rank4:
                        SetMedal(medal, AchiveDirectory.GoldMedalSpriteID);
                        animPath = "AchiveRecivedGold";
                        break;
                }
            }
            AchiveDirectory.AchiveShowed(achive);
            return animPath;
        }

        private void SetMedal(GameObject medal, int spriteID)
        {
            medal.renderer.enabled = true;
            medal.GetComponent<tk2dSprite>().SetSprite(spriteID);
        }

        private void TweenAlphaShow()
        {
            // Fades in over 0.2 s: sprites and label go from fully transparent to _showColor, the
            // background only up to _showFonColor.
            StartCoroutine(CommonUtils.LerpSpriteColor(_achiveSprites, 0.2f, _hideColor, _showColor));
            StartCoroutine(CommonUtils.LerpSpriteColor(new List<tk2dSprite> { _bigBG }, 0.2f, _hideColor,
                _showFonColor));
            StartCoroutine(CommonUtils.LerpSpriteColor(new List<tk2dTextMesh> { _label }, 0.2f, _hideColor, _showColor));
        }

        protected override void ButtonPressed()
        {
            // The 0.34 s background fade matches the wait in DestoryAchiveWindow, so the popup is
            // destroyed as the fade ends.
            StartCoroutine(CommonUtils.LerpSpriteColor(new List<tk2dSprite> { _bigBG }, 0.34f,
                _showFonColor, _hideColor));
            GetComponent<Animator>().SetTrigger("Hide");
            StartCoroutine(DestoryAchiveWindow());
        }

        private IEnumerator DestoryAchiveWindow()
        {
            // The close callback runs before Destroy, while the popup still exists; a null
            // callback is skipped.
            yield return new WaitForSeconds(0.34f);
            if (_onCloseAchiveEvent != null)
            {
                _onCloseAchiveEvent();
            }
            Destroy(gameObject);
        }
    }
}
