/*
 * Base for store buttons: a tap passes the parent-control gate, shows the store connection
 * indicator and calls CheckInternet, whose overrides route to InternetSucces or InternetFailed,
 * and the latter hides the indicator again. While enabled, it listens for the product list so
 * subclasses can refresh prices.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.InApp
{
    public abstract class InAppAbstractButton : Button
    {
        protected override void OnEnable()
        {
            base.OnEnable();
            // Removed again in OnDisable, so an inactive button gets no price updates.
            InAppEventListiner.productListReceivedSuccesses += ProductListReceived;
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            InAppEventListiner.productListReceivedSuccesses -= ProductListReceived;
        }
        protected virtual void ProductListReceived()
        {

        }
        protected override void ButtonAction()
        {
            AbstractParentControl.StartControl(ParentControlComplite);
        }

        protected virtual void StatisticEvent()
        {
            
        }

        /// <summary>
        /// Reached only after parent control completes; the indicator is shown before the
        /// connection check begins.
        /// </summary>
        private void ParentControlComplite()
        {
            InAppEventListiner.ShowConnectionToAppStore();
            CheckInternet();
        }

        protected virtual void CheckInternet()
        {
            
        }

        protected virtual void InternetSucces()
        {
            
        }

        protected void InternetFailed()
        {
            InAppEventListiner.HideConnectionToAppStore();
        }

        public void RefreshStatusAfterPurchases()
        {
            RefreshStatus();
        }
       
        protected virtual void RefreshStatus()
        {
          
        }
    }
}
