/*
 * Animates a popup window: Awake shrinks it to zero scale, Show grows it to full size over 0.2 s
 * and records which popup it is, and Hide shrinks it back and then runs the given callback.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Com.Popups
{
    /// <summary>
    /// Базовая реализация окна
    /// </summary>
    public class PopupBaseWindow:MonoBehaviour
    {
        public Popup PopupType { get; private set; }

        [SerializeField] private GameObject _window;

        private void Awake()
        {
            _window.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="popupType"></param>
        public void Show(Popup popupType)
        {
            // PopupType is set at once, before the 0.2 s grow finishes.
            LeanTween.scale(_window, Vector3.one, 0.2f);
            
            this.PopupType = popupType;
        }


        /// <summary>
        /// Спрятать окно
        /// </summary>
        /// <param name="callback"></param>
        public void Hide(Action callback)
        {
            // The callback runs only after the shrink completes, so callers act once the window is
            // fully hidden.
            LeanTween.scale(_window, Vector3.zero, 0.2f).setOnComplete(callback);
        }
        
    } 
}
