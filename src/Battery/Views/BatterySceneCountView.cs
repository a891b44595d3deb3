/*
 * Button that shows the current battery balance on a tk2d label and opens the store popup when
 * pressed. It reads the balance once at start and again half a second after each data change, and
 * it listens for changes only while enabled.
 */
using Assets.Scripts.Com;
using Battery.Controllers;
using System.Collections;
using UnityEngine;

namespace Battery.Views
{
    public class BatterySceneCountView : global::Assets.Scripts.Com.Button
    {
        [SerializeField]
        private tk2dTextMesh _label;

        void Start()
        {
            StartCoroutine(RefreshPanel());
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribes to whichever data object exists at enable time, so the singleton must
            // exist and have loaded its data first.
            SingletonMonoBehaviour<BatteryController>.Instance.mData.OnValuesChanged += RefreshPanelWithDelay;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            SingletonMonoBehaviour<BatteryController>.Instance.mData.OnValuesChanged -= RefreshPanelWithDelay;
        }

        protected override void ButtonAction()
        {
            PopupManager.ShowPopup(Popup.Store);
        }

        IEnumerator RefreshPanel(float delay = 0f)
        {
            yield return new WaitForSeconds(delay);
            _label.text = SingletonMonoBehaviour<BatteryController>.Instance.mData.CurrentBatteryCount.ToString();
        }

        private void RefreshPanelWithDelay()
        {
            StartCoroutine(RefreshPanel(0.5f));
        }
    }
}
