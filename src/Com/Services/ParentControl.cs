/*
 * Concrete parent control that builds its labels from three localization entries. It places and
 * scales the title from the title entry and writes each new question into the question label.
 * GetLabels returns null until Init has run.
 */
using UnityEngine;
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Services {
    /// <summary>
    /// Конкретная реализация родительского контроля
    /// </summary>
    public class ParentControl : AbstractParentControl {
        [SerializeField]
        private tk2dTextMesh _titleLabel;
        [SerializeField]
        private tk2dTextMesh _questionLabel;

        // Объект со всеми натройками
        ParentControlLabels _labels;

        protected override void Init() {
            _labels = new ParentControlLabels(
                LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.ParentControlTitle),
                LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.ParentControlQuestion),
                LocalizationManager.GetLocalizationObjectByKey(LocalizationKey.ParentControlQuestionWrong)
            );

            // Only x and y come from the localization entry; the label keeps its own z depth.
            _titleLabel.transform.localPosition = new Vector3(
                _labels.Title.Position.x, _labels.Title.Position.y, _titleLabel.transform.localPosition.z
            );
            _titleLabel.scale = new Vector3(_labels.Title.FontScale, _labels.Title.FontScale, 1);
            _titleLabel.text = _labels.Title.Text;
        }

        protected override void SetNewQuestion(string text) {
            _questionLabel.text = text;
        }

        protected override ParentControlLabels GetLabels() {
            return _labels;
        }
    }
}
