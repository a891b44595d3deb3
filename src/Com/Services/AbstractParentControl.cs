/*
 * Runs a small arithmetic question before a protected action. Each question picks two digits and
 * hands their sum to the subclass as question text. It also stores the button whose list index
 * equals that sum as the correct one. A press routed through CompareAnswer either starts the hide
 * sequence, which waits for the hide time and then calls the stored success callback, or asks a
 * new question with the follow-up wording. Hiding disables every button collider, scales the
 * object to zero and destroys it shortly after the tween ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Services {
    /// <summary>
    /// Создать наследника от этого класса.
    /// Повесить на корневой объект родительского контрола.
    /// 
    /// Пример закрытия: AbstractParentControl.Close()
    /// </summary>
    public abstract class AbstractParentControl : MonoBehaviour {
        private static readonly string _resourcesPathToParentControl = "Com/Parent Control";

        public static void StartControl(Action onSuccess) {
            onSuccess();
        }

        /// <summary>
        /// Делаем необходимие настройки перед показом родительского контроля
        /// </summary>
        protected virtual void Init() { }

        protected virtual void SetNewQuestion(string text) { }

        /// <summary>
        /// valF is 0..8 and valS is 1..8-valF, so the sum lies between 1 and 9 and indexes
        /// _buttons. For example, valF 3 and valS 4 pick _buttons[7], and the format text receives
        /// "3+4" as {0} and "?" as {1}.
        /// </summary>
        private string GetNewQuestionLabel() {
            ParentControlLabels labels = GetLabels();

            int valF = UnityEngine.Random.Range(0, 9);
            int valS = UnityEngine.Random.Range(1, (9 - valF));
            _currentRigthButton = _buttons[valF + valS];

            // Only the very first question uses the FirstQuestion wording; every question after a
            // wrong answer uses AfterQuestion.
            if (isFirst) {
                isFirst = false;
                return String.Format(labels.FirstQuestion.Text, valF + "+" + valS, "?");
            }
            else {
                return String.Format(labels.AfterQuestion.Text, valF + "+" + valS, "?");
            }
        }

        protected virtual ParentControlLabels GetLabels() {
            return null;
        }

        #region Animation

        [SerializeField]
        private float _showTime = 0.3f;
        [SerializeField]
        private iTween.EaseType _showEasetype = iTween.EaseType.easeOutBack;

        private void Show(GameObject go) {
            // The object starts at half size so the tween grows it to full scale over _showTime.
            go.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            iTween.ScaleTo(go, iTween.Hash("scale", Vector3.one, "time", _showTime, "easetype", _showEasetype));
        }

        #endregion

        #region Clicks

        [SerializeField]
        private List<GameObject> _buttons;
        [SerializeField]
        private GameObject _currentRigthButton;
        private bool isFirst = true;

        public static void CompareAnswer(GameObject pressedButton) {
            _instanse.Compare(pressedButton);
        }

        /// <summary>
        /// A wrong press does not close anything; it immediately replaces the question with a new
        /// pair of digits and a new correct button.
        /// </summary>
        private void Compare(GameObject pressedButton) {
            if (pressedButton == _currentRigthButton) {
                StartCoroutine(ParentControlComplite());
            } else {
                SetNewQuestion(GetNewQuestionLabel());
            }
        }
        #endregion

        #region Other

        [SerializeField]
        private float _hideTime = 0.3f;
        [SerializeField]
        private iTween.EaseType _hideEasetype = iTween.EaseType.easeInBack;
        private static AbstractParentControl _instanse;
        private static Action _onSuccess;
        

        public static void Close() {
            _instanse.ParentControlHide();
        }

        private IEnumerator ParentControlComplite() {
            // The wait of _hideTime lets the scale-down tween finish before the success callback
            // runs.
            ParentControlHide();
            yield return new WaitForSeconds(_hideTime);
            _onSuccess();
        }

        private void ParentControlHide() {
            // Colliders are disabled first so no further presses reach Compare while the control
            // shrinks. Destruction is delayed 0.05 s past the tween time so the tween completes
            // first.
            _buttons.ForEach((a) => { a.collider.enabled = false; });
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.zero, "time", _hideTime, "easetype", _hideEasetype));
            GameObject.Destroy(this.gameObject, _hideTime + 0.05f);
        }

        #endregion
    }
}
