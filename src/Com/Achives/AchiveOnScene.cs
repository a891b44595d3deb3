/*
 * Shows one achievement entry on a scene. Awake gathers the child sprites, gives them the
 * not-received color and finds the tagged medal. Start reads the achievement's rank from
 * AchiveDirectory and dresses the entry for it: from Rank1 up the sprites turn white, and Rank2 to
 * Rank4 also show a bronze, silver or gold medal. The requirement label shows how many more counts
 * the next rank needs, the name label gets its localized text and scale, and both labels are
 * committed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Com.Services.Localization;
using UnityEngine;

namespace Assets.Scripts.Com.Achives
{
    public class AchiveOnScene : MonoBehaviour
    {
        private const string LabelsBlockName = "labelsBlock";

        #region Configurable fields
        [SerializeField] private Enums.Achives _achive;
        [SerializeField] private tk2dTextMesh _labelAchiveName;
        [SerializeField] private tk2dTextMesh _labelAchiveRequirement;
        /// <summary>
        /// When true, an entry with no rank yet hides its requirement label instead of showing the
        /// first rank's goal.
        /// </summary>
        [SerializeField] private bool _isDisableAchiveRequirementLabelOnRank0;
        [SerializeField] private Collider _catroonButton;
        #endregion
        
        private Color _recievedAchiveColor = new Color(1f, 1f, 1f, 1f);
        private Color _notRecievedAchiveColor = new Color(0.3867f, 0.2383f, 0.0977f, 1f);
        private tk2dSprite _medal;
        private List<tk2dSprite> _sprites;

        private void Awake()
        {
            // Every child tk2dSprite except the one named "bg" takes the rank tint, so the
            // background keeps its own color; Awake runs before Start, so sprites begin in the
            // not-received tint and Start brightens them only if a rank exists.
            _sprites = GetComponentsInChildren<tk2dSprite>().Where(a => a.name != "bg").ToList();
            SetSpritesColor(_notRecievedAchiveColor);

            // The medal is found by tag among all children; when none is tagged, SetMedal does
            // nothing.
            var medal = GetComponentsInChildren<Transform>().FirstOrDefault(a => a.CompareTag(AchiveDirectory.AchiveMedalTag));
            
            if (medal != null)
                _medal = medal.GetComponent<tk2dSprite>();
        }

        private void Start()
        {
            _labelAchiveName.font = LocalizationManager.CurrentFont;
            _labelAchiveRequirement.font = LocalizationManager.CurrentFont;

            var achiveData = AchiveDirectory.FindAchiveViaEnum(_achive);
            
            if (_labelAchiveName != null)
            {
                var localeObject = LocalizationManager.GetLocalizationObjectByKey(achiveData.Key);
                var achiveName = localeObject.Text;
                // Line breaks in the localized name become spaces so the name stays on one line.
                _labelAchiveName.text = achiveName.Replace("\n", " ");
                // Label scale is the entry's own FontScale times the current localization's factor
                // on x and y, with z kept at 1.
                _labelAchiveName.scale = new Vector3(localeObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, localeObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, 1f);
            }

            // With the flag set and no rank, the renderer is hidden here, and the none case below
            // skips the text too, so the label stays hidden.
            if (_isDisableAchiveRequirementLabelOnRank0 && AchiveDirectory.IsAchiveComplete(_achive) == Enums.AchivesRanks.none)
            {
                _labelAchiveRequirement.renderer.enabled = false;
            }
            switch (AchiveDirectory.IsAchiveComplete(_achive))
            {

                case Enums.AchivesRanks.none:
                    if (!_isDisableAchiveRequirementLabelOnRank0)
                    {
                        // Shows what is still missing for the first rank: with AchiveRank1 at 10
                        // and a counter of 7, the label receives "3".
                        SetAchiveRequirementLabel(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AchiveRequirementRank1), (achiveData.RequiredCount.AchiveRank1 - AchiveDirectory.GetAchiveCounter(achiveData)).ToString());
                    }
                    break;
                case Enums.AchivesRanks.Rank1:
                    SetSpritesColor(_recievedAchiveColor);
                    // 999999 or more (AchiveDirectory also writes 9999999) marks that there is no second
                    // rank, in which case the label is left as it is.
                    if (achiveData.RequiredCount.AchiveRank2 < 999999)
                    {
                        SetAchiveRequirementLabel(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AchiveRequirementRank2), (achiveData.RequiredCount.AchiveRank2 - AchiveDirectory.GetAchiveCounter(achiveData)).ToString());
                    }
                    break;
                // Rank2 and Rank3 show the medal for the rank reached and point the label at the
                // next rank; Rank4 is the last, so its label is hidden.
                case Enums.AchivesRanks.Rank2:
                    SetSpritesColor(_recievedAchiveColor);
                    SetMedal(AchiveDirectory.BronzeMedalSpriteID);
                    SetAchiveRequirementLabel(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AchiveRequirementRank3), (achiveData.RequiredCount.AchiveRank3 - AchiveDirectory.GetAchiveCounter(achiveData)).ToString());
                    break;
                case Enums.AchivesRanks.Rank3:
                    SetSpritesColor(_recievedAchiveColor);
                    SetMedal(AchiveDirectory.SilverMedalSpriteID);
                    SetAchiveRequirementLabel(LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.AchiveRequirementRank4), (achiveData.RequiredCount.AchiveRank4 - AchiveDirectory.GetAchiveCounter(achiveData)).ToString());
                    break;
                case Enums.AchivesRanks.Rank4:
                    SetSpritesColor(_recievedAchiveColor);
                    SetMedal(AchiveDirectory.GoldMedalSpriteID);
                    _labelAchiveRequirement.renderer.enabled = false;
                    break;
            }

            if (_catroonButton != null)
            {
                // The cartoon button's collider only works once at least Rank1 has been reached.
                _catroonButton.enabled = !(AchiveDirectory.IsAchiveComplete(_achive) == Enums.AchivesRanks.none);
            }
           
            _labelAchiveName.Commit();
            _labelAchiveRequirement.Commit();

        }

        /// <summary>
        /// neededCount fills placeholder {0} of the localized text, and the scale follows the same
        /// FontScale rule as the name label; without a label nothing happens.
        /// </summary>
        private void SetAchiveRequirementLabel(LocalizationObject localeObject, string neededCount)
        {
            if (_labelAchiveRequirement != null)
            {
                _labelAchiveRequirement.text = String.Format(localeObject.Text, neededCount);
                _labelAchiveRequirement.scale = new Vector3(localeObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, localeObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, 1f);
            }
        }

        private void SetMedal(int spriteID)
        {
            if (_medal != null)
            {
                _medal.renderer.enabled = true;
                _medal.GetComponent<tk2dSprite>().SetSprite(spriteID);
            }
        }

        /// <summary>
        /// Applies one color to every sprite gathered in Awake, so Awake must have run first.
        /// </summary>
        private void SetSpritesColor(Color newColor)
        {
            _sprites.ForEach(a => { a.color = newColor; });
        }
    }
}
