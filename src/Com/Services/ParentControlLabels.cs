/*
 * Holds the three localized entries the parent control uses: the title, the wording for the first
 * question and the wording for questions after a wrong answer. All three are public fields set
 * once by the constructor.
 */
using Assets.Scripts.Com.Services.Localization;

namespace Assets.Scripts.Com.Services {
    /// <summary>
    /// Настройки текстовых надписей родительского контроля
    /// </summary>
    public class ParentControlLabels {
        public LocalizationObject Title;
        public LocalizationObject FirstQuestion;
        public LocalizationObject AfterQuestion;

        public ParentControlLabels(LocalizationObject title, LocalizationObject firstQuestion, LocalizationObject afterQuestion) {
            Title = title;
            FirstQuestion = firstQuestion;
            AfterQuestion = afterQuestion;
        }
    }
}
