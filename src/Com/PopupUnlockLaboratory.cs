/*
 * Shows progress toward unlocking the laboratory and unlocks it once enough items are repaired.
 * The progress and remaining count last shown are kept in PlayerPrefs, so each opening animates
 * from those values to the current ones. After a 1.5 s pause the bar and count tween over 1 s and
 * the new values are stored. When the progress tween ends, or when nothing changed, the repaired
 * total is checked; a success plays the lock animation and unlocks the current room.
 */
using System.Collections;
using Assets.Scripts.Com;
using Assets.Scripts.Com.Scenes;
using Assets.Scripts.Com.Services;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class PopupUnlockLaboratory : MonoBehaviour
    {
        private const string CachedRepairedCountPrefs = "CachedRepairedCount";
        private const string CachedRepairedProgressPrefs = "CachedRepairedProgress";
        /// <summary>
        /// Repairs needed. The label shows this minus GlobalConsts.CountRepairedToUnlockLaboratory.
        /// </summary>
        private const int RepairedCountToUnlock = 50;

        #region Public Variables

        [SerializeField] private tk2dUIProgressBar _progressBar;

        [SerializeField] private tk2dTextMesh _progressText;

        [SerializeField] private tk2dSprite _lockSprite;

        #endregion

        #region Private Variables

        private LocalizationObject _cachedLocalizationObject;

        #endregion

        private int CachedRepairedCount
        {
            // Defaults to 50, the full remaining count, before anything has been stored.
            get { return PlayerPrefs.GetInt(CachedRepairedCountPrefs, RepairedCountToUnlock); }
            set { PlayerPrefs.SetInt(CachedRepairedCountPrefs, value); }
        }

        private float CachedRepairedProgress
        {
			get { return PlayerPrefs.GetFloat(CachedRepairedProgressPrefs, 0f); }
            set { PlayerPrefs.SetFloat(CachedRepairedProgressPrefs, value); }
        }


        /// <summary>
        /// Last integer written to the label; -1 makes the first SetText always write.
        /// </summary>
        private int cachedCount = -1;

        #region Mono Behaviour

        IEnumerator Start()
        {
            _cachedLocalizationObject =
                LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.PopupNeedUnlockRoom);

            _progressText.scale = new Vector3(_cachedLocalizationObject.FontScale, _cachedLocalizationObject.FontScale, 1);
            _progressText.font = LocalizationManager.CurrentFont;

            _progressBar.Value = CachedRepairedProgress;
            SetText(CachedRepairedCount);

            yield return new WaitForSeconds(1.5f);

            // Equal progress skips the animation and checks the unlock at once.
            if (CachedRepairedProgress != GlobalConsts.UnlockLaboratoryProgress)
            {
                // Both tweens last 1 s, but only the progress tween runs the unlock check when it
                // finishes.
                LeanTween.value(gameObject, CachedRepairedProgress, GlobalConsts.UnlockLaboratoryProgress, 1)
                    .setOnUpdate(value =>
                    {
                        _progressBar.Value = value;
                    })
                    .setOnComplete(CheckRoomUnlock);

                LeanTween.value(gameObject, CachedRepairedCount, GetNeededRepairingCount(), 1)
                    .setOnUpdate(value =>
                    {
                        SetText(value);
                    });

                // Saved as soon as the tweens start, not when they end, so closing the popup
                // mid-animation still stores the new values.
                CachedRepairedProgress = GlobalConsts.UnlockLaboratoryProgress;
                CachedRepairedCount = GetNeededRepairingCount();
            }
            else CheckRoomUnlock();
        }

        /// <summary>
        /// Truncates the tweened float, e.g. 12.7 shows 12, and rewrites the label only when that
        /// integer changes, not on every tween update.
        /// </summary>
        void SetText(float count)
        {
            int intCount = (int) count;

            if (cachedCount != intCount)
            {
                cachedCount = intCount;
                _progressText.text = string.Format(_cachedLocalizationObject.Text, cachedCount.ToString());
            }
        }

        int GetNeededRepairingCount()
        {
            // E.g. 42 repaired gives 8, and 60 gives -10, clamped to 0; a negative count can't
            // push it above 50.
            return Mathf.Clamp(RepairedCountToUnlock - GlobalConsts.CountRepairedToUnlockLaboratory, 0, RepairedCountToUnlock);
        }

        void CheckRoomUnlock()
        {
            // Unlocks from 50 repaired on.
            if (GlobalConsts.CountRepairedToUnlockLaboratory >= RepairedCountToUnlock)
            {
                StartCoroutine(UnlockRoomAnim());
            }
        }

        /// <summary>
        /// Waits 0.5 s, scales the lock sprite to 3x over 0.5 s while setting its alpha, then
        /// unlocks the room 1 s later.
        /// </summary>
        IEnumerator UnlockRoomAnim()
        {
            yield return new WaitForSeconds(0.5f);

            LeanTween.scale(_lockSprite.gameObject, new Vector3(3f, 3f, 1f), 0.5f);
            _lockSprite.SetAlpha(0.5f, 0f);

            yield return new WaitForSeconds(1f);

            RoomSceneController.UnlockCurrentRoom();
        }
        #endregion


    } 
}
